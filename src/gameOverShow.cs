/*
 * Shows the final picture. For each of the seven page checks in showXiongShou that passes, the
 * child of player with that number's name, "1" to "7", is activated and faded in from transparent
 * over six seconds. Pictures whose check fails stay as the prefab left them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class gameOverShow : MonoBehaviour
{
    private Transform root;
    private Transform mask;

    // Start is called before the first frame update
    void Start()
    {
        root = transform.Find("player");
        // Each check is independent, so any number of the seven pictures can appear, and they all
        // fade in together.
        if (showXiongShou.page1IsOK())
        {
            var t = root.Find(1 + "");
            t.gameObject.SetActive(true);
            // A zero-length fade drops the alpha to 0, so the six-second fade that follows starts
            // from transparent.
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page2IsOK())
        {
            var t = root.Find(2 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page3IsOK())
        {
            var t = root.Find(3 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page4IsOK())
        {
            var t = root.Find(4 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page5IsOK())
        {
            var t = root.Find(5 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page6IsOK())
        {
            var t = root.Find(6 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page7IsOK())
        {
            var t = root.Find(7 + "");
            t.gameObject.SetActive(true);
            t.GetComponent<Image>().DOFade(0, 0);
            t.GetComponent<Image>().DOFade(1, 6);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
