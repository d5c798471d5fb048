/*
 * Plays a scripted conversation as a UI panel with one player avatar and a name label for other
 * speakers. showTalk loads the lines for a talk ID, fades in the dialog box, and then types each
 * line; a line's part before '|' is a speaker number and the part after is the text. Speaker 3
 * slides the avatar in, hides the label and slides the other transform away. Any other number
 * shows a fixed name for that number in the label. The next button steps through the lines, the
 * quick-click area finishes typing, and the last line or the pass button fades the panel, runs the
 * callback and destroys it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class readMessagePanel_old : MonoBehaviour {
	Transform return_btn;
	Transform avatar;
	Transform other;
	Transform talk;
	Transform nextBtn;
	Transform passBtn;
	Transform pbjRoot;//玩家自己的标题文本
	Transform quickOverTalkClick;
	Image talkImage;
	Text talkText;
	Text nextText;
	Text passText;
	Text pbaiText;
    public static readMessagePanel_old instance;
	
	int taskIndex =0;
	ArrayList talkList ;
    bool isAvatarTalk = false;
    bool isOtherTalk = false;

    public delegate void talkOverCallback();
    talkOverCallback callB;

    public float speed;

    Tweener ter;
    #region modifiled


    bool isinit = false;
    void Awake()
    {
        init();
    }


    /// <summary>
    /// Runs once, from Awake or from showTalk, whichever comes first.
    /// </summary>
    void init()
    {
        if (isinit)
        {
            return;
        }

        isinit = true;
        instance = this;
        quickOverTalkClick = transform.Find("quickOverTalkClick");
        return_btn = transform.Find("return");
        avatar = transform.Find("avatar");
        other = transform.Find("other");
        talk = transform.Find("info");
        pbjRoot = transform.Find("pbj");
        talkImage = transform.Find("info").gameObject.GetComponent<Image>();
        nextBtn = transform.Find("next");
        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();
        nextText = nextBtn.Find("Text").gameObject.GetComponent<Text>();
        passBtn = transform.Find("pass");
        passText = passBtn.Find("Text").gameObject.GetComponent<Text>();
        pbaiText = transform.Find("pbj").gameObject.GetComponent<Text>();
        // The label starts with text entry 7 until the first non-player line replaces it.
        pbaiText.text = otherInfo.getInfo(7);



        // Each clickable is wired with the method name Click, which tells them apart by comparing
        // go.transform against these fields.
        EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(quickOverTalkClick.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(nextBtn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(passBtn.gameObject, gameObject, "Click", "onClick");


    }
    public void showTalk(int talkID,talkOverCallback CB = null)
    {

        callB = CB;
        init();

       talkList = talkInfos.getTalkList(talkID);


        showTextNext1();
        showAvatar();
    }
    void showTextNext()
    {
        nextText.DOText(string.Empty, 0.5f).OnKill(() => { if (nextText != null) showTextNext1(); });
    }
    //用来柔和
    void showTextNext1()
    {
        nextText.DOText(">>>", 0.5f).OnKill(()=> { if (nextText != null) showTextNext(); });
    }

    void changeImage(Transform tr,string index)
    {
        // Parsing and reprinting normalizes the number, so '07' loads avatar/avatar_7.
        index = (int.Parse(index)) + string.Empty;
        Sprite s1 = Resources.Load("avatar/avatar_" + index, typeof(Sprite)) as Sprite;
        if (null == s1)
        {
            print("没有找到资源");
            return;
        }
        tr.GetComponent<Image>().sprite = s1;
    }

    void showAvatar()
    {
        //先显示出来再说
        talk.gameObject.SetActive(true);
        talkImage.DOColor(new Color(1, 1, 1, 1f), 0.5f).SetEase(Ease.Linear).OnKill(() => { showTalkText(); });
    }
    void showTalkText()
    {
        //判断当前说话的人,是白羽还是敌人
        string temp = talkList[taskIndex] as string;
        string[] tarray = temp.Split('|');

        // Here the whole part before '|' must parse as a number, so a line reads like '3|text'.
        if (int.Parse(tarray[0]) == 3)
        {
            //如果是白羽在说话
            pbjRoot.gameObject.SetActive(false);
            if (!isAvatarTalk)
            {
                // The avatar slides in only when the previous line was not the player's, so
                // consecutive player lines don't restart the move.
                avatar.DOLocalMoveX(-430, 0.5f, false);
            }

            if (isOtherTalk)
            {
                other.DOLocalMoveX(1000, 0.5f, false);
            }
            isAvatarTalk = true;
            isOtherTalk = false;
        }
        else
        {
            // The label is hidden here and shown again below. A number missing from the switch
            // leaves the label showing an empty string.
            pbjRoot.gameObject.SetActive(false);
            string pbType = string.Empty;
			switch (int.Parse(tarray[0])) {
				case 1:
					pbType = "神秘人:";
					break;
                case 11:
                    pbType = "坏人:";
                    break;
                case 2:
					pbType = "波尼:";
					break;
				case 4:
					pbType = "科尔:";
					break;
				case 5:
					pbType = "海伦:";
					break;
				case 6:
					pbType = "酒保:";
					break;
				case 7:
					pbType = "法尔曼:";
					break;
				case 8:
					pbType = "罗德尼:";
					break;
				case 9:
					pbType = "希诺:";
					break;
				case 10:
					pbType = "赌徒:";
					break;
                case 12:
                    pbType = "兰德里:";
                    break;
                case 13:
                    pbType = "醉汉:";
                    break;
                case 14:
                    pbType = "怪老头:";
                    break;
            }
            pbjRoot.gameObject.SetActive(true);
            pbjRoot.GetComponent<Text>().text = pbType;

        }

        // Any line containing '<color=#' loses a flat 15 characters, however many tags it has, so
        // 40 characters with two tags count as 25.
        int count1 = tarray[1].Length;
        if (tarray[1].Contains("<color=#"))
        {
            count1=count1-15;//find color tag,one tag=15
        }
        float t1 = count1 * speed;
        talkText.text = string.Empty;
        nextBtn.gameObject.SetActive(false);
        // Stops a typing tween still running before the next one starts on the same text.
        if (ter != null)
        {
            ter.Kill(false);
        }

        // OnKill also runs when the finished tween is auto-killed, so the next button appears
        // after typing ends or is completed early.
        ter= talkText.DOText(tarray[1], t1).OnKill(() => { showNextButton(); });
    }


    void showNextButton()
    {
        // OnDestroy clears instance, so a late tween leaves the button of a destroyed panel alone.
        if (instance != null)
        {
            nextBtn.gameObject.SetActive(true);
        }
    }

    
    void Update() {
       
    
    }
    void OnDestroy()
    {
            instance = null;
    }
    #endregion
    public void Click(GameObject go) {
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		var tran = go.transform;
		if (tran == return_btn) {
			PanelManager.GetInstance().lastPanel (false, false);
        }
        else if (tran == nextBtn)
        {
            nextBtn.gameObject.SetActive(false);
            taskIndex++;
            talkText.text = string.Empty;
            // Past the last line, the fade's OnKill calls close, which runs the callback and
            // destroys the panel.
            if (taskIndex == talkList.Count)
            {
                // Pass is hidden too, so the closing fade can't start a second close.
                passBtn.gameObject.SetActive(false);
                avatar.DOLocalMoveX(-1000, 0.5f, false);
                other.DOLocalMoveX(1000, 0.5f, false);
                talkImage.DOColor(new Color(1, 1, 1, 0f), 0.3f).SetEase(Ease.Linear).OnKill(() => { close(); });
                return;
            }

            showTalkText();
        }
        else if (tran == passBtn) {
            // Pass skips the remaining lines and runs the same exit as finishing the last one.
            passBtn.gameObject.SetActive(false);
            nextBtn.gameObject.SetActive(false);

            avatar.DOLocalMoveX(-1000, 0.5f, false);
            other.DOLocalMoveX(1000, 0.5f, false);
            talkImage.DOColor(new Color(1, 1, 1, 0f), 0.3f).SetEase(Ease.Linear).OnKill(() => { close(); });
		}
        else if (tran == quickOverTalkClick)
        {
            //如果此时文字正在进行过渡效果,就让过渡效果直接完成,即变为直接显示文字
            if (ter != null)
            {
                ter.Complete();
            }
        }
	}

    /// <summary>
    /// Invokes the callback before destroying, so the caller runs while the panel still exists.
    /// </summary>
    public void close() {
        if (callB != null) {
            callB();
        }
        DestroyObject(gameObject);
    }
}
