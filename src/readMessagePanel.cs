/*
 * Plays a scripted conversation as a UI panel. showTalk loads the lines for a talk ID, greys each
 * distinct non-player speaker into one of four side slots, fades in the dialog box, and then types
 * each line out with a DOTween text tween. A line's part before '|' names the speaker: its number
 * before '-' picks who speaks, and the whole part picks the sprite under avatar/. The part after
 * '|' is the text. Speaker 3 is the player, shown by the avatar transform; any other speaker is
 * moved from its slot into OtherTalkRoot while talking. The next button advances through the
 * lines, the quick-click area finishes the typing, and the last line or the pass button fades the
 * panel, runs the callback and destroys it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class readMessagePanel : MonoBehaviour {
	/*
	始终保持有一张图片是激活的,在出现一个新的说话者的时候让另一张图片变化,再显示,当图片消失的时候用另外是状态
	*/
	Transform return_btn;
	Transform avatar;
	Transform other;
	Transform talk;
	Transform nextBtn;
	Transform passBtn;
	Transform pbjRoot;//玩家自己的标题文本
	Transform quickOverTalkClick;
	Image talkImage;
    Image nameImage;
	Text talkText;
	Text nextText;
	Text passText;
	Text pbaiText;
    public static readMessagePanel instance;
	
	/// <summary>
	/// Index into talkList of the line being shown. Click advances it, and the panel closes once it
	/// equals talkList.Count.
	/// </summary>
	int taskIndex = 0;
	ArrayList talkList;
    /// <summary>
    /// isAvatarTalk is true while the player's avatar is slid in, and isOtherTalk while a
    /// non-player speaker sits in OtherTalkRoot. showTalkText uses them to decide what to send back
    /// before the next line.
    /// </summary>
    bool isAvatarTalk = false;
    bool isOtherTalk = false;

    public delegate void talkOverCallback();
    talkOverCallback callB;

    public float speed;//文字运动一个字符的时间

    /// <summary>
    /// The running typing tween, kept so quickOverTalkClick can complete it and showTalkText can
    /// kill it before starting the next line.
    /// </summary>
    Tweener ter;
    #region modifiled


    bool isinit = false;
    /// <summary>
    /// Slot i holds the grey portrait of TalkSequence[i], so a talk can have at most four distinct
    /// non-player speakers.
    /// </summary>
    List<Transform> allAvatarRoot    = new List<Transform>(4);//与敌人说话的头像的父节点
    Transform OtherTalkRoot;//说话的玩家移动到这个地方来
    Vector3 oldTextPos;
    Transform talkTextTr;
    /// <summary>
    /// Width of the sprite most recently loaded by initImage or changeImage. showTalkText offsets
    /// the text box by it so the box sits beside the current speaker's portrait.
    /// </summary>
    float curSpriterWidth = 0f;





    /// <summary>
    /// 显示所有说话者头像的字典
    /// </summary>
    Dictionary<int, int> allOtherPlayer = new Dictionary<int, int>();

    /// <summary>
    /// 依次显示所有玩家头像的列表
    /// </summary>
    List<int> TalkSequence = new List<int>();//根据两个点分割出来的序列

    /// <summary>
    /// 当前谁在说话
    /// </summary>
    string nowTalkingOtherPlayerID = string.Empty;
    /// <summary>
    /// Slot index, into both allAvatarRoot and TalkSequence, of the speaker now in OtherTalkRoot,
    /// or -1 when no one is there. letsOtherBack uses it to know where to return the portrait.
    /// </summary>
    int nowTalkingOtherPlayer = -1;







    void Awake()
    {
        init();
    }


    /// <summary>
    /// Guarded by isinit, so it runs once whether Awake or showTalk calls it first. Every Find
    /// below expects that child to exist under this transform.
    /// </summary>
    void init()
    {
        if (isinit)
        {
            return;
        }

        instance = this;

        // Slots are children named 1 to 4, so slot index 0 is the child named "1".
        Transform root = transform.Find("allAvatarRoot");

        for (var i = 0; i < 4; i++)
        {
            allAvatarRoot.Add(root.Find((i + 1) + string.Empty));
        }
        OtherTalkRoot = transform.Find("OtherTalkRoot");
        quickOverTalkClick = transform.Find("quickOverTalkClick");
        return_btn = transform.Find("return");
        avatar = transform.Find("avatar");
        other = transform.Find("other");
        talk = transform.Find("info");
        pbjRoot = talk.Find("pbj");
        talkImage = transform.Find("info").gameObject.GetComponent<Image>();//对话框的背景
        nextBtn = transform.Find("next");

        talkTextTr = transform.Find("info");
        talkText = talkTextTr.Find("Text").gameObject.GetComponent<Text>();
        nameImage = talkTextTr.Find("Image").gameObject.GetComponent<Image>();
        nextText = nextBtn.Find("Text").gameObject.GetComponent<Text>();

        passBtn = transform.Find("pass");
        passText = passBtn.Find("Text").gameObject.GetComponent<Text>();

        pbaiText = pbjRoot.GetComponent<Text>();

        oldTextPos = talkTextTr.localPosition;



        // Each clickable is wired with the method name Click, which is why Click tells them apart
        // by comparing go.transform against these fields.
        EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(quickOverTalkClick.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(nextBtn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(passBtn.gameObject, gameObject, "Click", "onClick");

        isinit = true;


    }
    public void showTalk(int talkID, talkOverCallback CB = null)
    {
       

        callB = CB;
        init();

        talkList = talkInfos.getTalkList(talkID);

        initTalkAvatars();

        // Starts the endless blinking of the next button's ">>>" text.
        showTextNext1();
        showAvatar();
    }

    /// <summary>
    /// Walks every line once and records each non-player speaker number the first time it appears,
    /// together with that line's full speaker part. For lines '5-1|..', '3-1|..', '5-2|..',
    /// '7-1|..', TalkSequence becomes [5, 7] and the slots show sprites avatar/5-1 and avatar/7-1.
    /// </summary>
    private void initTalkAvatars()
    {
        List<string> avatarIDs = new List<string>();

        for (var i = 0; i < talkList.Count; i++)
        {
            string id_and_content = talkList[i] as string;
            string[] array1 = id_and_content.Split('|');
            string[] array2 = array1[0].Split('-');//-前面的那一个用/来分割
            int avatarId = int.Parse(array2[0]);
            if (avatarId != 3 && !TalkSequence.Contains(avatarId))
            {
                //说话的不是自己又没有存储过
                TalkSequence.Add(avatarId);
                avatarIDs.Add(array1[0]);
            }
        }

        //设置头像
        for (var i = 0; i < TalkSequence.Count; i++)
        {
            Transform tr1 = allAvatarRoot[i].GetChild(0);
            Image img1 = initImage(tr1, avatarIDs[i]);
            // Waiting speakers are dimmed; showTalkAvatar tints the active one white, and
            // letsOtherBack dims it again.
            img1.color = new Color32(113, 113, 113, 255);
            img1.SetNativeSize();

            tr1.gameObject.SetActive(true);
        }

       
    }
    /// <summary>
    /// Loads the sprite at avatar/ plus the trimmed ID onto tr's Image and sizes the Image to it,
    /// updating curSpriterWidth along the way. When the sprite is not found, it returns null and
    /// leaves the Image unchanged.
    /// </summary>
    private Image initImage(Transform tr,string AvatarId)
    {
        AvatarId = AvatarId.Trim();
        Sprite s1 = Resources.Load("avatar/" + AvatarId, typeof(Sprite)) as Sprite;
        
        if (null == s1)
        {
            print("没有找到资源avatar/" + AvatarId);
            return null;
        }

        curSpriterWidth = s1.rect.width;
        tr.GetComponent<Image>().sprite = s1;
        tr.GetComponent<Image>().SetNativeSize();
        return tr.GetComponent<Image>();
    }
    /// <summary>
    /// Brings the speaker in slot index into OtherTalkRoot. If no one is there, it moves the slot's
    /// portrait in. If the same speaker is already there, it only swaps the sprite when the speaker
    /// part differs, such as '5-1' to '5-2'. Otherwise it first sends the current speaker back.
    /// </summary>
    private void showTalkAvatar(int index,string playerID)
    {
        if (nowTalkingOtherPlayer == -1)
        {
            //没有人说过话
            //从父节点中取出
            //移动到说话位置
            Transform tempTr = allAvatarRoot[index].GetChild(0);
            initImage(tempTr, playerID);
            // SetParent keeps the world position, so the tweens below slide the portrait from its
            // slot to the talking spot instead of jumping.
            tempTr.SetParent(OtherTalkRoot, true);
            tempTr.DOLocalMove(new Vector3(-568, -320, 0),0.2f,false);
            tempTr.DOScale(new Vector3(1, 1, 1), 0.2f);
            tempTr.GetComponent<Image>().DOColor(new Color(1, 1, 1), 0.2f);
        }
        else if (nowTalkingOtherPlayer == index)//是同一个人
        {
            if (nowTalkingOtherPlayerID != playerID)
            {
                Transform img1 = OtherTalkRoot.GetChild(0);
                initImage(img1, playerID);
            }
        }
        else
        {
            //换图片
            letsOtherBack();
            Transform tempTr = allAvatarRoot[index].GetChild(0);
            initImage(tempTr, playerID);
            tempTr.SetParent(OtherTalkRoot, true);
            tempTr.DOLocalMove(new Vector3(-568, -320, 0), 0.2f, false);
            tempTr.DOScale(new Vector3(1, 1, 1), 0.2f);
            tempTr.GetComponent<Image>().DOColor(new Color(1, 1, 1), 0.2f);
        }
        nowTalkingOtherPlayer = index;
        nowTalkingOtherPlayerID = playerID;
    }
    /// <summary>
    /// Returns the position of a speaker number in TalkSequence, or -1 if that number was never
    /// recorded.
    /// </summary>
    private int getIndex_In_TalkSequence(int numb)
    {
        for (var i = 0; i < TalkSequence.Count; i++)
        {
            if (TalkSequence[i] == numb)
            {
                return i;
            }
        }
        return -1;
    }
    //无条件让当前的说话者恢复原来的状态
    private void letsOtherBack()
    {
        Transform tr1 = OtherTalkRoot.GetChild(0);//说话的选项
        tr1.SetParent(allAvatarRoot[nowTalkingOtherPlayer], true);
        tr1.DOLocalMove(new Vector3(0, 0, 0), 0.2f, false);
        tr1.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.2f);
        tr1.GetComponent<Image>().DOColor(new Color32(133, 133, 133, 255), 0.2f);
    }
    void showTalkText()
    {
        //判断当前说话的人,是自己还是敌人
        string temp = talkList[taskIndex] as string;

        string[] tarray = temp.Split('|');//分割出说话者和说话内容
        string t = tarray[0];

        string[] tarray1 = t.Split('-');//分离出说话者是谁
        // The name label is looked up by speaker number plus 100, so speaker 5 reads entry 105.
        pbaiText.text = otherInfo.getInfo(int.Parse(tarray1[0]) + 100);
        if (int.Parse(tarray1[0]) == 3)
        {
            //如果是玩家在说话

            if (!isAvatarTalk)
            {
                // The player's sprite is set only when the avatar slides in, so consecutive player
                // lines keep the first line's sprite.
                initImage(avatar, t);//设置玩家头像

                avatar.DOLocalMoveX(313, 0.4f, false);
            }

            if (isOtherTalk)
            {
                //说话的人移动回去
                letsOtherBack();
            }

            isAvatarTalk = true;
            isOtherTalk = false;

           

            nowTalkingOtherPlayer = -1;//正好是玩家自己说话,那么这个值自动归-1
            nowTalkingOtherPlayerID = string.Empty;

            //移动位置
            talkTextTr.DOLocalMoveX(-71, 0.4f, false);
        }
        else
        {
            if (isAvatarTalk)
            {
                avatar.DOLocalMoveX(799, 0.4f, false);//玩家说话移动回去
            }
            //改变说话者自己的头像,其余说话者头像回到原位置
            showTalkAvatar(getIndex_In_TalkSequence(int.Parse(tarray1[0])), t);
            // The text box shifts right by the current speaker's sprite width: a 400-wide portrait
            // puts it at x = 400 - 274 = 126.
            talkTextTr.DOLocalMoveX(curSpriterWidth-274, 0.4f, false);
            isAvatarTalk = false;
            isOtherTalk = true;

        }

        // Typing time counts only visible characters. Each '<color=#' is taken as 23 characters of
        // markup, and each listed punctuation mark is dropped. So 50 characters with one color tag
        // and two commas give 50 - 23 - 2 = 25, or 1.25 s at speed 0.05.
        int count1 = tarray[1].Length;
        int count2 = 0;

        count2 += Regex.Matches(tarray[1], "<color=#").Count;
        count1 = count1 - 23 * count2;//find color tag,one tag=23

        //再去掉逗号叹号这样的标点
        int count3 = 0;
        string[] bjStr = new string[] { ",", "，", "。", "！", "？" };
        for (var i = 0; i < bjStr.Length; i++)
        {
            count3 += Regex.Matches(tarray[1], "" + bjStr[i]).Count;
        }
 
        count1 -= count3;

        float t1 = count1 * speed;//每个字符耗时speed秒

        talkText.text = string.Empty;
        nextBtn.gameObject.SetActive(false);
        // Stops any typing tween still running, so two tweens never write into talkText at once.
        if (ter != null)
        {
            ter.Kill(false);
        }

        // DOTween calls OnKill when a completed tween is auto-killed too. So the next button
        // appears both after normal typing and after quickOverTalkClick completes it.
        ter= talkText.DOText(tarray[1], t1).OnKill(() => { showNextButton(); });
    }

    /// <summary>
    /// showTextNext and showTextNext1 chain each other through OnKill, making "&gt;&gt;&gt;" blink
    /// for as long as the panel lives; the chain ends once its text is destroyed.
    /// </summary>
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
        // Parsing and reprinting normalizes the number, so '07' loads avatar/avatar_7; a
        // non-numeric index makes int.Parse throw.
        index = (int.Parse(index)) + string.Empty;
        Sprite s1 = Resources.Load("avatar/avatar_" + index, typeof(Sprite)) as Sprite;
        if (null == s1)
        {
            print("没有找到资源");
            return;
        }
        curSpriterWidth = s1.rect.width;
        tr.GetComponent<Image>().sprite = s1;
    }

    void showAvatar()
    {
        //先显示出来再说
        talk.gameObject.SetActive(true);
        // This OnKill chains into showTalkText, which is how the first line starts once the fade
        // finishes.
        talkImage.DOColor(new Color(1, 1, 1, 1f), 0.5f).SetEase(Ease.Linear).OnKill(() => { showTalkText(); });
    }

    void showNextButton()
    {
        // OnDestroy clears instance, so a tween that ends after the panel is destroyed leaves the
        // button alone.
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
            pbaiText.text = string.Empty;
            // Reaching talkList.Count means the last line was already shown. The fade's OnKill
            // calls close, which runs the callback and destroys the panel.
            if (taskIndex == talkList.Count)
            {
                // Pass is hidden too, so the closing fade can't start a second close.
                passBtn.gameObject.SetActive(false);
                avatar.DOLocalMoveX(799, 0.4f, false);
                other.DOLocalMoveX(1000, 0.5f, false);
                talkImage.DOColor(new Color(1, 1, 1, 0f), 0.3f).SetEase(Ease.Linear).OnKill(() => { close(); });
                nameImage.DOColor(new Color(1, 1, 1, 0f), 0.3f);
                return;
            }

            showTalkText();
        }
        else if (tran == passBtn) {
            // Pass skips the remaining lines and runs the same exit as finishing the last one.
            passBtn.gameObject.SetActive(false);
            nextBtn.gameObject.SetActive(false);



            avatar.DOLocalMoveX(799, 0.4f, false);
            other.DOLocalMoveX(1000, 0.5f, false);
            talkImage.DOColor(new Color(1, 1, 1, 0f), 0.3f).SetEase(Ease.Linear).OnKill(() => { close(); });
            nameImage.DOColor(new Color(1, 1, 1, 0f), 0.3f);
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
