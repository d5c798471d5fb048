/*
 * Manages up to five numbered buttons whose slots accept items and give them back. Button btn/N
 * maps to slot itemRoot/N; clicking a filled slot returns its item through
 * gameSceneManager.getItem, while clicking an empty one with a listed item selected shows that
 * item's child inside the slot and may consume it. checkIsOk turns the slots into a
 * comma-separated layout string, saves it under saveCanGetPutOpIndex, level and scene, and reports
 * completion only when the layout equals useItems exactly. Start rebuilds the slots from that
 * saved string; completion runs onOpen and sets isOver.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class putItem_op_canGet : baseGuizi
{
    /// <summary>
    /// 操作类型
    /// 道具可以取出
    /// </summary>
    Transform click_btn1;
    Transform click_btn2;
    Transform click_btn3;
    Transform click_btn4;
    Transform click_btn5;
    Transform itemRoot;
    /// <summary>
    /// 使用道具的名字
    /// </summary>
    [Tooltip("使用道具的名字")]
    public string useItems;
    /// <summary>
    /// 使用的道具所包含的字符串
    /// </summary>
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    /// <summary>
    /// Number of useItems entries; it decides how many buttons Start hooks up.
    /// </summary>
    int itemCount;
    /// <summary>
    /// 使用道具后不销毁道具
    /// </summary>
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    /// <summary>
    /// 使用道具后不销毁道具
    /// </summary>
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public delegate void EventHandler();

    public event EventHandler cantOPEvent;
    public event EventHandler clickEvent;

    public bool animPut;
    /// <summary>
    /// Key that the layout string is saved and read under.
    /// </summary>
    public string saveCanGetPutOpIndex;


    void Start()
    {
        GetOBJ();

        setLevelInGame();
        itemRoot = transform.Find("itemRoot");

        string temp = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame);
        print(temp);
        string[] item1 = temp.Split(',');
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            // The saved string holds one entry per slot in child order, each an item name or
            // "null", and is used only when its count matches the child count. Example: "null,gem"
            // with two slots shows slot two and its gem child.
            if (item1.Length == itemRoot.childCount && item1[i] != "null")
            {
                itemRoot.GetChild(i).gameObject.SetActive(true);
                itemRoot.GetChild(i).Find(item1[i]).gameObject.SetActive(true);
            }
        }

        string[] str = useItems.Split(',');
        itemCount = str.Length;
        // Buttons btn/1 to btn/N are hooked for N entries; with more than five entries no button
        // is hooked.
        switch (itemCount)
        {
            case 1:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                break;
            case 2:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                break;
            case 3:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                break;
            case 4:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click, "onClick");
                break;
            case 5:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click, "onClick");
                click_btn5 = transform.Find("btn/5");
                NewEventInterface.AddOnEvent(click_btn5, Click, "onClick");
                break;
        }
    }

    void Click(Transform tr)
    {
        if (isOver)
            return;
        // Zero means the clicked transform is none of the buttons, so nothing happens.
        int itemRootIndex = 0;
        if (tr == click_btn1)
            itemRootIndex = 1;
        else if (tr == click_btn2)
            itemRootIndex = 2;
        else if (tr == click_btn3)
            itemRootIndex = 3;
        else if (tr == click_btn4)
            itemRootIndex = 4;
        else if (tr == click_btn5)
            itemRootIndex = 5;

        if (itemRootIndex != 0)
        {
            useItem(itemRootIndex);
        }

    }

    /// <summary>
    /// Returns the first active child of a slot, which is the item placed there, or null if none is
    /// shown.
    /// </summary>
    Transform GetItemName(Transform tr)
    {
        for (int i = 0; i < tr.childCount; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf)
            {
                return tr.GetChild(i);
            }
        }
        return null;
    }

    /// <summary>
    /// Set for 0.3 s after each click that reaches useItem, so rapid repeats are dropped.
    /// </summary>
    bool isCanNotOP;

    void useItem(int itemRootIndex)
    {
        if (isCanNotOP)
            return;
        isCanNotOP = true;
        timerManager.GetInstance().addTimer(0.3f, delegate (int timerID, object userData)
        {
            isCanNotOP = false;
        });

        // Slots are found by name, "1" to "5", so they must be named after their button's number.
        Transform itemRootItem = itemRoot.Find(itemRootIndex + string.Empty);
        // An active slot holds an item: clicking takes it back, and checkIsOk here only saves the
        // new layout.
        if (itemRootItem.gameObject.activeSelf)
        {
            //拿走道具
            Transform getItemTr = GetItemName(itemRootItem);
            if (getItemTr == null)
            {
                print("拾取道具为空！！！");
                return;
            }
            // Hands the shown item's transform and name to gameSceneManager.getItem before hiding
            // it and the slot.
            gameSceneManager.instance.getItem(getItemTr, getItemTr.name, true, 1);
            getItemTr.gameObject.SetActive(false);
            itemRootItem.gameObject.SetActive(false);
            checkIsOk();
            return;
        }

        GameObject itemObj = gameSceneManager.instance.GetSelectOBJ();
        // Only a name listed in useItems is accepted.
        if (itemObj != null && Array.IndexOf(useItems.Split(','), itemObj.name) >= 0)
        {
            if (!GetCanOp())
            {
                if (cantOPEvent != null)
                {
                    cantOPEvent();
                }
                return;
            }
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

            // The slot needs a child named after every item that can go in it; the item goes into
            // whichever empty slot was clicked.
            Transform show = itemRoot.Find(itemRootIndex + "/" + itemObj.name);
            itemRootItem.gameObject.SetActive(true);
            show.gameObject.SetActive(true);
            if (animPut)
            {
                if (show.GetComponent<Image>() != null)
                {
                    show.GetComponent<Image>().DOFade(0, 0);
                    show.DOScale(0, 0);
                    show.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
                    show.GetComponent<Image>().DOFade(1, 0.3f);
                }
            }

            if (callUseItemMethod != string.Empty)
                CallObj.gameObject.SendMessage(callUseItemMethod, itemObj.name);

            // checkIsOk saves the layout on every placement. Example: with useItems "a,b", b in
            // slot 1 and a in slot 2 gives "b,a", which does not complete.
            if (checkIsOk())
            {
                if (animPut)
                {
                    timerManager.GetInstance().addTimer(0.3f, over);
                }
                else
                {
                    onOpen();
                    isOver = true;
                }
            }

            if (不销毁道具 == false)
            {
                gameSceneManager.instance.useItem(itemObj.name, true);
            }

        }
        else
        {
            if (clickEvent != null)
            {
                clickEvent();
            }
        }
    }

    /// <summary>
    /// Timer callback used when animPut delays the ending by 0.3 s for the pop-in.
    /// </summary>
    void over(int ID, object obj)
    {
        onOpen();
        isOver = true;
    }

    /// <summary>
    /// 检测是否完成，就是只道具都已使用
    /// </summary>
    bool checkIsOk()
    {
        // Builds one entry per slot in child order: the first active child's name for a shown
        // slot, "null" for a hidden one. Example: three slots with only slot 2 holding gem gives
        // "null,gem,null".
        string itemStr = string.Empty;
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
            {
                if (itemStr == string.Empty)
                {
                    itemStr = "null";
                }
                else
                {
                    itemStr += ",null";
                }
            }
            else
            {
                if (itemStr == string.Empty)
                {
                    itemStr = GetItemName(itemRoot.GetChild(i)).name;
                }
                else
                {
                    itemStr = itemStr + "," + GetItemName(itemRoot.GetChild(i)).name;
                }
            }
        }
        print(itemStr + "------");
        setLevelInGame();
        SQLManager.GetInstance().ChangePutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, itemStr);

        // Exact string comparison, so order, spacing and count must all match useItems.
        if (itemStr != useItems)
        {
            return false;
        }
        return true;
    }
}
