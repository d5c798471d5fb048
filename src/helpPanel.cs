/*
 * Hint viewer that pages through the current level's help images and texts. Start restores the
 * last viewed page from PlayerPrefs key "new_showPage" plus the level, defaulting to 1. It picks
 * the level's page count, clamps the page and draws it through initPage. It also subscribes
 * upDataGoldShow to GameManager's gold event, which OnDestroy removes. Back just steps down;
 * forward goes through showPage, and every page change is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class helpPanel : MonoBehaviour {
    public static helpPanel instance;
    public Transform item1;


    public Transform return_btn;
    public Transform lastBtn;
    public Transform next_btn;
    public Transform jdRoot;
    public Transform root;

    private int cur_page;
    private int cur_level;

    private int maxPag;//每一关的最大进度


    private Text pageInfoText;
    public Text myGold;

    public Transform FreeGoldBtn;

    void Start()
    {
        instance = this;
        cur_page = PlayerPrefs.GetInt("new_showPage" + GameManager.cur_level, 1);

        pageInfoText = transform.Find("root/infoText").GetComponent<Text>();
        
        
        
        EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(lastBtn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(next_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(FreeGoldBtn.gameObject, gameObject, "Click", "onClick");

        cur_level = GameManager.cur_level;

        upDataGoldShow();

        // Levels 1 to 9 have fixed page counts. Any other level leaves maxPag at 0, so the clamp
        // below ends with cur_page 0, the back button shown and next hidden.
        if (cur_level == 1)
        {
            maxPag = 3;
        }
        else if (cur_level==2)
        {
            maxPag = 8;
        }else if (cur_level==3)
        {
            maxPag = 5;
        }
        else if (cur_level==4)
        {
            maxPag = 7;
        }else if (cur_level==5)
        {
            maxPag = 8;
        }else if (cur_level==6)
        {
            maxPag = 11;
        }else if (cur_level==7)
        {
            maxPag = 9;
        }else if (cur_level==8)
        {
            maxPag = 10;
        }else if (cur_level==9)
        {
            maxPag = 16;
        }
        
        
        initPage(cur_level, cur_page);

        
        // A saved page of 5 on level 1 (maxPag 3) becomes 3, with back shown and next hidden. A
        // page strictly between 1 and maxPag keeps both buttons as set in the scene.
        if (cur_page<=1)
        {
            cur_page = 1;
            lastBtn.gameObject.SetActive(false);
            next_btn.gameObject.SetActive(true);
        }

        if (cur_page>=maxPag)
        {
            cur_page = maxPag;
            lastBtn.gameObject.SetActive(true);
            next_btn.gameObject.SetActive(false);
        }

        // Redraws with the clamped page, since the call above used the raw saved value.
        initPage(cur_level, cur_page);

        GameManager.GetInstance().AddEvent_gold(upDataGoldShow);
    }

    void OnDestroy()
    {
        GameManager.GetInstance().DeleEvent_gold(upDataGoldShow);
    }

    public void upDataGoldShow()
    {
        myGold.text = string.Empty+GameManager.GetInstance().getGoldCount();
    }

    public void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        Transform tr = go.transform;
        if (tr == return_btn)
        {
            // Destroying the panel triggers OnDestroy, which removes the gold listener.
            Destroy(this.gameObject);
        }else if (tr==FreeGoldBtn)
        {
            GameManager.GetInstance().showSDPanel();
        }
        else if (tr == lastBtn)
        {
            // The lowered page is saved before the clamp. Next is shown again because the page is
            // now below the last.
            cur_page--;
            PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
            next_btn.gameObject.SetActive(true);
            if (cur_page <= 1)
            {
                cur_page = 1;
                initPage(cur_level, cur_page);
                lastBtn.gameObject.SetActive(false);
            }
            else
            {
                initPage(cur_level, cur_page);
            }
        }
        else if(tr == next_btn)
        {
            // showPage draws page+1 itself. cur_page and the saved page advance only when it
            // returns true; otherwise the page stays where it was and the store has been opened.
            if (showPage(cur_page+1))
            {
                cur_page++;
                PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
                lastBtn.gameObject.SetActive(true);
            }


            if (cur_page >= maxPag)
            {
                cur_page = maxPag;
                next_btn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Spends 5 gold. With 12 gold it writes 7 to goldCount, passes 7 to addGold, and sets
    /// "Tips"+page+"_"+level to 1; with under 5 gold it changes nothing and returns false.
    /// </summary>
    private bool buyPage(int page)
    {
        int gold = GameManager.GetInstance().getGoldCount();
        
        if (gold>=5)
        {
            gold -= 5;
            PlayerPrefs.SetInt("goldCount", gold);
            GameManager.GetInstance().addGold(gold);
            
            PlayerPrefs.SetInt("Tips" + page + "_" + cur_level, 1);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlock checks run in order: whole-game tips first, then this page's tip or all tips for the
    /// level, then buying with gold. The store is opened and false returned only when every check
    /// fails.
    /// </summary>
    private bool showPage(int page)
    {
        if (GameManager.GetInstance().GetAllTip_allGame())
        {
            initPage(cur_level, page);
            return true;
        }
        else
        {
            //获取单个关卡的tips
            if (GameManager.GetInstance().GetLevelTips(cur_level,page)||GameManager.GetInstance().GetAllTips(cur_level))
            {
                initPage(cur_level, page);
                return true;
            }
            else
            {
                //单个关卡的tip获取失败 获取对应进度的tip
                if (buyPage(page))
                {
                    initPage(cur_level, page);
                    return true;
                }
                
                //金币获取进度的tip失败
                GameManager.GetInstance().showStore();
                return false;
            }
        }

        
    }

    

    private void initPage(int level, int page)
    {
        // The progress label, e.g. "3/8" for level 2 page 3, is set even when the sprite is
        // missing.
        jdRoot.GetChild(0).GetComponent<Text>().text = page+"/"+maxPag;

        Sprite sp = (Resources.Load("help/" + level + "/" + page, typeof(Sprite))) as Sprite;
        // With no sprite at help/level/page, the previous image and info text stay on screen.
        if (sp == null)
        {
            print("没有找到资源");
            return;
        }


        item1.GetComponent<Image>().sprite = sp;

        item1.gameObject.SetActive(true);
        

        pageInfoText.text = readTipData.getInfo(level, page);


    }
}
