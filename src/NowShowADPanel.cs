/*
 * Pop-up with a look button and a continue button that closes itself after either is used. Awake
 * stores the static instance, binds both buttons to Click, and shows continue only when
 * GameManager.showGoToGameBtn is set. It then flips that flag, so the continue button appears on
 * alternate openings. Look runs the callback stored by showTip; close asks GameManager to update
 * its ad time, then destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NowShowADPanel : MonoBehaviour {
    private Transform root;
    private Transform removeAD_btn;
    private Transform lookBtn;
    private Transform goOnGameBtn;
    public System.Action CB;

    public static NowShowADPanel instance;
    
    void Awake()
    {
        instance = this;
        root = transform.Find("root");
        lookBtn = root.Find("lookBtn");
        goOnGameBtn = root.Find("goOnGameBtn");
        NewEventInterface.AddOnEvent(lookBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(goOnGameBtn, Click, "onClick");
        if (GameManager.showGoToGameBtn)
        {
            goOnGameBtn.gameObject.SetActive(true);
        }
        else
        {
            goOnGameBtn.gameObject.SetActive(false);
            
        }

        GameManager.showGoToGameBtn = !GameManager.showGoToGameBtn;
    }

    public void showTip(System.Action _cb)
    {
        CB = _cb;
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        
        if (tr == removeAD_btn)
        {
            GameManager.GetInstance().showStore();
        }else if (tr==lookBtn)
        {
            // With no stored callback, the look button neither runs anything nor closes the panel.
            if(CB!=null)
            {
                CB();
                close();
            }
        }else if (tr==goOnGameBtn)
        {
            close();
        }
    }


    public void close()
    {
        GameManager.GetInstance().upDataADTime();
        Destroy(gameObject);
    }

    void Update()
    {
        
    }
}
