/*
 * Variant of the tip panel with a caller-chosen display time and an optional callback that runs
 * when the tip ends or is replaced.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showTipPanel_new : MonoBehaviour
{
    public delegate void OverCallback();
    Transform talk;
    Image talkImage;
    Text talkText;

    int talkID = 0;
    string talkinfo;
    OverCallback callB;
    public static showTipPanel_new instance = null;
    int timeID = 0;


    private void Awake()
    {

        init();
    }
    void init()
    {
        if (instance)
        {
            return;
        }
        instance = this;
        talk = transform.Find("info");
        talkImage = transform.Find("info").gameObject.GetComponent<Image>();
        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();
    }
    public void showTalk(int talkID, float showTime,OverCallback cb=null)//第二个参数是显示时长
    {
        if (this.talkID == talkID)
            return;
        // If a tip's timer is still pending, it is cancelled and that tip's callback runs before
        // the new callback is stored.
        if (timeID != 0)
        {
            timerManager.GetInstance().cancelTimer(timeID);
            timeID = 0;
            if (callB != null)
            {
                callB();
            }
        }
        callB = cb;
        init();
        this.talkID = talkID;
        talkinfo = GameTIshi.getInfo(talkID);
        talkText.text = talkinfo;
        // Alpha is set to 0 at once so every tip fades in from fully transparent.
        talkImage.DOFade(0, 0);//默认透明度是0
        talkImage.DOFade(1, 0.5f);
        // The timer ID is kept so a newer tip can cancel this one.
        timeID = timerManager.GetInstance().addTimer(showTime, over);
    }
    void over(int id, object obj)
    {
        // The callback runs after DestroyImmediate, so it must not use this panel.
        talkImage.DOFade(0, 1f).OnKill(() => {
            timeID = 0;
                DestroyImmediate(gameObject);
            
            if (callB != null)
            {
                callB();
            }
        });
    }
}
