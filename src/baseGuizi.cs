/*
 * Drives one openable panel or close-up. Awake works out the level and scene its state is saved
 * under, finds its target panel, and wires up its return, background and pass buttons. When the
 * player completes it, onOpen or an owned pass runs OtherCheck. OtherCheck writes progress to
 * SQLManager, shows and hides the listed objects along with their saved open states, notifies the
 * target panel's scenePanel_common, grants and consumes items, and toggles cabinet buttons in
 * other scenes. Many inspector strings are comma-separated numbers read with int.Parse, so one
 * malformed entry throws and stops the rest of OtherCheck.
 */
using UnityEngine;
using Mono.Data.SqliteClient;
using DG.Tweening;
using UnityEngine.UI;

public class baseGuizi : MonoBehaviour {

    [Tooltip("如果是道具显示或是事件窗口请打勾")]
    public bool isItemPanelShow;
    /// <summary>
    /// Name looked up through PanelManager to find CallObj. An empty string means there is no
    /// target panel.
    /// </summary>
    public string CallObjName;

    public string CallOverMethod;

    [Tooltip("游戏id="+"当前游戏ID，当前场景，需要检查的值索引")]
    public string CallOverMethodString;

    /// <summary>
    /// Passed to ChangeValueToFlase on the target panel after completion. Zero means nothing is
    /// changed.
    /// </summary>
    public int CallOverChange_flase_value_index;
    protected GameObject CallObj;

    [Tooltip("该操作完成后是否隐藏这个Gameobject")]
    public bool 完成后是否隐藏自己;

    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject[] 完成后要打开的物体列表;
    public GameObject[] 完成后要关闭的物体列表;
    public GameObject[] 关闭后页会关闭的物体列表;
    public bool playAudio;
    public string openVoice;
    public bool isCheck;

    [Tooltip("游戏id=" + "当前游戏ID，当前场景，需要检查的值索引")]
    public string[] checkStringList;

    public string[] overGetItemNameList;
    public string[] overDesotryItemNameList;
    /// <summary>
    /// Passed straight through to gameSceneManager.getItem for every name in overGetItemNameList.
    /// </summary>
    public bool GetItemDontDestory;
    [Header("如果该操作影响了主场景里的柜子显示，请留意一下内容------------")]
    [Tooltip("保存柜子打开与否的关键词，影响主场景里的柜子打开或关闭")]
    public string GuiziName;

    [Tooltip("操作结束后需要在主场景里打开柜子的路径")]
    public string guiziPath;

    [Tooltip("操作结束后需要在主场景里关闭柜子的路径")]
    public string Over_close_guiziPath;
    [Header("-----------------------------------")]

    [Header("如果该操作要保存到数据库（隐藏或显示），请填写一下内容----")]
    [Tooltip("保存操作步骤的打开与否的关键字")]
    public string saveOpenInfoKey;

    [Tooltip("默认值，初始化到时候是否是显示状态或隐藏？")]
    public bool DefaultValue;
    [Header("----------------------------------")]
    string Overed_Dont_Open_guizi ;
    string Overed_Open_guizi ;

    [Tooltip("要关闭其他level没有初试过的对象，格式：柜子index,所在sceneIndex,所在levelIndex")]
    public string[] Overed_Dont_Open_guizi_stringList ;

    [Tooltip("要关闭其他level没有初试过的对象，格式：柜子index,所在sceneIndex,所在levelIndex")]
    public string[] Overed_Open_guizi_stringList;

    public bool over_Aoto_close;
    public float over_Aoto_time;

    public bool isCanClose;
    public bool closeBtnClose;
    /// <summary>
    /// A value of zero here or in LevelInGame means "not set". setLevelInGame then fills it from
    /// GameManager in Awake.
    /// </summary>
    public int sceneInGame;
    public int LevelInGame;
    [Tooltip("改变 其他场景下的值：level+scene+index")]
    public string overChangeValue_inOtherScene;

    Transform closeBtn;

    Transform passButton;
    [Tooltip("改变 其他特写下的子物体：存储key,scene,level|存储key,scene,level|..scene和level相同不用填")]
    public string[] OverOpenOtherGUiziChildList;

    [Tooltip("改变 其他特写下的子物体：存储key,scene,level|存储key,scene,level|..scene和level相同不用填")]
    public string[] OverCloseOtherGUiziChildList;
    public string xiaoGameIdKey;
    public delegate void EventHandler();
    public event EventHandler OverEvent;

    /// <summary>
    /// setLevelInGame runs first so that later saves use the right keys. The background and the
    /// root only get click handlers when isCanClose is set.
    /// </summary>
    void Awake()
    {
        setLevelInGame();

        GetOBJ();

        closeBtn = transform.Find("return");
        passButton = transform.Find("pass");
        if(closeBtn)
        {
            NewEventInterface.AddOnEvent(closeBtn, returnBtnClose, "onClick");
            
        }
        if(isCanClose)
        {
            NewEventInterface.AddOnEvent(transform, Click_base, "onClick");
            Transform bg=transform.Find("bg");
            if(bg)
            {
                NewEventInterface.AddOnEvent(bg, Click_base, "onClick");
            }
        }
       
    }

    public void OnEnable()
    {
        // Runs on every enable, so the pass button's visibility and label reflect the current
        // store state each time the panel opens.
        initXiaoYouxiByOnEnable();
    }

    public void initXiaoYouxiByOnEnable()
    {
        if(passButton)
        {
            if(!GameManager.storeInitOk)
            {
                passButton.gameObject.SetActive(false);
            }
            else
            {
                passButton.gameObject.SetActive(true);
                NewEventInterface.AddOnEvent(passButton, passButton_click, "onClick");
                // A stored value of 0 means the pass for this game key has not been bought, so the
                // price is appended to the label. Any other value shows the label alone.
                if (PlayerPrefs.GetInt("xiaoGamePass"+ xiaoGameIdKey) == 0)
                {
                    passButton.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(30) + PurchaseManager.GetInstance().GetPrice("kbyl_gamepass");
                }
                else
                {
                    passButton.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(30);
                }
            }
        }
        
    }

    /// <summary>
    /// Runs whenever this object is deactivated, including when OtherCheck hides it. Each non-null
    /// listed object gets its saveOpenInfoKey (if any) saved as closed and is then deactivated.
    /// That object's own OnDisable can cascade further.
    /// </summary>
    void OnDisable()
    {
        if (关闭后页会关闭的物体列表.Length > 0)
        {
            for (int i = 0; i < 关闭后页会关闭的物体列表.Length; i++)
            {
                if (关闭后页会关闭的物体列表[i] != null)
                {
                    string sb = string.Empty;
                    if (关闭后页会关闭的物体列表[i].GetComponent<baseGuizi>() != null)
                    {
                        sb = 关闭后页会关闭的物体列表[i].GetComponent<baseGuizi>().saveOpenInfoKey;
                    }
                    if (sb != string.Empty)
                        SQLManager.GetInstance().ChangeOPState(sb, LevelInGame, sceneInGame, false);
                    关闭后页会关闭的物体列表[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows the pass button only while GetCanOp allows the game to be played.
    /// </summary>
    public void showPassBtn()
    {
        if (passButton == null)
        {
            return;
        }
        if (GetCanOp())
        {
            passButton.gameObject.SetActive(true);
        }
        else
        {
            passButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An owned pass (stored value 1) completes the game at once. Otherwise the game key and this
    /// transform are stored on GameManager before the purchase starts, so the purchase flow can
    /// find which panel to complete.
    /// </summary>
    void passButton_click(Transform tr)
    {

        if (PlayerPrefs.GetInt("xiaoGamePass" + xiaoGameIdKey) == 1)
        {
            onOpen();
            return;
        }
        if (xiaoGameIdKey == string.Empty)
        {
            return;
        }
        if (!GetCanOp())
        {
            GameManager.GetInstance().showTip(22);
            return;
        }
        GameManager.xiaoGame = xiaoGameIdKey;
        GameManager.xiaoGameTR = transform;
        GameManager.GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("kbyl_gamepass");
    }
    void returnBtnClose(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Click_base(transform);
    }

    /// <summary>
    /// LevelInGame falls back to the current level. sceneInGame stays 0 for item panels, so their
    /// saved state does not depend on the scene.
    /// </summary>
    public void setLevelInGame()
    {
        if (LevelInGame == 0)
        {
            LevelInGame = GameManager.cur_level;
        }
        //如果是道具显示，那么这个scene值永远都是0
        if (!this.isItemPanelShow && sceneInGame == 0)
        {
            sceneInGame = GameManager.cur_scene;
        }
    }

    /// <summary>
    /// Acts only when the transform passed in is this object's own, so clicks reported for other
    /// transforms do nothing. It scales down over 0.3s with InBack while the Image fades over
    /// 0.25s. The object is deactivated and saved as closed when the scale tween is killed.
    /// </summary>
    void Click_base(Transform tr )
    {

        if (tr == transform)
        {

            transform.DOScale(0, 0.3f).SetEase(Ease.InBack).OnKill(delegate {

                gameObject.SetActive(false);
                SQLManager.GetInstance().ChangeOPState(saveOpenInfoKey, LevelInGame, sceneInGame, false);
            });
            transform.GetComponent<Image>().DOFade(0, 0.25f);
           
        }
       

    }
    /// <summary>
    /// Leaves CallObj null when the panel is not found. Update then retries every frame until the
    /// panel exists.
    /// </summary>
    public void GetOBJ()
    {
        if (CallObjName != string.Empty)
        {
			Transform panelTR=PanelManager.GetInstance().GetPanel (CallObjName);
			if (panelTR != null) {
				CallObj = panelTR.gameObject;
			}

            if (CallObj == null)
            {
                print("没有找到需要调用的物体");
            }
        }
        if (isCheck && CallObjName == string.Empty)
        {
            print("请添加需要校验的物体--" + transform.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CallObjName != string.Empty && CallObj == null)
            GetOBJ();
    }

    /// <summary>
    /// Has the (id, object) callback shape that aotoClose also uses. It ignores both arguments and
    /// runs OtherCheck.
    /// </summary>
    void open_(int id, object obj)
    {                                           
        OtherCheck();
    }

    /// <summary>
    /// With isCheck off the operation is always allowed. Otherwise every entry in checkStringList
    /// must pass.
    /// </summary>
    public bool GetCanOp()
    {
        if (!isCheck)
        {
            return true;
        }
        else
        {
            return GetSaveData();
        }
    }
    
    public void onOpen() 
    {
        OtherCheck();
    }

   

    /// <summary>
    /// Reads each entry as "scene,value" (the level is the current level) or "level,scene,value".
    /// For example, "2,5" checks level cur_level, scene 2, index 5, and "1,2,5" checks level 1. It
    /// returns false at the first stored value below 1. An empty list returns true.
    /// </summary>
    bool GetSaveData()
    {
        for (int i = 0; i < checkStringList.Length; i++)
        {
            string[] ss = checkStringList[i].Split(',');
            int levelIndex;
            int sceneIndex;
            int valueIndex;
            if (ss.Length == 2)
            {
                levelIndex = GameManager.cur_level;
                sceneIndex = int.Parse(ss[0]);
                valueIndex = int.Parse(ss[1]);
            }
            else
            {
                levelIndex = int.Parse(ss[0]);
                sceneIndex = int.Parse(ss[1]);
                valueIndex = int.Parse(ss[2]);
            }
            
            int op = SQLManager.GetInstance().GetOverGuiZi(levelIndex, sceneIndex, valueIndex);
            if (op < 1)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Completion steps run in this order: saves, shown objects, hidden objects, target panel,
    /// items, cabinet buttons, auto-close, OverEvent, hiding self, then child states and cabinet
    /// paths. Hiding self fires OnDisable, but the method keeps running after that.
    /// </summary>
    public void OtherCheck()
    {
        // Format "level,scene,index". Marks that slot as done (1) without touching any live scene
        // object.
        if (overChangeValue_inOtherScene != string.Empty)
        {
            string[] ss = overChangeValue_inOtherScene.Split(',');
            SQLManager.GetInstance().SaveOverGuiZi(int.Parse(ss[0]), int.Parse(ss[1]), int.Parse(ss[2]), 1);
        }

        for (int j = 0; j < 完成后要打开的物体列表.Length; j++)
        {
            GameObject tr = 完成后要打开的物体列表[j];
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                string sb = string.Empty;
                if (tr.GetComponent<baseGuizi>() != null)
                {
                    if (tr.GetComponent<baseGuizi>().isCanClose || tr.GetComponent<baseGuizi>().closeBtnClose)
                    {
                        // Snaps scale and alpha to zero instantly, then pops to full scale with
                        // OutBack and fades to 0.6 alpha, so closable panels animate in.
                        tr.transform.DOScale(0, 0);
                        tr.GetComponent<Image>().DOFade(0, 0);
                        tr.GetComponent<Image>().DOFade(0.6f, 0.4f);
                        tr.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);

                    }
                    sb = tr.GetComponent<baseGuizi>().saveOpenInfoKey;

                    //播放音效
                    if (tr.GetComponent<baseGuizi>().playAudio)
                    {
                        // An empty openVoice plays the default music/guizi sound. Otherwise music/
                        // plus the name is played.
                        if (tr.GetComponent<baseGuizi>().openVoice == string.Empty)
                        {
                            audioManager.GetInstance().PlaySoundEffect("music/guizi");
                        }
                        else
                        {
                            audioManager.GetInstance().PlaySoundEffect("music/" + tr.GetComponent<baseGuizi>().openVoice);
                        }

                    }
                }


                if (sb != string.Empty)
                    SQLManager.GetInstance().ChangeOPState(sb, LevelInGame, sceneInGame, true);

            }

        }
        for (int j = 0; j < 完成后要关闭的物体列表.Length; j++)
        {
            GameObject tr = 完成后要关闭的物体列表[j];
            // An empty slot in the list is skipped, as in the list above.
            if (tr == null)
                continue;
            string sb = string.Empty;
            if (tr.GetComponent<baseGuizi>() != null)
            {
                sb = tr.GetComponent<baseGuizi>().saveOpenInfoKey;
            }

            if (sb != string.Empty)
                SQLManager.GetInstance().ChangeOPState(sb, LevelInGame, sceneInGame, false);
            tr.gameObject.SetActive(false);
        }
        // Retries the panel lookup here because CallObj is used below and may still be unresolved.
        if (CallObjName != string.Empty && CallObj == null)
            GetOBJ();

        // Format "level,scene,index". For "1,3,7" it saves slot (1,3,7) as 1, finds the global
        // object "scene3", and, only if level 1 is the current level, calls
        // ChangeValueToTrue("Over7") on it.
        if (CallOverMethodString != string.Empty)
        {
            string[] ss = CallOverMethodString.Split(',');
            SQLManager.GetInstance().SaveOverGuiZi(int.Parse(ss[0]), int.Parse(ss[1]), int.Parse(ss[2]), 1);
            GameObject go = gameSceneManager.instance.FindGlobalOBJ("scene" + int.Parse(ss[1]));
            if (go != null)
            {
                if (int.Parse(ss[0]) == GameManager.GetInstance().GetCurLevel())
                    go.GetComponent<scenePanel_common>().ChangeValueToTrue("Over" + int.Parse(ss[2]));
            }
        }
        if (CallObj != null)
        {
            if (CallOverMethod != string.Empty)
                CallObj.GetComponent<scenePanel_common>().ChangeValueToTrue(CallOverMethod);
            if (CallOverChange_flase_value_index != 0)
                CallObj.GetComponent<scenePanel_common>().ChangeValueToFlase(CallOverChange_flase_value_index);
        }

        for (int i = 0; i < overGetItemNameList.Length; i++)
        {
            gameSceneManager.instance.getItem(null, overGetItemNameList[i], GetItemDontDestory, 1);
        }
        for (int i = 0; i < overDesotryItemNameList.Length; i++)
        {
            gameSceneManager.instance.useItem(overDesotryItemNameList[i], true);
        }
        // Entries are "name,scene,level", with scene before level. The name is recorded as not
        // openable in the database. If that scene object exists and the level is current, its
        // "btn_"+name button is hidden right away. Otherwise only the saved record applies.
        for (int i = 0; i < Overed_Dont_Open_guizi_stringList.Length; i++)
        {
            string[] ss = Overed_Dont_Open_guizi_stringList[i].Split(',');
            int o_sceneIndex = int.Parse(ss[1]);
            int o_levelIndex = int.Parse(ss[2]);
            string gName = ss[0];
            SQLManager.GetInstance().addDontCanOpenName(gName, o_sceneIndex, o_levelIndex);
            GameObject go = gameSceneManager.instance.FindGlobalOBJ("scene" + o_sceneIndex);
            if (go != null)
            {
                if (o_levelIndex == GameManager.GetInstance().GetCurLevel())
                    go.GetComponent<scenePanel_common>().root.Find("btn_" + gName).gameObject.SetActive(false);
            }
        }

        // Same format and flow as the list above, but records the name as openable and shows the
        // button.
        for (int i = 0; i < Overed_Open_guizi_stringList.Length; i++)
        {
            string[] ss = Overed_Open_guizi_stringList[i].Split(',');
            int o_sceneIndex = int.Parse(ss[1]);
            int o_levelIndex = int.Parse(ss[2]);
            string gName = ss[0];
            SQLManager.GetInstance().addCanOpenName(gName, o_sceneIndex, o_levelIndex);
            GameObject go = gameSceneManager.instance.FindGlobalOBJ("scene" + o_sceneIndex);
            if (go != null)
            {
                if (o_levelIndex == GameManager.GetInstance().GetCurLevel())
                    go.GetComponent<scenePanel_common>().root.Find("btn_" + gName).gameObject.SetActive(true);
            }
        }
        // A time of 0 is replaced by 0.3 seconds and kept on the field. The timer passes this
        // transform to aotoClose.
        if(over_Aoto_close)
        {
            if(over_Aoto_time == 0)
            {
                over_Aoto_time = 0.3f;
            }
             timerManager.GetInstance().addTimer(over_Aoto_time, aotoClose, transform);
        }
        // Subscribers run after the item and button changes but before this object may be hidden.
        if (OverEvent != null)
        {
            OverEvent();
           
        }

        if (完成后是否隐藏自己)
        {
            this.gameObject.SetActive(false);
            if(saveOpenInfoKey!=string.Empty)
                SQLManager.GetInstance().ChangeOPState(saveOpenInfoKey, LevelInGame, sceneInGame, false);

        }
        // Entries are "key", "key,scene" or "key,scene,level". Missing parts default to this
        // panel's scene and level. For example, "k,4" saves k as open in scene 4 at LevelInGame.
        // Entries with more than three parts keep the defaults.
        for (int i = 0; i < OverOpenOtherGUiziChildList.Length; i++ )
        {
            string[] ss = OverOpenOtherGUiziChildList[i].Split(',');
            int levelInGame = LevelInGame;
            int sceneIngame = sceneInGame;
            string key = ss[0];
            if(ss.Length==2)
            {
                
                sceneIngame =int.Parse(ss[1]);
            }
            else if(ss.Length == 3)
            {
                
                sceneIngame = int.Parse(ss[1]);
                levelInGame = int.Parse(ss[2]);
            }
            SQLManager.GetInstance().ChangeOPState(key, levelInGame, sceneIngame, true);
        }
        for (int i = 0; i < OverCloseOtherGUiziChildList.Length; i++)
        {

            string[] ss = OverCloseOtherGUiziChildList[i].Split(',');
            int levelInGame = LevelInGame;
            int sceneIngame = sceneInGame;
            string key = ss[0];
            if (ss.Length == 2)
            {

                sceneIngame = int.Parse(ss[1]);
            }
            else if (ss.Length == 3)
            {

                sceneIngame = int.Parse(ss[1]);
                levelInGame = int.Parse(ss[2]);
            }
            SQLManager.GetInstance().ChangeOPState(key, levelInGame, sceneIngame, false);
        }
        // guiziPath is resolved as a child path under the target panel. When the panel is known
        // but the path is missing, only a log line is printed.
        if (guiziPath != string.Empty)
        {
            if(GuiziName!=null)
             SQLManager.GetInstance().ChangeGuiZiState(GuiziName, LevelInGame, sceneInGame, true);
            if (CallObj != null)
            {
                Transform TR = CallObj.transform.Find(guiziPath);
                if (TR != null)
                {
                    TR.gameObject.SetActive(true);
                }
                else
                {
                    print("请添加柜子物体--" + guiziPath);
                }

            }
        }
        if (Over_close_guiziPath != string.Empty)
        {
            if (GuiziName != null)
                SQLManager.GetInstance().ChangeGuiZiState(GuiziName, LevelInGame, sceneInGame, false);
            if (CallObj != null)
            {
                Transform TR = CallObj.transform.Find(Over_close_guiziPath);
                if (TR != null)
                {
                    TR.gameObject.SetActive(false);
                }
                else
                {
                    print("请添加柜子物体--" + Over_close_guiziPath);
                }

            }
        }
    }

    /// <summary>
    /// Closes the panel that owns this object through its controller's return button. It tries a
    /// guiziContl on the parent first, then an Event_guiziContl on the grandparent. It does nothing
    /// if that controller's object is already inactive or if neither controller is found.
    /// </summary>
    void aotoClose(int id,object obj)
    {
        if (obj == null) return;
         Transform tr = (Transform)obj;
        guiziContl gc = tr.parent.GetComponent<guiziContl>();
        if(gc!=null)
        {
            if (!tr.parent.gameObject.activeSelf) return;
            Transform tr2 = tr.parent.Find("return");
            gc.Click(tr2);
        }
        else
        {
            Event_guiziContl ege=tr.parent.parent.GetComponent<Event_guiziContl>();
            if(ege!=null)
            {
                if (!tr.parent.parent.gameObject.activeSelf) return;

                Transform tr2 = tr.parent.parent.Find("return");
                ege.Click(tr2);
            }
        }
    }

  
}
