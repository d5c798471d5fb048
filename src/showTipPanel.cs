/*
 * Shows one tip whose text comes from GameTIshi.getInfo. It fades the image in over 0.5 s, waits 2
 * s through timerManager, then fades it out over 0.5 s and destroys the panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showTipPanel : MonoBehaviour
{
    Transform talk;
    Image talkImage;
    Text talkText;

    int talkID = 0;
    string talkinfo;

    public static showTipPanel instance = null;


    private void Awake()
    {

        init();
    }
    void init()
    {
        // Only the first panel sets instance and looks up its child components; later calls return
        // at once.
        if (instance)
        {
            return;
        }
        instance = this;
        talk = transform.Find("info");
        talkImage = transform.Find("info").gameObject.GetComponent<Image>();
        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();
    }
    public void showTalk(int talkID)
    {
        // Asking again for the tip already shown is ignored.
        if (this.talkID == talkID)
            return;
        init();
        this.talkID = talkID;
        talkinfo = GameTIshi.getInfo(talkID);//资源化加载提示文本
        talkText.text = talkinfo;
        talkImage.DOFade(1, 0.5f);
        timerManager.GetInstance().addTimer(2f, over);


    }
    void over(int id, object obj)
    {
        // The panel is destroyed from OnKill, which runs when the fade-out tween ends and is
        // killed.
        talkImage.DOFade(0, 0.5f).OnKill(() => {
            DestroyObject(gameObject);
        });
    }
}
