/*
 * Runs one scene panel whose child buttons btn_1 to btn_21 under root open other panels through
 * gameSceneManager. Per-slot completion flags are saved through SQLManager, keyed by the current
 * level, Cur_scene and the slot number. Awake registers the object by its name, and Start looks up
 * the children, wires Click to each button, fills default panel names and restores saved state in
 * initData. Later enables re-run initData once isInit is set. OverN, called directly or by name
 * through ChangeValueToTrue, saves a slot, sets its isOverN field and raises valueChangeN. Many
 * fields and methods are reached by name through reflection, so their names must not change.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class scenePanel_common : MonoBehaviour
{
    /// <summary>
    /// Scene number used in every SQLManager key and in the default panel names
    /// "s{Cur_scene}_guiziN". OnEnable also pushes it into GameManager.
    /// </summary>
    public int Cur_scene;
    /// <summary>
    /// Parent searched for the buttons, showOBJ, the sceneOBJ groups and the state roots. Awake
    /// falls back to this object's own transform when it is unassigned. The mask is searched under
    /// transform, not under root.
    /// </summary>
    public Transform root;
    /// <summary>
    /// Filled in Start by exact child name. A missing child leaves its field null. Click compares
    /// the clicked Transform against these fields in order.
    /// </summary>
    Transform btn_1;
    Transform btn_2;
    Transform btn_3;
    Transform btn_4;
    Transform btn_5;
    Transform btn_6;
    Transform btn_7;
    Transform btn_8;
    Transform btn_9;
    Transform btn_10;
    Transform btn_11;
    Transform btn_12;
    Transform btn_13;
    Transform btn_14;
    Transform btn_15;
    Transform btn_16;
    Transform btn_17;
    Transform btn_18;
    Transform btn_19;
    Transform btn_20;
    Transform btn_21;

    /// <summary>
    /// Containers whose named children are switched on by UseItemN, and by initData when a child is
    /// saved as placed.
    /// </summary>
    Transform sceneOBJ1;
    Transform sceneOBJ2;
    Transform sceneOBJ3;
    Transform sceneOBJ4;
    Transform sceneOBJ5;
    Transform sceneOBJ6;
    Transform sceneOBJ7;
    Transform sceneOBJ8;

    /// <summary>
    /// Container whose named children heidShowOBJ deactivates.
    /// </summary>
    Transform showOBJ;
    /// <summary>
    /// Full-cover object carrying either a SpriteRenderer or a UI Image. It is faded from black in
    /// OnEnable and shown briefly by openMask.
    /// </summary>
    Transform maskObj;
    /// <summary>
    /// Panel name opened by the matching button. In Start, an empty value for slots 1–6 and 10–21
    /// becomes "s{Cur_scene}_guizi{N}": Cur_scene 3 and slot 12 give "s3_guizi12". An empty str9
    /// makes btn_9 go back instead of opening a panel.
    /// </summary>
    public string str1, str2, str3, str4, str5, str6,str7,str8,str9,str10;
    public string str11,str12, str13,str14, str15, str16, str17, str18, str19,str20,str21;

    /// <summary>
    /// In-memory copy of the saved completion value for each slot. These must stay public instance
    /// fields named exactly "isOver"+N, because ChangeValueToFlase and initData find them with
    /// GetField, which by default only sees public instance fields.
    /// </summary>
    public bool isOver1;
    public bool isOver2;
    public bool isOver3;
    public bool isOver4;
    public bool isOver5;
    public bool isOver6;
    public bool isOver10;
    public bool isOver11;
    public bool isOver12;
    public bool isOver13;
    public bool isOver14;
    public bool isOver15;
    public bool isOver16;
    public bool isOver17;
    public bool isOver18;
    public bool isOver19;
    public bool isOver20;
    public bool isOver21;

    /// <summary>
    /// Set by Over7 to Over9 and by ChangeValueToFlase. The restore loop in initData reads these
    /// slots from storage but does not write them to these fields.
    /// </summary>
    public bool isOver7;
    public bool isOver8;
    public bool isOver9;

    /// <summary>
    /// Event flags. initData restores them from storage. OverEventN sets them only in memory,
    /// without saving.
    /// </summary>
    public bool eventOver1;
    public bool eventOver2;
    public bool eventOver3;
    public bool eventOver4;
    public bool eventOver5;
   

    /// <summary>
    /// The last Transform passed to Click, kept so other code can read which button was pressed.
    /// </summary>
    public Transform NewClickBtn;

    /// <summary>
    /// Comma-separated button numbers, such as "3,7", whose NewEventInterface component Start
    /// destroys. Each entry must name an existing btn_ child, or the Find result is null.
    /// </summary>
    public string noEventList;

    public int nextLevel;

    /// <summary>
    /// Listener signature carrying the slot's new completion value.
    /// </summary>
    public delegate void EventHandler(bool value);
    /// <summary>
    /// Raised by changeValueEvent for the slot with the same number. Listeners get true from OverN
    /// and false from ChangeValueToFlase. valueChange1 also gets slot 1's restored value on every
    /// initData.
    /// </summary>
    public event EventHandler valueChange1;
    public event EventHandler valueChange2;
    public event EventHandler valueChange3;
    public event EventHandler valueChange4;
    public event EventHandler valueChange5;
    public event EventHandler valueChange6;
    public event EventHandler valueChange7;
    public event EventHandler valueChange8;
    public event EventHandler valueChange9;
    public event EventHandler valueChange10;

    public event EventHandler valueChange11;
    public event EventHandler valueChange12;
    public event EventHandler valueChange13;
    public event EventHandler valueChange14;
    public event EventHandler valueChange15;
    public event EventHandler valueChange16;
    public event EventHandler valueChange17;
    public event EventHandler valueChange18;
    public event EventHandler valueChange19;
    public event EventHandler valueChange20;
    public event EventHandler valueChange21;
    public event EventHandler valueChange22;
    /// <summary>
    /// On the first activation, OnEnable runs before Start, and Start calls initData itself. This
    /// flag keeps the restore from running twice then. On later enables it lets OnEnable refresh
    /// the panel from storage.
    /// </summary>
    bool isInit;

    void Awake()
    {
        if (root == null)
        {
            root = transform;
        }
        // The key drops the "(Clone)" suffix that instantiation adds, so an object named
        // "panelA(Clone)" registers as "panelA".
        string str = name;
        str = str.Replace("(Clone)", string.Empty);
        gameSceneManager.instance.registerGlobalOBJ(str, gameObject);
    }
    void OnEnable()
    {

        // Both the static cur_scene and SetCurScene are updated before anything else on enable, so
        // later reads see this scene's number.
        GameManager.cur_scene = Cur_scene;
        GameManager.GetInstance().SetCurScene(Cur_scene);
        // On the first enable Start has not run yet, so the mask is looked up here. Start looks it
        // up again.
        if (maskObj == null)
        {
            maskObj = transform.Find("mask");
        }
        
        // The mask is shown opaque black, then faded to alpha 0 over one second. OnKill
        // deactivates it when the tween is killed, which by default happens on completion, so it
        // stops covering the panel.
        maskObj.gameObject.SetActive(true);
         if (maskObj.GetComponent<SpriteRenderer>()!=null)
         {
            maskObj.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
            maskObj.GetComponent<SpriteRenderer>().DOFade(0, 1).OnKill(() =>
            {
                maskObj.gameObject.SetActive(false);
            });
        }
         else if (maskObj.GetComponent<Image>()!=null)
         {
            maskObj.GetComponent<Image>().color= new Color(0, 0, 0, 1);
            maskObj.GetComponent<Image>().DOFade(0, 1).OnKill(() =>
            {
                maskObj.gameObject.SetActive(false);
            });
         }

        
        if (isInit)
        {
            initData();
        }
    }
    /// <summary>
    /// A zero-duration fade puts the mask back at alpha 1, so the next enable starts from opaque.
    /// The else branch expects an Image when there is no SpriteRenderer.
    /// </summary>
    void OnDisable()
    {
        if (maskObj.GetComponent<SpriteRenderer>() != null)
        {
            maskObj.GetComponent<SpriteRenderer>().DOFade(1,0);
        }
        else
        {
            maskObj.GetComponent<Image>().DOFade( 1, 0);
        }

    }

    // Use this for initialization
    void Start()
    {

        // Exact-name lookups under root. Buttons a scene does not have stay null.
        btn_1 = root.Find("btn_1");
        btn_2 = root.Find("btn_2");
        btn_3 = root.Find("btn_3");
        btn_4 = root.Find("btn_4");
        btn_5 = root.Find("btn_5");
        btn_6 = root.Find("btn_6");
        btn_7 = root.Find("btn_7");
        btn_8 = root.Find("btn_8");
        btn_9 = root.Find("btn_9");
        btn_10 = root.Find("btn_10");
        btn_11 = root.Find("btn_11");
        btn_12 = root.Find("btn_12");
        btn_13 = root.Find("btn_13");
        btn_14 = root.Find("btn_14");
        btn_15 = root.Find("btn_15");
        btn_16 = root.Find("btn_16");
        btn_17 = root.Find("btn_17");
        btn_18 = root.Find("btn_18");
        btn_19 = root.Find("btn_19");
        btn_20 = root.Find("btn_20");
        btn_21 = root.Find("btn_21");

        showOBJ = root.Find("showOBJ");
        maskObj = transform.Find("mask");

        // For a UI mask, the Image stops taking raycasts, so clicks reach the buttons while the
        // mask is still fading.
        if (maskObj.GetComponent<SpriteRenderer>() == null)
        {
            maskObj.GetComponent<Image>().raycastTarget = false;
        }
        // init fills the sceneOBJ fields that UseItemN rely on. initStr fills default panel names
        // before any click can read them.
        init();

        initStr();

        NewEventInterface.AddOnEvent(btn_1, Click);
        NewEventInterface.AddOnEvent(btn_2, Click);
        NewEventInterface.AddOnEvent(btn_3, Click);
        NewEventInterface.AddOnEvent(btn_4, Click);
        NewEventInterface.AddOnEvent(btn_5, Click);
        NewEventInterface.AddOnEvent(btn_6, Click);
        NewEventInterface.AddOnEvent(btn_7, Click);
        NewEventInterface.AddOnEvent(btn_8, Click);
        NewEventInterface.AddOnEvent(btn_9, Click);
        NewEventInterface.AddOnEvent(btn_10, Click);

        NewEventInterface.AddOnEvent(btn_11, Click);
        NewEventInterface.AddOnEvent(btn_12, Click);
        NewEventInterface.AddOnEvent(btn_13, Click);
        NewEventInterface.AddOnEvent(btn_14, Click);
        NewEventInterface.AddOnEvent(btn_15, Click);
        NewEventInterface.AddOnEvent(btn_16, Click);
        NewEventInterface.AddOnEvent(btn_17, Click);
        NewEventInterface.AddOnEvent(btn_18, Click);
        NewEventInterface.AddOnEvent(btn_19, Click);
        NewEventInterface.AddOnEvent(btn_20, Click);
        NewEventInterface.AddOnEvent(btn_21, Click);
        // State is restored after click wiring and before noEventList is applied. isInit is set
        // only at the end, after all of this.
        initData();

        // Destroying the listener component removes click handling from the listed buttons but
        // leaves them visible.
        if (noEventList!= string.Empty)
        {
            string[] noEventArr = noEventList.Split(',');
            for (int i = 0; i < noEventArr.Length; i++)
            {
                Destroy(root.Find("btn_"+noEventArr[i]).GetComponent<NewEventInterface>());
            }
        }
        isInit = true;
    }

    /// <summary>
    /// Shows the mask and hides it again after a 0.3 second timer. Its colour is left as it is.
    /// </summary>
    public void openMask()
    {
        maskObj.gameObject.SetActive(true);
        timerManager.GetInstance().addTimer(0.3f, heidMask);
    }
    /// <summary>
    /// Matches the callback signature timerManager expects. The id and obj arguments are not used.
    /// </summary>
    private void heidMask(int id, object obj)
    {
        maskObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the part after the first underscore, or the whole string when there is none.
    /// "btn_12" gives "12", "a_b_c" gives "b", and "abc" gives "abc".
    /// </summary>
    private string GetItemIndex(string str)
    {
        string[] strArr = str.Split('_');
        string type= string.Empty;
        if (strArr.Length>1)
        {
            type = strArr[1];
        }
        else
        {
            type = strArr[0];
        }
        return type;
    }

    /// <summary>
    /// "-1" means nothing to do. Otherwise each comma-separated number names a btn_ child to
    /// deactivate, so "2,5" hides btn_2 and btn_5. Numbers with no matching child are skipped.
    /// </summary>
    public void changeDontOpenGuizi(string Overed_Dont_Open_guizi)
    {
        if (Overed_Dont_Open_guizi == "-1")
        {
            return;
        }
        if (Overed_Dont_Open_guizi != string.Empty)
        {
            string[] Over_Open_Arr = Overed_Dont_Open_guizi.Split(',');
            for (int i = 0; i < Over_Open_Arr.Length; i++)
            {
                if (root.Find("btn_" + Over_Open_Arr[i]) != null)
                {
                    root.Find("btn_" + Over_Open_Arr[i]).gameObject.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// Same format as changeDontOpenGuizi, but matching buttons are activated. "-1" and the empty
    /// string change nothing.
    /// </summary>
    public void changeOpenGuizi(string Overed_Open_guizi)
    {
        if (Overed_Open_guizi == "-1")
        {
            return;
        }
        if (Overed_Open_guizi != string.Empty)
        {
            string[] Over_Open_Arr = Overed_Open_guizi.Split(',');
            for (int i = 0; i < Over_Open_Arr.Length; i++)
            {
                if (root.Find("btn_" + Over_Open_Arr[i]) != null)
                {
                    root.Find("btn_" + Over_Open_Arr[i]).gameObject.SetActive(true);
                }
               
            }
        }
    }

    /// <summary>
    /// Deactivates each comma-listed child of showOBJ by name. Each name must exist under showOBJ.
    /// An empty string does nothing.
    /// </summary>
    public void heidShowOBJ(string heidShowOBJName)
    {

        if (heidShowOBJName != string.Empty)
        {
            string[] heid_Open_Arr = heidShowOBJName.Split(',');
            for (int i = 0; i < heid_Open_Arr.Length; i++)
            {
                showOBJ.Find(heid_Open_Arr[i]).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Undoes a slot: saves 0, clears the isOver field found by name, then raises the slot's event
    /// with false. index must have a matching public isOver field.
    /// </summary>
    public void ChangeValueToFlase(int index)
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, index, 0);
        this.GetType().GetField("isOver" + index).SetValue(this, false);
        changeValueEvent(index, false);
    }

    /// <summary>
    /// Runs a public parameterless method found by exact name. "Over5" runs Over5, which saves and
    /// announces slot 5. The empty argument array only matches methods without parameters.
    /// </summary>
    public void ChangeValueToTrue(string OverMethod)
    {
        this.GetType().GetMethod(OverMethod).Invoke(this, new object[] { });
    }

    /// <summary>
    /// Rebuilds the panel from storage in a fixed order: completion flags, the openGuiziRoot
    /// children and their items, event flags, placed items in sceneOBJ1 to sceneOBJ8, takeable
    /// items in getItemRoot, and finally the button open and closed lists.
    /// </summary>
    private void initData()
    {
        
        // Slots 1 to 21. A stored value of 1 means complete; any other value means not complete.
        for (int i = 1; i < 22; i++)
        {
            int overMe1 = SQLManager.GetInstance().GetOverGuiZi(GameManager.cur_level, Cur_scene, i);
            bool over1 = false;
            if (overMe1 == 1)
            {
                over1 = true;
            }
            // Slots 7, 8 and 9 are queried but not written back to their fields.
            if (i != 7 && i != 8 && i != 9)
            {
                this.GetType().GetField("isOver" + i).SetValue(this, over1);
            }
        }

        // Each openGuiziRoot child is shown when its saved state is above 0. Its own children stay
        // visible until an item of the same name is recorded as taken. That record is keyed by
        // level only, not by scene.
        Transform openRoot = root.transform.Find("openGuiziRoot");
        for (int j = 0; j < openRoot.childCount; j++)
        {
            
            int a = SQLManager.GetInstance().GetGuiZiState(openRoot.GetChild(j).name, GameManager.cur_level, Cur_scene);
            if (a > 0)
            {
                openRoot.GetChild(j).gameObject.SetActive(true);
            }
            else
            {
                openRoot.GetChild(j).gameObject.SetActive(false);
            }

            if (openRoot.GetChild(j).childCount > 0)
            {
                for(int z=0;z< openRoot.GetChild(j).childCount;z++)
                {
                    bool getItemState = SQLManager.GetInstance().GetGetItemState(openRoot.GetChild(j).GetChild(z).name, GameManager.cur_level);
                    openRoot.GetChild(j).GetChild(z).gameObject.SetActive(!getItemState);
                }
              
            }
            
        }
        // This covers eventOver1..eventOver4 only, so eventOver5 is never restored here. Then slot
        // 1's listeners are told slot 1's restored state, once.
        for (int i = 1; i < 5; i++)
        {
            int OverMe1 = SQLManager.GetInstance().GetOverEvent(GameManager.cur_level, Cur_scene, i);
            bool OverItem = false;
            if (OverMe1 == 1)
            {
                OverItem = true;
            }
            this.GetType().GetField("eventOver" + i).SetValue(this, OverItem);
        }
        changeValueEvent(1, isOver1);

       // Each sceneOBJ1 to sceneOBJ8 must exist under root. Children saved as placed are switched
       // on; the others keep whatever active state they already have.
       for(int i = 1; i < 9; i++)
        {
            Transform sceneOBJRoot = root.transform.Find("sceneOBJ" + i);
            if (sceneOBJRoot.childCount > 0)
            {
                for (int j = 0; j < sceneOBJRoot.childCount; j++)
                {
                    if(SQLManager.GetInstance().GetPutItemState(sceneOBJRoot.GetChild(j).name, GameManager.cur_level, Cur_scene)==true)
                    {
                        sceneOBJRoot.GetChild(j).gameObject.SetActive(true);
                    }
                }

            }

        }

        // Items stay visible until saved as taken. The state is keyed by name and level, so taking
        // an item hides any same-named item in other scenes of the level on their next restore.
        Transform getItemRoot = root.transform.Find("getItemRoot");
        for (int i = 0; i < getItemRoot.childCount; i++)
        {
            getItemRoot.GetChild(i).gameObject.SetActive(!SQLManager.GetInstance().GetGetItemState(getItemRoot.GetChild(i).name, GameManager.cur_level));
        }
        // The open list is applied before the closed list, so a button named in both ends up
        // hidden.
        changeOpenGuizi(SQLManager.GetInstance().GetAllCanOpenName(GameManager.cur_level, Cur_scene));
        changeDontOpenGuizi(SQLManager.GetInstance().GetAllDontCanOpenName(GameManager.cur_level, Cur_scene));


    }

    /// <summary>
    /// Caches the eight item containers. Any that are absent stay null, and the matching UseItemN
    /// would then fail.
    /// </summary>
    private void init()
    {
       sceneOBJ1 = root.Find("sceneOBJ1");
       sceneOBJ2 = root.Find("sceneOBJ2");
       sceneOBJ3 = root.Find("sceneOBJ3");
       sceneOBJ4 = root.Find("sceneOBJ4");
       sceneOBJ5 = root.Find("sceneOBJ5");
       sceneOBJ6 = root.Find("sceneOBJ6");
       sceneOBJ7 = root.Find("sceneOBJ7");
       sceneOBJ8 = root.Find("sceneOBJ8");


    }

    /// <summary>
    /// Fills only empty names. str7, str8 and str9 always keep their inspector values.
    /// </summary>
    private void initStr()
    {
        if (str1 == string.Empty)
        {
            str1 = "s" + Cur_scene + "_guizi1";
        }
        if (str2 == string.Empty)
        {
            str2 = "s" + Cur_scene + "_guizi2";
        }
        if (str3 == string.Empty)
        {
            str3 = "s" + Cur_scene + "_guizi3";
        }
        if (str4 == string.Empty)
        {
            str4 = "s" + Cur_scene + "_guizi4";
        }
        if (str5 == string.Empty)
        {
            str5 = "s" + Cur_scene + "_guizi5";
        }
        if (str6 == string.Empty)
        {
            str6 = "s" + Cur_scene + "_guizi6";
        }
        if (str10 == string.Empty)
        {
            str10 = "s" + Cur_scene + "_guizi10";
        }
        if (str11 == string.Empty)
        {
            str11 = "s" + Cur_scene + "_guizi11";
        }
        if (str12 == string.Empty)
        {
            str12 = "s" + Cur_scene + "_guizi12";
        }
        if (str13 == string.Empty)
        {
            str13 = "s" + Cur_scene + "_guizi13";
        }
        if (str14 == string.Empty)
        {
            str14 = "s" + Cur_scene + "_guizi14";
        }
        if (str15 == string.Empty)
        {
            str15 = "s" + Cur_scene + "_guizi15";
        }
        if (str16 == string.Empty)
        {
            str16 = "s" + Cur_scene + "_guizi16";
        }
        if (str17 == string.Empty)
        {
            str17 = "s" + Cur_scene + "_guizi17";
        }
        if (str18 == string.Empty)
        {
            str18 = "s" + Cur_scene + "_guizi18";
        }
        if (str19 == string.Empty)
        {
            str19 = "s" + Cur_scene + "_guizi19";
        }
        if (str20 == string.Empty)
        {
            str20 = "s" + Cur_scene + "_guizi20";
        }
        if (str21 == string.Empty)
        {
            str21 = "s" + Cur_scene + "_guizi21";
        }
    }


    #region 开门

    /// <summary>
    /// Goes back with lastPanel(false, true), loads PJPanel under Canvas_scene/PanelRoot and plays
    /// the door sound. It then swaps btn_20 for btn_21, so the next click there reaches the btn_21
    /// branch of Click.
    /// </summary>
    public void openDoor()
    {
        gameSceneManager.instance.lastPanel(false, true);
        PanelManager.GetInstance().LoadOther("Prefabs/public/PJPanel",GameObject.Find("Canvas_scene/PanelRoot").transform);
        audioManager.GetInstance().PlaySoundEffect("music/openDoor");
        btn_20.gameObject.SetActive(false);
        btn_21.gameObject.SetActive(true);
    }
    #region 道具使用

    /// <summary>
    /// Activates the named child of the container. This method does not save anything. Saved
    /// placements come back through GetPutItemState in initData.
    /// </summary>
    public void UseItem1(string str)
    {
        sceneOBJ1.Find(str).gameObject.SetActive(true);
    }

    public void UseItem2(string str)
    {
        sceneOBJ2.Find(str).gameObject.SetActive(true);
    }

    public void UseItem3(string str)
    {
        sceneOBJ3.Find(str).gameObject.SetActive(true);
    }

    public void UseItem4(string str)
    {
        sceneOBJ4.Find(str).gameObject.SetActive(true);
    }

    public void UseItem5(string str)
    {
        sceneOBJ5.Find(str).gameObject.SetActive(true);
    }
    public void UseItem6(string str)
    {
        sceneOBJ6.Find(str).gameObject.SetActive(true);
    }
    public void UseItem7(string str)
    {
        sceneOBJ7.Find(str).gameObject.SetActive(true);
    }
    public void UseItem8(string str)
    {
        sceneOBJ8.Find(str).gameObject.SetActive(true);
    }

    #endregion
    #endregion
    /// <summary>
    /// Each event is null-checked because it has no delegate until something subscribes. Indices
    /// outside 1 to 21 raise nothing.
    /// </summary>
    private void changeValueEvent(int index,bool value)
    {
        switch (index)
        {
            case 1:
                if(valueChange1!=null)
                {
                    valueChange1(value);
                }
                break;
            case 2:
                if (valueChange2 != null)
                {
                    valueChange2(value);
                }
                break;
            case 3:
                if (valueChange3 != null)
                {
                    valueChange3(value);
                }
                break;
            case 4:
                if (valueChange4 != null)
                {
                    valueChange4(value);
                }
                break;
            case 5:
                if (valueChange5 != null)
                {
                    valueChange5(value);
                }
                break;
            case 6:
                if (valueChange6 != null)
                {
                    valueChange6(value);
                }
                break;
            case 7:
                if(valueChange7 !=null)
                {
                    valueChange7(value);
                }
                break;
            case 8:
                if (valueChange8 != null)
                {
                    valueChange8(value);
                }
                break;
            case 9:
                if (valueChange9 != null)
                {
                    valueChange9(value);
                }
                break;
            case 10:
                if (valueChange10 != null)
                {
                    valueChange10(value);
                }
                break;
            case 11:
                if (valueChange11 != null)
                {
                    valueChange11(value);
                }
                break;
            case 12:
                if (valueChange12 != null)
                {
                    valueChange12(value);
                }
                break;
            case 13:
                if (valueChange13 != null)
                {
                    valueChange13(value);
                }
                break;
            case 14:
                if (valueChange14 != null)
                {
                    valueChange14(value);
                }
                break;
            case 15:
                if (valueChange15 != null)
                {
                    valueChange15(value);
                }
                break;
            case 16:
                if (valueChange16 != null)
                {
                    valueChange16(value);
                }
                break;
            case 17:
                if (valueChange17 != null)
                {
                    valueChange17(value);
                }
                break;
            case 18:
                if (valueChange18 != null)
                {
                    valueChange18(value);
                }
                break;
            case 19:
                if (valueChange19 != null)
                {
                    valueChange19(value);
                }
                break;
            case 20:
                if (valueChange20 != null)
                {
                    valueChange20(value);
                }
                break;
            case 21:
                if (valueChange21 != null)
                {
                    valueChange21(value);
                }
                break;
        }

    }

    /// <summary>
    /// Saves first, then sets the field, then notifies. Listeners that read storage or GetOver1
    /// inside their handler therefore already see the new value.
    /// </summary>
    public void Over1()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 1, 1);
        isOver1 = true;
        changeValueEvent(1, isOver1);

    }

    /// <summary>
    /// Same save, set and notify steps for slot 2.
    /// </summary>
    public void Over2()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 2, 1);
        isOver2 = true;
        changeValueEvent(2, isOver2);

    }

    public void Over3()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 3, 1);
        isOver3 = true;
        changeValueEvent(3, isOver3);

    }

    public void Over4()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 4, 1);
        isOver4 = true;
        changeValueEvent(4, isOver4);
    }

    public void Over5()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 5, 1);
        isOver5 = true;
        changeValueEvent(5, isOver5);

    }

    public void Over6()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 6, 1);
        isOver6 = true;
        changeValueEvent(6, isOver6);

    }
    /// <summary>
    /// Same steps for slot 7. initData does not reload this slot's field from storage.
    /// </summary>
    public void Over7()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 7, 1);
        isOver7 = true;
        changeValueEvent(7, isOver7);

    }
    public void Over8()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 8, 1);
        isOver8 = true;
        changeValueEvent(8, isOver8);

    }
    public void Over9()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 9, 1);
        isOver9 = true;
        changeValueEvent(9, isOver9);

    }
    public void Over10()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 10, 1);
        isOver10 = true;
        changeValueEvent(10, isOver10);

    }
    public void Over11()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 11, 1);
        isOver11 = true;
        changeValueEvent(11, isOver11);

    }
    public void Over12()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 12, 1);
        isOver12 = true;
        changeValueEvent(12, isOver12);

    }
    public void Over13()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 13, 1);
        isOver13 = true;
        changeValueEvent(13, isOver13);

    }

    public void Over14()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 14, 1);
        isOver14 = true;
        changeValueEvent(14, isOver14);

    }

    public void Over15()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 15, 1);
        isOver15 = true;
        changeValueEvent(15, isOver15);

    }

    public void Over16()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 16, 1);
        isOver16 = true;
        changeValueEvent(16, isOver16);

    }

    public void Over17()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 17, 1);
        isOver17 = true;
        changeValueEvent(17, isOver17);

    }

    public void Over18()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 18, 1);
        isOver18 = true;
        changeValueEvent(18, isOver18);

    }

    public void Over19()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 19, 1);
        isOver19 = true;
        changeValueEvent(19, isOver19);

    }

    public void Over20()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 20, 1);
        isOver20 = true;
        changeValueEvent(20, isOver20);

    }
    public void Over21()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 21, 1);
        isOver21 = true;
        changeValueEvent(21, isOver21);

    }
    /// <summary>
    /// Returns the in-memory flag, which matches storage as of the last initData or change to this
    /// slot.
    /// </summary>
    public bool GetOver1()
    {
        return isOver1;

    }

    public bool GetOver2()
    {
        return isOver2;

    }

    public bool GetOver3()
    {
        return isOver3;

    }

    public bool GetOver4()
    {
        return isOver4;
    }

    public bool GetOver5()
    {
        return isOver5;

    }

    public bool GetOver6()
    {
        return isOver6;

    }
    /// <summary>
    /// For slots 7 to 9, the flag reflects only changes made since this component was created,
    /// because initData skips these slots.
    /// </summary>
    public bool GetOver7()
    {
        return isOver7;

    }
    public bool GetOver8()
    {
        return isOver8;

    }
    public bool GetOver9()
    {
        return isOver9;

    }
    public bool GetOver10()
    {
        return isOver10;

    }
    public bool GetOver11()
    {
        return isOver11;

    }
    public bool GetOver12()
    {
        return isOver12;

    }
    public bool GetOver13()
    {
        return isOver13;

    }

    public bool GetOver14()
    {
        return isOver14;

    }

    public bool GetOver15()
    {
        return isOver15;

    }

    public bool GetOver16()
    {
        return isOver16;

    }

    public bool GetOver17()
    {
        return isOver17;

    }

    public bool GetOver18()
    {
        return isOver18;

    }

    public bool GetOver19()
    {
        return isOver19;

    }

    public bool GetOver20()
    {
        return isOver20;

    }
    public bool GetOver21()
    {
        return isOver21;

    }

    /// <summary>
    /// Returns the in-memory event flag. initData refreshes it from storage for events 1 to 4.
    /// </summary>
    public bool GetOverEvent1()
    {
        return eventOver1;
    }

    public bool GetOverEvent2()
    {
        return eventOver2;
    }

    public bool GetOverEvent3()
    {
        return eventOver3;
    }

    public bool GetOverEvent4()
    {
        return eventOver4;
    }

    public bool GetOverEvent5()
    {
        return eventOver5;
    }

    /// <summary>
    /// Sets the flag in memory only. The next initData reloads events 1 to 4 from storage and may
    /// set this back to false.
    /// </summary>
    public void OverEvent2()
    {
        eventOver2 = true;
    }
    public void OverEvent1()
    {
        eventOver1 = true;
    }

    public void OverEvent3()
    {
        eventOver3 = true;
    }

    public void OverEvent4()
    {
        eventOver4 = true;
    }

    /// <summary>
    /// eventOver5 is never reloaded by initData, so after this call it keeps true for the life of
    /// this component.
    /// </summary>
    public void OverEvent5()
    {
        eventOver5 = true;
    }

    /// <summary>
    /// Records the clicked Transform, then matches it against btn_1 to btn_21 in order and acts on
    /// the first match. btn_7 and btn_8 pass an extra true to showPanel.
    /// </summary>
    public void Click(Transform tr)
    {
        NewClickBtn = tr;
        if (tr == btn_1)
        {
            gameSceneManager.instance.showPanel(str1, true);
        }
        else if (tr == btn_2)
        {
            gameSceneManager.instance.showPanel(str2, true);
        }
        else if (tr == btn_3)
        {
            gameSceneManager.instance.showPanel(str3, true);
        }
        else if (tr == btn_4)
        {
            gameSceneManager.instance.showPanel(str4, true);
        }
        else if (tr == btn_5)
        {
            gameSceneManager.instance.showPanel(str5, true);
        }
        else if (tr == btn_6)
        {
            gameSceneManager.instance.showPanel(str6, true);
        }
        else if (tr == btn_7)
        {
            gameSceneManager.instance.showPanel(str7, true,true);
        }
        else if (tr == btn_8)
        {
            gameSceneManager.instance.showPanel(str8, true,true);
        }
        else if (tr == btn_9)
        {
            // An empty str9 turns btn_9 into a back button through lastPanel.
            if (str9 == string.Empty)
            {
                gameSceneManager.instance.lastPanel();
            } else
            {
                gameSceneManager.instance.showPanel(str9, true);
            }
        }
        else if (tr == btn_10)
        {
            gameSceneManager.instance.showPanel(str10, true);
        }
        else if (tr == btn_11)
        {
            gameSceneManager.instance.showPanel(str11, true);

        }
        else if (tr == btn_12)
        {
            gameSceneManager.instance.showPanel(str12, true);

        }
        else if (tr == btn_13)
        {
            gameSceneManager.instance.showPanel(str13, true);

        }
        else if (tr == btn_14)
        {
            gameSceneManager.instance.showPanel(str14, true);

        }
        else if (tr == btn_15)
        {
            gameSceneManager.instance.showPanel(str15, true);

        }
        else if (tr == btn_16)
        {
            gameSceneManager.instance.showPanel(str16, true);

        }
        else if (tr == btn_17)
        {
            gameSceneManager.instance.showPanel(str17, true);

        }
        else if (tr == btn_18)
        {
            gameSceneManager.instance.showPanel(str18, true);

        }
        else if (tr == btn_19)
        {
            gameSceneManager.instance.showPanel(str19, true);

        }
        else if (tr == btn_20)
        {
            gameSceneManager.instance.showPanel(str20, true);

        }
        else if (tr == btn_21)
        {
            // Marks the level passed, then returns home only when the current level equals
            // Max_level. At any other level this branch does not navigate.
            GameManager.GetInstance().SetIsPassOver();
            if (GameManager.GetInstance().GetCurLevel() == GameManager.Max_level)
            {
                GameManager.GetInstance().goHome();
            }
            print(1);
        }

    }
}
