/*
 * Fades the first child Image to full opacity over two seconds, then destroys this object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class heiping : MonoBehaviour
{
    void Start()
    {
        transform.GetChild(0).GetComponent<Image>().DOFade(1, 2).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }


    void Update()
    {
    }
}
