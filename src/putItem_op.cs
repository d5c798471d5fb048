/*
 * Lets the player drop selected items onto a target. Clicking the child named click with an item
 * listed in useItems shows the same-named child of itemRoot, saves the placement in SQLManager
 * under the name plus putItem_itemKey, level and scene, may send callUseItemMethod to CallObj and
 * consumes the item unless 不销毁道具 is set. Start re-shows saved placements. Once every itemRoot
 * child is active, onOpen runs and isOver blocks further clicks; with putFlyAnim or animPut that
 * ending comes from a timer (op11 or over).
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using UnityEngine.UI;  

public class putItem_op : baseGuizi
{
    /// <summary>
    /// 操作类型
    /// 参考putItem_op_new
    /// </summary>
    Transform click_btn;
    /// <summary>
    /// Its children are the slots, each named exactly like an item; checkIsOk counts every child,
    /// so each must eventually be shown.
    /// </summary>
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
    /// <summary>
    /// cantOPEvent fires when a listed item is used while GetCanOp is false; clickEvent fires on a
    /// click with no item selected or an unlisted one.
    /// </summary>
    public event EventHandler cantOPEvent;
    public event EventHandler clickEvent;

    /// <summary>
    /// With putFlyAnim a copy of the item's daoju child flies to the button and op11 shows the slot
    /// 0.5 s later.
    /// </summary>
    public bool putFlyAnim;
    public bool animPut;

    public GameObject noNothingToPutOBJ;

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    [Tooltip("如果是多次使用的道具，请设置这个值")]
    public string putItem_itemKey;

    ArrayList useList = new ArrayList();
    void Start()
    {
        GetOBJ();
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
        // Example: "key,gem" gives entries key and gem, each needing a matching child under
        // itemRoot.
        string[] str = useItems.Split(',');
        for (int i = 0; i < str.Length; i++)
        {

            useList.Add(str[i]);

            // Empty entries, such as one from a trailing comma, are skipped. A saved placement
            // (saved under the name plus putItem_itemKey) re-shows its child on load.
            if (str[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(str[i] + putItem_itemKey, LevelInGame, sceneInGame))
            {
                itemRoot.Find(str[i]).gameObject.SetActive(true);
            }
        }
        if (CallObj == null)
        {
            Debug.LogWarning("请添加场景");
            return;
        }

    }
    void Click(Transform tr)
    {
        if (isOver)
            return;
        if (tr == click_btn)
        {
            GameObject itemObj = gameSceneManager.instance.GetSelectOBJ();
            if (itemObj != null && useList.Contains(itemObj.name))
            {
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }

                // Already placed under this key: the click is ignored and the item kept.
                if (SQLManager.GetInstance().GetPutItemState(itemObj.name + putItem_itemKey, LevelInGame, sceneInGame))
                {
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                if (putFlyAnim)
                {
                    Transform objtr = itemObj.transform.Find("daoju");
                    Transform ItemClone = Instantiate(objtr, objtr.position, objtr.rotation, objtr.parent);
                    // Reparented with its world position kept, so the copy starts where the item
                    // sits and can move over the whole UI.
                    ItemClone.SetParent(uiManager.instance.transform, true);

                    timerManager.GetInstance().addTimer(0.5f, op11, itemRoot.Find(itemObj.name));
                    // The target is click_btn's local position, read in the uiManager parent's
                    // space; OnKill, which also runs after the auto-killed tween completes,
                    // destroys the copy.
                    ItemClone.DOLocalMove(click_btn.localPosition, 0.5f).OnKill(delegate ()
                    {
                        DestroyObject(ItemClone.gameObject);
                    });
                }
                else
                {
                    itemRoot.Find(itemObj.name).gameObject.SetActive(true);
                    if (animPut)
                    {
                        if (itemRoot.Find(itemObj.name).GetComponent<Image>() != null)
                        {
                            // Zero-length tweens set the start state, scale 0 and transparent,
                            // then 0.3 s tweens grow it with an OutBack overshoot and fade it in.
                            itemRoot.Find(itemObj.name).GetComponent<Image>().DOFade(0, 0);
                            itemRoot.Find(itemObj.name).DOScale(0, 0);
                            itemRoot.Find(itemObj.name).DOScale(1f, 0.3f).SetEase(Ease.OutBack);
                            itemRoot.Find(itemObj.name).GetComponent<Image>().DOFade(1, 0.3f);

                        }
                    }

                }


                if (callUseItemMethod != string.Empty)
                    CallObj.gameObject.SendMessage(callUseItemMethod, itemObj.name);
                SQLManager.GetInstance().ChangePutItemState(itemObj.name + putItem_itemKey, LevelInGame, sceneInGame, true);

                // With putFlyAnim the slot is still hidden here, so the completion check is done
                // in op11 instead.
                if (!putFlyAnim)
                {
                    if (checkIsOk())
                    {
                        if (animPut)
                        {
                            // The 0.5 s wait lets the 0.3 s pop-in finish before onOpen.
                            timerManager.GetInstance().addTimer(0.5f, over);
                        }
                        else
                        {
                            onOpen();
                            isOver = true;
                        }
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

                if (noNothingToPutOBJ != null)
                {
                    noNothingToPutOBJ.gameObject.SetActive(true);
                }
            }
        }
        if (CallObj == null && CallObjName != string.Empty)
        {
            Debug.LogWarning("请添加场景");
            return;
        }

    }

    /// <summary>
    /// Timer callback for the fly path; tr1 is the slot passed as userData in Click. It repeats the
    /// direct branch's show, pop-in and completion check, with a 0.3 s wait before over.
    /// </summary>
    void op11(int id, object tr1)
    {
        Transform trr = tr1 as Transform;
        trr.gameObject.SetActive(true);
        if (animPut)
        {
            if (trr.GetComponent<Image>() != null)
            {
                trr.GetComponent<Image>().DOFade(0, 0);
                trr.DOScale(0, 0);
                trr.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
                trr.GetComponent<Image>().DOFade(1, 0.3f);
            }
        }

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

    }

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
        // Example: three slots with two shown returns false, and the third placement makes it
        // true; an itemRoot without children counts as complete.
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
            {
                return false;
            }
        }
        return true;
    }

}
