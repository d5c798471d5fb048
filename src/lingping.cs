/*
 * Fades the first child Image out to transparent over two seconds, then destroys this object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class lingping : MonoBehaviour
{
    void Start()
    {
        transform.GetChild(0).GetComponent<Image>().DOFade(0f, 2f).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }


    void Update()
    {

    }
}
