/*
 * Store pop-up listing purchasable items in a horizontal scroll list. Awake finds each item row,
 * reads its price and name labels, then repoints the row fields at each row's buyBtn and binds
 * those to onClick. Prices are filled in only when GameManager.storeInitOk is set, and the
 * level-tip row is hidden on level 1. Start pads the list according to how many rows remain
 * active. onClick accepts one press, destroys the panel and hands the item to GameManager or
 * PurchaseManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class storePanel : MonoBehaviour {
    private Transform goldBtn1;//金币
    private Transform allTipBtn;//全提示
    private Transform root;
    private Transform removeADBtn;//去除广告
    private Transform ReStoreBtn;//恢复购买

    private Transform scrollRoot;

    private Transform close_btn1;

    private Transform firstPayRoot;
    private Transform firstPayBtn;
    private Transform freeTip;
    private Transform levelTip;
    private Text priceText1, priceText4, priceText5, priceText6;//价格
    private Text detil1, detil2, detil3, detil4, detil5, detil6, detil7, resotreText,tipText,detilFirstPay;//标签
    private bool isClick = false;
    public Text myGold;
    public Transform content;
    void Awake()
    {
        myGold.text = string.Empty + GameManager.GetInstance().getGoldCount();
        root = transform.Find("root");
        freeTip = root.Find("freeTip");
        levelTip = root.Find("levelTip");

        scrollRoot = root.Find("Scroll View/Viewport/Content");
        goldBtn1 = scrollRoot.Find("gold1");
        levelTip = scrollRoot.Find("levelTip");
        
        allTipBtn = scrollRoot.Find("allTip");
        
        removeADBtn = scrollRoot.Find("removeAD");
        ReStoreBtn = scrollRoot.Find("ReStore");

        firstPayRoot = scrollRoot.Find("firstPay");
        
        // Hiding the restore row on Android also drops it from the active-row count in Start.
        if (Application.platform == RuntimePlatform.Android)
        {
            ReStoreBtn.gameObject.SetActive(false);
        }

        // Resets the list's horizontal offset to 0 while keeping its vertical position.
        scrollRoot.localPosition = new Vector3(0, scrollRoot.localPosition.y,0);
        
        close_btn1 = transform.Find("root/close");

        priceText1 = goldBtn1.Find("price").GetComponent<Text>();
        detil1 = goldBtn1.Find("itemName").GetComponent<Text>();

        priceText4 = allTipBtn.Find("price").GetComponent<Text>();
        detil4 = allTipBtn.Find("itemName").GetComponent<Text>();

        priceText5 = removeADBtn.Find("price").GetComponent<Text>();
        detil5 = removeADBtn.Find("itemName").GetComponent<Text>();

        priceText6 = levelTip.Find("price").GetComponent<Text>();
        detil7 = levelTip.Find("itemName").GetComponent<Text>();

        detil6 = ReStoreBtn.Find("itemName").GetComponent<Text>();
        resotreText = ReStoreBtn.Find("buyBtn/Text").GetComponent<Text>();
        
        detilFirstPay = firstPayRoot.Find("itemName").GetComponent<Text>();
        tipText = root.Find("tip").GetComponent<Text>();

        // From here these fields hold the buy buttons rather than the rows, and onClick compares
        // against these. The labels above must be read first; levelTip.parent later leads back to
        // the row.
        goldBtn1 = goldBtn1.Find("buyBtn");
        allTipBtn = allTipBtn.Find("buyBtn");
        firstPayBtn = firstPayRoot.Find("buyBtn");
        removeADBtn = removeADBtn.Find("buyBtn");
        ReStoreBtn = ReStoreBtn.Find("buyBtn");
        levelTip = levelTip.Find("buyBtn");

        NewEventInterface.AddOnEvent(goldBtn1, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(allTipBtn, onClick,"ButtononClick");
        
        NewEventInterface.AddOnEvent(removeADBtn, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(ReStoreBtn, onClick,"ButtononClick");

        NewEventInterface.AddOnEvent(close_btn1, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(freeTip, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(levelTip, onClick,"ButtononClick");

        // A stored firstPay of 1 leaves the first-pay button non-interactable and unbound. Any
        // other value, including a missing key, binds it.
        if (PlayerPrefs.GetInt("firstPay",0)==1)
        {
            firstPayBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            NewEventInterface.AddOnEvent(firstPayBtn, onClick,"ButtononClick");
        }

        // These empty defaults become the label text when the store is not initialised. t3 also
        // stays empty on level 1.
        string coin1 = string.Empty, coin2 = string.Empty, coin3 = string.Empty, t1 = string.Empty, t2 = string.Empty,
            t3 = string.Empty;
        if (GameManager.storeInitOk) {
            PurchaseManager pManager = PurchaseManager.GetInstance();

            coin1 = pManager.GetPrice("coins");
            
            t1 = pManager.GetPrice("all_tips1");

            t2 = pManager.GetPrice("remove_ads");
            // Hiding happens in Awake, before Start counts active rows, so the padding accounts
            // for it. Other levels use the key "level" plus the number, e.g. "level4".
            if (GameManager.GetInstance().GetCurLevel()==1)
            {
                levelTip.parent.gameObject.SetActive(false);
            }
            else
            {
                
                    string vipKey = "level" + (GameManager.GetInstance().GetCurLevel());
            
                    t3 = pManager.GetPrice(vipKey);
                
            }
            
        }
        priceText1.text = coin1;
        priceText4.text = t1;
        priceText5.text = t2;
        priceText6.text = t3;

        // Names come from otherInfo by numeric id; the restore row's name and its button text
        // share one id.
        detil1.text = otherInfo.getInfo(400);

        detil4.text = otherInfo.getInfo(403);
        detil5.text = otherInfo.getInfo(404);
        detil6.text = otherInfo.getInfo(405);
        detil7.text = otherInfo.getInfo(515);

        resotreText.text = otherInfo.getInfo(405);
        
        tipText.text ="Tip:"+ otherInfo.getInfo(411);
    }

    /// <summary>
    /// Counts active children of content to choose a left padding: 3 rows get 355, 4 get 255 and 5
    /// get 155. Any other count keeps the padding set in the scene.
    /// </summary>
    void Start()
    {
        int count = 0;

        for (int i = 0; i < content.childCount; i++)
        {
            bool isAct = content.GetChild(i).gameObject.activeSelf;
            
            if (isAct) count++;
        }
        

        if (count == 3)
        {
            content.GetComponent<HorizontalLayoutGroup>().padding.left = 355;
        }
        else
        if (count == 4)
        {
            content.GetComponent<HorizontalLayoutGroup>().padding.left = 255;
        }
        else
        if (count == 5)
        {
            content.GetComponent<HorizontalLayoutGroup>().padding.left = 155;
        }
        
        
        print(count);
        
    }

    

    
    public void onClick(Transform tr)
    {
        // Rejects every press after the first, such as a second button hit before the deferred
        // Destroy removes the panel.
        if (isClick)
        {
            return;
        }

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        isClick = true;

        // Unity's Destroy takes effect at the end of the frame, so the dispatch below still runs.
        // The panel closes whichever branch is taken, which is all close_btn1 does.
        Destroy(gameObject);

        if (tr == goldBtn1) {
            // Coin purchase and restore call showWaiting(30) before starting; the other items go
            // straight to their purchase call.
            GameManager.GetInstance().showWaiting(30);
            GameManager.GetInstance().BuyProduct("coins");
        }
        else if (tr == allTipBtn) {
            GameManager.GetInstance().buyAllHelp();
        }
        else if (tr == removeADBtn) {
            GameManager.BuyAD();
        }
        else if (tr==freeTip)
        {
            GameManager.GetInstance().showSDPanel();
        } else if (tr == ReStoreBtn) {
            GameManager.GetInstance().showWaiting(30);
            PurchaseManager.GetInstance().Restore();
        }
        else if (tr == levelTip) {
            GameManager.GetInstance().buyLevelHelp();
        }
    }
    
    private void Update()
    {
        
    }
}
