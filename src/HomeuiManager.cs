/*
 * Runs an in-game HUD: Awake wires its buttons to one Click handler, DOTween slides a settings
 * strip and an inventory panel in and out, and a scrolling list of item rows is kept under
 * itemRoot. Rows are clones of the hidden itemClone template, named after the item and given a
 * sprite from an "item<level>/" resource folder, while the names themselves are held in
 * gameSceneManager.instance.itemList. Selecting a row highlights it, reports it to
 * gameSceneManager.onSelectItem and, through hasEvent, may open a level-specific event panel.
 * GetItem flies a copy of a picked-up object toward the bag button before handing the name to
 * gameSceneManager.getItem.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class HomeuiManager: MonoBehaviour
{
    /// <summary>
    /// Set to this component in Awake; if several HomeuiManager objects wake, the last one
    /// overwrites it.
    /// </summary>
    public static HomeuiManager instance;
    private Transform btn_help;
    private Transform btn_home;
    private Transform btn_dianzan;
    private Transform btn_moreGame;
    private Transform Gold;
    private Transform itemRoot;
    private Transform itemRootShow;
    private Transform Magnifier;
    private Transform itemClone;
    private ArrayList DontDestoryInventoryItems = new ArrayList();

    private Transform addGoldRoot;
    private Transform setting_btn;
    private Transform root;
    private Transform vedio_btn;
    private Transform removeAD_btn;
    private Transform root2;
    private Transform voice_btn;
    private Transform shouHui_btn;
    private Transform huiquBtn;
    /// <summary>
    /// Drives the list height; initAddItem raises it and deleItem lowers it, but initItemRoot sizes
    /// from its own argument and leaves this unchanged.
    /// </summary>
    public int itemCount;
    private bool isShowSetting;
    private float showTime;

    /// <summary>
    /// The doSceneNEvent methods store the panels they open in slots 1 to 3, keyed by item;
    /// closePanel checks all ten slots plus zhiOBJ.
    /// </summary>
    public GameObject showOBJ1;
    public GameObject showOBJ2;
    public GameObject showOBJ3;
    public GameObject showOBJ4;
    public GameObject showOBJ5;
    public GameObject showOBJ6;
    public GameObject showOBJ7;
    public GameObject showOBJ8;
    public GameObject showOBJ9;
    public GameObject showOBJ10;
    public GameObject zhiOBJ;

    /// <summary>
    /// Not found by path like the other controls; Awake registers clicks on whatever these hold
    /// when it runs, and showInventory keeps only one of the two visible.
    /// </summary>
    public Transform beibao;
    public Transform openBeibao;


    /// <summary>
    /// Every control is found by its path under this transform and routed to the same Click, which
    /// tells them apart by reference. huiquBtn is looked up under itemRootShow, so a missing
    /// itemRoot child throws here.
    /// </summary>
    void Awake() {
        instance = this;
        isShowSetting = true;
        itemCount = 0;
        showTime = 0;

        root = transform.Find("mask/root");
        root2 = transform.Find("mask/root2");
        setting_btn = transform.Find("Button_setting");
        btn_help = transform.Find("Button_help");
        btn_home = transform.Find("mask/root/Button_home");
        btn_dianzan = transform.Find("mask/root/Button_dianzan");
        btn_moreGame = transform.Find("mask/root2/more_game");
        Gold = transform.Find("mask/root/Button_Gold");
        itemRoot = transform.Find("itemRoot/root/Viewport/root");
        itemRootShow = transform.Find("itemRoot");
        huiquBtn = itemRootShow.Find("huiqu");

        itemClone = transform.Find("item");
        // Resolves the same path as Gold; Click compares against this field, not Gold.
        addGoldRoot = transform.Find("mask/root/Button_Gold");
        vedio_btn = transform.Find("Button_vedio/Button");
        removeAD_btn = transform.Find("mask/root/Button_removeAD");
        voice_btn = transform.Find("mask/root2/Button_voice");
        shouHui_btn = transform.Find("mask/root/shouqi");
        NewEventInterface.AddOnEvent(shouHui_btn, Click);
        NewEventInterface.AddOnEvent(btn_help, Click);
        NewEventInterface.AddOnEvent(btn_home, Click);
        NewEventInterface.AddOnEvent(btn_dianzan, Click);
        NewEventInterface.AddOnEvent(btn_moreGame, Click);
        NewEventInterface.AddOnEvent(addGoldRoot, Click);
        NewEventInterface.AddOnEvent(setting_btn, Click);
        NewEventInterface.AddOnEvent(vedio_btn, Click);
        NewEventInterface.AddOnEvent(removeAD_btn, Click);
        NewEventInterface.AddOnEvent(voice_btn, Click);
        NewEventInterface.AddOnEvent(beibao, Click);
        NewEventInterface.AddOnEvent(openBeibao, Click);
        NewEventInterface.AddOnEvent(huiquBtn, Click);
    }

    void hideSetting() {
        isShowSetting = false;
        showTime = 0;
        // Slides root to x -550 and root2 to y 338 over 0.5 s. The settings button comes back only
        // in showBtn, which DOTween calls when the root tween is killed, either on completion or
        // early.
        root.DOLocalMoveX(-550, 0.5f).OnKill(showBtn);
        root2.DOLocalMoveY(338,0.5f);
    }
    void showBtn() {
        setting_btn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Toggles on the panel's active state. Closing slides to x 655 and only deactivates it in
    /// heid1 once the tween ends, so activeSelf stays true during the slide. Opening activates it
    /// first, swaps beibao for openBeibao, slides to x 524 and shows huiquBtn at the end.
    /// </summary>
    void showInventory() {
        if (itemRootShow.gameObject.activeSelf)
        {
            itemRootShow.DOLocalMoveX(655,0.5f).OnKill(heid1);
            huiquBtn.gameObject.SetActive(false);
        }
        else
        {
            itemRootShow.gameObject.SetActive(true);
            beibao.gameObject.SetActive(false);
            openBeibao.gameObject.SetActive(true);
            itemRootShow.DOLocalMoveX(524,0.5f).OnKill(show1);
        }
    }
    /// <summary>
    /// Undoes the opening swap once the close tween is killed: the panel is hidden and beibao is
    /// shown again.
    /// </summary>
    void heid1()
    {
        itemRootShow.gameObject.SetActive(false);
        beibao.gameObject.SetActive(true);
        openBeibao.gameObject.SetActive(false);
    }
    void show1() {
        huiquBtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Plays the common button sound before branching, so every registered click makes a sound even
    /// when its branch then returns early. The branches are exclusive, and beibao, openBeibao and
    /// huiquBtn all share the inventory toggle.
    /// </summary>
    public void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn_help)
        {
            GameManager.GetInstance().reqHelp();
        }
        else if (tr == btn_home)
        {
            // With no ad_script instance, Home does nothing beyond the sound and the scene stays
            // loaded.
            if (ad_script.instance == null)
            {
                return;
            }
            ad_script.GetInstance().hiedBanner();
            // gameSceneManager.Awake tests for this value and then skips opening its start panel
            // in the next scene.
            GameManager.cur_level = 122;//以后进入的是最后一关
            Application.LoadLevelAsync("loading");
        }
        else if (tr == btn_dianzan)
        {
            showTime = 0;
            GameManager.GetInstance().goToPJ();  
        }
        else if (tr == btn_moreGame)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == removeAD_btn)
        {
            GameManager.BuyAD();
        }
        else if (tr == beibao || tr == huiquBtn || tr == openBeibao)
        {
            showInventory();
        }
        else if (tr == addGoldRoot)
        {
            showTime = 0;
            // The gold button and vedio_btn both open the same ADPanel prefab under this
            // transform.
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel",transform);
        }
        else if (tr == voice_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
        }
        else if (tr == setting_btn)
        {
            // Reverses hideSetting: the button hides at once, root slides back to x -35 and root2
            // to y 71.
            setting_btn.gameObject.SetActive(false);
            root.DOLocalMoveX(-35,0.5f);
            root2.DOLocalMoveY(71,0.5f);
            isShowSetting = true;
            showTime = 0;
        }
        else if (tr == vedio_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel",transform); 
        }
        else if (tr == shouHui_btn)
        {
            hideSetting();
        }
        
    }
    /// <summary>
    /// 初始化添加道具
    /// </summary>
    /// <param name="itemName"></param>
    /// 完成这个元素立刻进行添加
    /// 按钮事件绑定
    /// 按钮事件获取点击的物品
    public void initAddItem(string itemName)
    {
        
        // Appends exactly one row. The name is added to gameSceneManager's itemList, a template
        // clone is put under itemRoot, and its daoju image gets a sprite: with cur_level 4 and
        // "L4_zhen" the path is "item4/L4_zhen", falling back to the "default" sprite if that load
        // returns null.
        gameSceneManager.instance.itemList.Add(itemName);
        Transform tr = Instantiate(itemClone);
        tr.SetParent(itemRoot, false);
        tr.gameObject.SetActive(true);

        string prefabPath = "item" + GameManager.cur_level + "/";
        Sprite spr = Resources.Load(prefabPath + itemName, typeof(Sprite)) as Sprite;
        if (spr == null)
        {
            print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
            spr = Resources.Load("default", typeof(Sprite)) as Sprite;
        }
        itemCount += 1;
        tr.name = itemName;
        GameObject image = tr.Find("daoju").gameObject;
        image.GetComponent<Image>().sprite = spr;
        NewEventInterface.AddOnEvent(tr, selectItem, "ButtononClick");
        
        image.SetActive(true);
        // childCount already includes the new row, so scrolling turns on at the fifth row; with
        // four rows the ScrollRect is off.
        if (itemRoot.childCount<5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true; 
        }
        // The list height is 94 per counted item plus 10, for example itemCount 5 gives 5*94+10 =
        // 480.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0,itemCount*94+10);
    }
    public void addItem(string itemName)
    {
        initAddItem(itemName);
    }

    public void deleItem(string itemName)
    {
        // The count drops before either store is checked, so it falls even when neither store
        // holds the item.
        itemCount -= 1;
        // The regular inventory store is tried first, and the dont-destroy store only if that
        // fails; a found item is used from one store, never both.
        if (!GameInfoDataManager.GetInstance().useInventory(itemName))
        {
            if (!GameInfoDataManager.GetInstance().useDontDestoryInventory(itemName))
            {
                //没有找到
                print("存储数据里没有找到该道具！！！");
            }
        }
        // Find returns the first child with that name, so with duplicates only one row is removed.
        // The row is detached first, as in initItemRoot, so the count below no longer holds it.
        Transform row = itemRoot.Find(itemName);
        row.SetParent(null, false);
        DestroyObject(row.gameObject);
        // Below five rows scrolling is off, and the list is put back at y 0 so the remaining rows
        // are not left scrolled out of view.
        if (itemRoot.childCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
            itemRoot.localPosition = new Vector3(itemRoot.localPosition.x,0,0);
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, itemCount * 94+10);
    }
    public void updataItemList()
    {
        // Rebuilds all rows from itemList rather than adding one.
        intItemList();
    }

    /// <summary>
    /// 初始数量，防止重合和无法滑动
    /// </summary>
    public void initItemRoot(int item_count) 
    {
        //清空所有孩子
        for (int i = itemRoot.childCount - 1; i >= 0; i--)
        {
            // 把下面的孩子都删了
            Transform child = itemRoot.GetChild(i);
            // Destroy runs only at the end of the frame, so the child is detached first; otherwise
            // the old rows would still count in childCount and be returned by GetChild(i) in
            // intItemList.
            child.SetParent(null, false);
            Destroy(child.gameObject);
        }
        if (item_count < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        //重新生成需要的孩子
        for (int i = 0; i < item_count; i++)
        {
            // These clones are blank; intItemList names them and sets their sprites by index right
            // after.
            Transform tr = Instantiate(itemClone);
            tr.SetParent(itemRoot, false);
            tr.gameObject.SetActive(true);
        }
        // Uses item_count, not itemCount, so after a rebuild the two can differ.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, item_count*94 + 10);
    }

    public void clearSeleObj(GameObject go)
    {
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            // Each row must have an Image_jihuo child, or Find returns null and this line throws.
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
    }
    //初始化列表
    private void intItemList()
    {
        // Row i is matched to list[i] by index, so this relies on initItemRoot having made exactly
        // list.Count rows. Unlike initAddItem, it does not change itemCount or add to itemList.
        List<string> list = gameSceneManager.instance.itemList;
        initItemRoot(list.Count);
        for (int i = 0; i < list.Count; i++)
        {

            string prefabPath = "item" + GameManager.cur_level + "/";
            Sprite spr = Resources.Load(prefabPath + list[i], typeof(Sprite)) as Sprite;
            if (spr == null)
            {
                print(list[i]);
                print("没有找到资源");
                // A missing sprite takes the default icon, as in initAddItem, so the row is still
                // named and clickable.
                spr = Resources.Load("default", typeof(Sprite)) as Sprite;
            }
            itemRoot.GetChild(i).name = list[i];
            GameObject image = itemRoot.GetChild(i).Find("daoju").gameObject;
            image.GetComponent<Image>().sprite = spr;
            NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
            image.SetActive(true);
        }
    }
    public void selectItem(Transform tr)
    {
        // Every highlight is cleared before the clicked row is marked, so at most one row stays
        // highlighted.
        audioManager.GetInstance().PlaySoundEffect("music/lookItem");
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
        if (tr!=null)
        {
            tr.Find("Image_jihuo").gameObject.SetActive(true);
            // A row named exactly "item" clears the selection instead of being chosen, and its
            // highlight is turned back off.
            if (tr.name == "item")
            {
                tr.Find("Image_jihuo").gameObject.SetActive(false);
                gameSceneManager.instance.onSelectItem(null);
                return;
            }
        }
        else
        {
            // No row: nothing is selected.
            gameSceneManager.instance.onSelectItem(null);
            return;
        }
        
        // Only a named row becomes the scene selection, and only then can hasEvent open a panel
        // for it.
        gameSceneManager.instance.onSelectItem(tr.gameObject);
        hasEvent(tr.name);
    }

    //小的物品做完动画消失
    public void GetItem(Transform item, string itemName,bool dontDestoryItemByLoad = false)
    {
        //存储数据库
        if (dontDestoryItemByLoad)
        {
            GameInfoDataManager.GetInstance().saveDontDestoryInventory(itemName);
        }
        else
        {
            GameInfoDataManager.GetInstance().saveInventory(itemName);
        }
        
        GameObject go = Instantiate(item.gameObject, item.position,item.rotation,item.parent);
        item = go.transform;
        item.SetParent(transform, true);
        item.gameObject.SetActive(true);
        item.DOLocalMove(new Vector3(0,0,0),0.5f);
        // The next step starts when the scale tween is killed, which happens when it completes or
        // if it is stopped early.
        item.DOScale(2,0.5f).OnKill(()=>{onOver1(item, itemName);});
        
    }
    /// <summary>
    /// Shrinks the copy to 0 while it moves toward the bag. With the inventory open, the target y
    /// is 100 - (itemCount-1)*100: itemCount 1 gives 100, 2 gives 0 and 3 gives -100, while 4 or
    /// more is clamped to -163. With the inventory closed, the copy moves straight to beibao's
    /// position.
    /// </summary>
    void onOver1(Transform item, string itemName)
    {
        item.DOScale(0, 0.5f).OnKill(()=>{onOver2(item, itemName); });
        if (itemRootShow.gameObject.activeSelf)
        {
            if (itemCount < 4)
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x,100 - (itemCount - 1) * 100, 0), 0.5f);
            }
            else
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, -163, 0), 0.5f);
            }
        }
        else
        {
            item.DOLocalMove(beibao.transform.localPosition, 0.5f);
        }
    }
    void onOver2(Transform item, string itemName)
    {
        item.gameObject.SetActive(false);
        // getItem plays the pick-up sound, adds the name to itemList and asks uiManager for a row;
        // the animated copy is then destroyed.
        gameSceneManager.instance.getItem(itemName);
        DestroyObject(item.gameObject);     
    }
    void hasEvent(string name)
    {
        
        // Any name containing "zhi" opens the shared zhi panel, and the level switch below still
        // runs afterward, so one click can open two panels.
        if (name.Contains("zhi"))
        {
            // Closes the other open event panels but not zhiOBJ itself. A zhiOBJ that is still
            // active is reused and only gets "show" again.
            closePanel(zhiOBJ);
            if (zhiOBJ == null || !zhiOBJ.gameObject.activeSelf)
            {
                zhiOBJ = PanelManager.GetInstance().Load(string.Empty, "Event_zhi",true);
            }
            zhiOBJ.SendMessage("show");
        }
        // Levels other than 1, 2, 4, 5 and 6 open no level panel.
        switch (GameManager.cur_level)
        {
            case 1:
                {
                    doScene1Event(name); break;
                }
            case 2:
                {
                    doScene2Event(name); break;
                }
            case 4:
                {
                    doScene4Event(name); break;
                }
            case 5:
                {
                    doScene5Event(name); break;
                }
            case 6:
                {
                    doScene6Event(name); break;
                }
        }
    }
    void closePanel(GameObject selfobj)
    {
        // gameSceneManager.lastPanel is called once for each tracked panel that exists, is active
        // and is not selfobj. For example, two other active panels mean two calls. Passing the
        // slot about to be reopened keeps that panel from being closed.
        if (zhiOBJ!=null && zhiOBJ.gameObject.activeSelf && selfobj!=zhiOBJ)
        {
            gameSceneManager.instance.lastPanel(false,false);
        }
        if (showOBJ1!=null && showOBJ1.gameObject.activeSelf && selfobj!=showOBJ1)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ2 != null && showOBJ2.gameObject.activeSelf && selfobj != showOBJ2)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ3 != null && showOBJ3.gameObject.activeSelf && selfobj != showOBJ3)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ4 != null && showOBJ4.gameObject.activeSelf && selfobj != showOBJ4)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ5 != null && showOBJ5.gameObject.activeSelf && selfobj != showOBJ5)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ6 != null && showOBJ6.gameObject.activeSelf && selfobj != showOBJ6)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ7 != null && showOBJ7.gameObject.activeSelf && selfobj != showOBJ7)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ8 != null && showOBJ8.gameObject.activeSelf && selfobj != showOBJ8)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ9 != null && showOBJ9.gameObject.activeSelf && selfobj != showOBJ9)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
        if (showOBJ10 != null && showOBJ10.gameObject.activeSelf && selfobj!=showOBJ10)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
    }
    void doScene1Event(string name)
    {
        // Exact name matches pick a slot: L1_lazhu uses showOBJ1 and L1_baise uses showOBJ2. A
        // panel is loaded only if its slot is empty or inactive, so clicking the item again while
        // its panel shows leaves that panel as it is.
        if (name == "L1_lazhu")
        {
            //如果打开新的panel,关闭当前打开的panel
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_lazhu");
                
            }

        }
        else if (name == "L1_baise")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_baise");

            }
        }

    }
    void doScene4Event(string name)
    {
        // Same pattern for level 4, with three items in slots 1 to 3.
        if (name == "L4_lazhu")
        {
            //如果打开新的panel,关闭当前打开的panel
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_lazhu");
            }
        }else if (name == "L4_kongKFH")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_kongKFH");
            }
        }else if (name == "L4_zhen")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.gameObject.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_zhen");
            }
        }
    }
    void doScene2Event(string name)
    {
        // L2_fangka opens the Event_shoubiao panel, so the item name and the panel name differ
        // here.
        if (name == "L2_fangka")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_shoubiao");
            }
        }else if (name == "L2_xiangji")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_xiangji");

            }
        }
    }
    void doScene5Event(string name )
    {
        // Contains is used instead of equality, so any name holding L5_suiTie matches. Unlike the
        // other levels, "show" is sent even when the open panel is reused.
        if (name.Contains("L5_suiTie"))
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_tieSui");

            }
            showOBJ1.SendMessage("show");
        }
    }
    void doScene6Event(string name)
    {
        // Level 6 fills slots 1 and 2 in the same way as level 1.
        if (name == "L6_suipian")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_suizhi");

            }
        }
        else if (name == "L6_dianhuahaoma")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_dianhuahaoma");

            }
        }
    }
}
