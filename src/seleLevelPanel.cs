/*
 * Level select screen: Start unlocks level 1, finds the seven level buttons and the home button,
 * wires their clicks, and init marks reached levels as passed or current from GameManager's saved
 * states. A click on a current level loads it through GameManager. Level 7 sits outside the
 * scrolling Content and appears once level 2 or 7 is unlocked, either at start or when Unlock is
 * called.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class seleLevelPanel : MonoBehaviour
{
    public Transform Content;
    Transform level1Root;
    Transform level2Root;
    Transform level3Root;
    Transform level4Root;
    Transform level5Root;
    Transform level6Root;
    Transform level7Root;
    Transform homeBtn;
    Transform seleTr;
    public static seleLevelPanel instance;
	void Start ()
    {
        instance = this;
        // Level 1 is unlocked before init reads the states.
        GameManager.UnlockLevel(1);
        level1Root = Content.Find("1");
        level2Root = Content.Find("2");
        level3Root = Content.Find("3");
        level4Root = Content.Find("4");
        level5Root = Content.Find("5");
        level6Root = Content.Find("6");
        // Level 7 is looked up on the panel itself, not under Content, so it does not move when
        // Content slides.
        level7Root = transform.Find("7");
        homeBtn = transform.Find("homeBtn");
        NewEventInterface.AddOnEvent(level1Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level2Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level3Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level4Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level5Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level6Root, click, "ButtononClick");
        NewEventInterface.AddOnEvent(level7Root, click, "onClick");
        NewEventInterface.AddOnEvent(homeBtn, GotoHome, "onClick");
        init();
    }
    /// <summary>
    /// Shows level 7 once level 2 is unlocked; its click handler is already wired in Start.
    /// </summary>
    public void Unlock()
    {
        if(isUnlokc(2))
        {
            showLevel7();
        }
    }
    void GotoHome(Transform tr)
    {
        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();
        GameManager.cur_level = 122;
        Application.LoadLevelAsync("loading");
    }
    void click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        enterGame(tr);
    }
    void enterGame(Transform tr)
    {
        // Only current buttons have Now shown; passed buttons have Now hidden, so tapping them
        // also gives the message instead of loading.
        if(!tr.Find("Now").gameObject.activeSelf)
        {
            GameManager.GetInstance().showMessage(otherInfo.getInfo(26), otherInfo.getInfo(28));
            return;
        }
        if (tr == level1Root)
        {
            GameManager.GetInstance().loadLevel(1);
        }
        else if(tr == level2Root)
        {
            GameManager.GetInstance().loadLevel(2);
        }
        else if(tr == level3Root)
        {
            GameManager.GetInstance().loadLevel(3);
        }
        else if(tr == level4Root)
        {
            GameManager.GetInstance().loadLevel(4);
        }
        else if (tr == level5Root)
        {
            GameManager.GetInstance().loadLevel(5);
        }
        else if (tr == level6Root)
        {
            GameManager.GetInstance().loadLevel(6);
        }
        else if (tr == level7Root)
        {
            // Level 7 loads only if its own state is unlocked; while it is visible through level 2
            // alone, the tap opens the message box panel.
            if (isUnlokc(7))
            {
                GameManager.GetInstance().loadLevel(7);
            }
            else
            {
                PanelManager.GetInstance().LoadOther("Prefabs/public/messageBoxPanel", transform);
            }
        }
    }
    void init()
    {
        // Checks run from 6 down to 1, so the highest unlocked level becomes current and those
        // below it passed; with 4 unlocked, 1 to 3 are passed, 4 is current and 5 and 6 are left
        // as the prefab has them.
        if(isUnlokc(6))
        {
            // For level 5 or 6, DOTween slides Content to local x -653 over one second.
            Content.DOLocalMoveX(-653f, 1f);
            isPassPlay(level1Root);
            isPassPlay(level2Root);
            isPassPlay(level3Root);
            isPassPlay(level4Root);
            isPassPlay(level5Root);
            isNowPlay(level6Root);
        }
        else if(isUnlokc(5))
        {
            Content.DOLocalMoveX(-653f, 1f);
            isPassPlay(level1Root);
            isPassPlay(level2Root);
            isPassPlay(level3Root);
            isPassPlay(level4Root);
            isNowPlay(level5Root);
        }
        else if (isUnlokc(4))
        {
            isPassPlay(level1Root);
            isPassPlay(level2Root);
            isPassPlay(level3Root);
            isNowPlay(level4Root);
        }
        else if(isUnlokc(3))
        {
            isPassPlay(level1Root);
            isPassPlay(level2Root);
            isNowPlay(level3Root);
        }
        else if(isUnlokc(2))
        {
            isPassPlay(level1Root);
            isNowPlay(level2Root);
        }
        else if(isUnlokc(1))
        {
            isNowPlay(level1Root);
        }
        if(isUnlokc(7) || isUnlokc(2))
        {
            showLevel7();
        }
        // A value of 1 marks level 6 as passed, overriding the current state init just gave it.
        if(GameManager.GetInstance().GetIsPassOver() == 1)
        {
            isPassPlay(level6Root);
        }
    }
    void showLevel7()
    {
        level7Root.gameObject.SetActive(true);
        // Level 7 shows as passed or current from its own flag, not from its unlock state.
        if (GameManager.GetInstance().GetIsPassOver_7() == 1)
        {
            isPassPlay(level7Root);
        }
        else
        {
            isNowPlay(level7Root);
        }
    }
    void isNowPlay(Transform tr)
    {
        tr.gameObject.SetActive(true);
        // Now, pass and sele are switched together; isPassPlay sets the opposite of each.
        tr.Find("Now").gameObject.SetActive(true);
        tr.Find("pass").gameObject.SetActive(false);
        tr.Find("sele").gameObject.SetActive(true);
    }
    void isPassPlay(Transform tr)
    {
        tr.gameObject.SetActive(true);
        tr.Find("Now").gameObject.SetActive(false);
        tr.Find("pass").gameObject.SetActive(true);
        tr.Find("sele").gameObject.SetActive(false);
    }
    bool isUnlokc(int level)
    {
        if(GameManager.GetLevelState(level) == 1)
        {
            return true;
        }
        return false;
    }
    void Update () {
		
	}
}
