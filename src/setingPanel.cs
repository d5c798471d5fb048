/*
 * Settings pop-up whose six buttons are found by name under root in Awake and all routed to Click.
 * Click plays the button sound and starts the matching GameManager call: showSDPanel, goPJPanel,
 * showStore, showVoicePanel or goHome. It then always closes the panel.
 */
using UnityEngine;

public class setingPanel : MonoBehaviour {
    private Transform root;
    private Transform freeTip;
    private Transform pjBtn;
    private Transform storeBtn;
    private Transform voiceBtn;
    private Transform returnBtn;
    private Transform goHomeBtn;

    void Awake()
    {
        root = transform.Find("root");
        freeTip = root.Find("freeTip");
        pjBtn = root.Find("pjBtn");
        storeBtn = root.Find("storeBtn");
        voiceBtn = root.Find("voiceBtn");
        returnBtn = root.Find("returnBtn");
        goHomeBtn = root.Find("goHomeBtn");

        NewEventInterface.AddOnEvent(freeTip, Click, "onClick");
        NewEventInterface.AddOnEvent(pjBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(storeBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(voiceBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(returnBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(goHomeBtn, Click, "onClick");
    }


    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (tr == freeTip)
        {
            GameManager.GetInstance().showSDPanel();
        }else if (tr==pjBtn)
        {
            GameManager.GetInstance().goPJPanel();
        }else if (tr==storeBtn)
        {
            GameManager.GetInstance().showStore();
        }else if (tr==voiceBtn)
        {
            GameManager.GetInstance().showVoicePanel();
        }else if (tr==returnBtn)
        {
        }else if (tr==goHomeBtn)
        {
            GameManager.GetInstance().goHome();
        }


        // Runs after every branch, so the panel is destroyed even when the chosen action opens
        // another panel. returnBtn has no action of its own and only reaches this.
        close();
    }

    void close()
    {
        Destroy(gameObject);
    }
}
