/*
 * Shows two to four options for a selection ID and reports which one is picked. showTalk loads the
 * option lines from seleInfos, each 'talkID|text', fills the labels as "1: text" and so on, and
 * hides the options beyond the count. Clicking an option stores its 1-based number and starts the
 * follow-up talk if its talkID is not 0. The panel then closes and passes that number to the
 * callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class readSeleInfoPanel : MonoBehaviour {
	Transform talk;
    Image talkImage;
    Transform seleA;
    Transform seleB;
    Transform seleC;
    Transform seleD;
    Text talkText_A;
    Text talkText_B;
    Text talkText_C;
    Text talkText_D;
    Text nextText;
	Text passText;
	Text pbaiText;
    public static readSeleInfoPanel instance;
	
	int taskIndex =0;
	ArrayList talkList ;
    bool isAvatarTalk = false;
    bool isOtherTalk = false;

    public delegate void seleOverCallback(int index);
    seleOverCallback callB;

    /// <summary>
    /// OverTalkID[i] and ShowText[i] hold the two halves of option i's line.
    /// </summary>
    ArrayList OverTalkID = new ArrayList();
    ArrayList ShowText = new ArrayList();

    #region modifiled


    bool isinit = false;
    /// <summary>
    /// 1-based number of the chosen option; it stays 0 until an option is clicked.
    /// </summary>
    public int SeleIndex = 0;//默认为0
    int seleNUMB = 0;//选项数量
    void Awake()
    {
        init();
    }



    void init()
    {
        if (isinit)
        {
            return;
        }


        isinit = true;
        instance = this;
        talk = transform.Find("info");
        talkImage = transform.Find("info").gameObject.GetComponent<Image>();
        seleA = talk.Find("1");
        seleB = talk.Find("2");
        seleC = talk.Find("3");
        seleD = talk.Find("4");
        talkText_A = seleA.Find("Text").gameObject.GetComponent<Text>();
        talkText_B = seleB.Find("Text").gameObject.GetComponent<Text>();
        talkText_C = seleC.Find("Text").gameObject.GetComponent<Text>();
        talkText_D = seleD.Find("Text").gameObject.GetComponent<Text>();

        // Each option's Transform is passed to SeleClick, which matches it against the four
        // fields.
        NewEventInterface.AddOnEvent(seleA, SeleClick, "onClick");
        NewEventInterface.AddOnEvent(seleB, SeleClick, "onClick");
        NewEventInterface.AddOnEvent(seleC, SeleClick, "onClick");
        NewEventInterface.AddOnEvent(seleD, SeleClick, "onClick");
    }

    void SeleClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == seleA)
        {
            showSele(0);
        }
        else if (tr == seleB)
        {
            showSele(1);
        }
        else if (tr == seleC)
        {
            showSele(2);
        }
        else if (tr == seleD)
        {
            showSele(3);
        }
    }

    void showSele(int numb)
    {
        // Clicking the second option gives numb 1 and SeleIndex 2; if that option's line is
        // '1203|...', it also starts talk 1203.
        SeleIndex = numb + 1;//这里需要加1 与选项的序号匹配
        int talkID = int.Parse(OverTalkID[numb].ToString());

        if (talkID != 0 )
        {
			// The follow-up talk starts before close, so it is already running when the callback
			// receives the choice.
			GameManager.GetInstance().showTalk(talkID, null, "Canvas_ui/Root");
        }
        close();
    }

    /// <summary>
    /// Works for seleNumb 2, 3 or 4. For any other count, showSeleData reads that many lines and
    /// then takes the four-label branch, which reads ShowText[1] to ShowText[3].
    /// </summary>
    public void showTalk(int talkID, seleOverCallback CB = null ,int seleNumb = 4)//默认是四个
    {
        seleNUMB = seleNumb;
        callB = CB;
        init();

        // init must have run first, since showSeleData writes to the label fields it finds.
        talkList = seleInfos.getTalkList(talkID);

        showSeleData();

        //几个选项需要处理一下
        if (seleNumb == 2) {
            seleC.gameObject.SetActive (false);
            seleD.gameObject.SetActive (false);
		} else if (seleNumb == 3) {
            seleD.gameObject.SetActive (false);
        }
    }
    void showSeleData()
    {
        for (int i = 0; i < seleNUMB; i++)
        {
            string[] tarray = ((string)talkList[i]).Split('|');
            OverTalkID.Add(tarray[0]);
            ShowText.Add(tarray[1]);
        }

        talkText_A.text = 1 + ": " + ShowText[0].ToString();
        if (seleNUMB == 2)
        {
            talkText_B.text = 2 + ": " + ShowText[1].ToString();
        }
        else if(seleNUMB == 3)
        {
            talkText_B.text = 2 + ": " + ShowText[1].ToString();
            talkText_C.text = 3 + ": " + ShowText[2].ToString();
        }
        else
        {
            talkText_B.text = 2 + ": " + ShowText[1].ToString();
            talkText_C.text = 3 + ": " + ShowText[2].ToString();
            talkText_D.text = 4 + ": " + ShowText[3].ToString();
        }
    
    }
    #endregion

    //结束当前对话,回调,参数为选项的序号
    public void close() {
        // The callback receives SeleIndex, the 1-based number of the clicked option.
        if (callB != null) {
            callB(SeleIndex);
        }
        DestroyObject(gameObject);
    }
}
