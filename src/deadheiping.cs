using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the first child's Image in over 2 seconds, then out over 2 seconds, then destroys this
/// object.
/// </summary>
public class deadheiping : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).GetComponent<Image>().DOFade(1, 2).OnKill(() =>
        {
            transform.GetChild(0).GetComponent<Image>().DOFade(0, 2).OnKill(() =>
            {
                // Runs only when the fade-out tween is killed, whether it completes or is stopped
                // early.
                Destroy(gameObject);
            });
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
