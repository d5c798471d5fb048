/*
 * Single-use target: clicking the child named click with a selected item whose name contains
 * useItems, while GetCanOp allows it, plays a sound, may send callUseItemMethod to CallObj,
 * records the placement in GameInfoDataManager for CallObj's current scene, consumes the item
 * unless 不销毁道具 is set, then runs onOpen and sets isOver.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
public class putItem_op_new : baseGuizi
{

    Transform click_btn;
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
    public int itemCount;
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

    void Start()
    {
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
    }
    void Click(Transform tr)
    {
        if (isOver)
            return;
        if (tr == click_btn)
        {
            GameObject itemObj = gameSceneManager.instance.GetSelectOBJ();
            // Substring test: useItems "key" accepts "key_gold" or "bluekey", and an empty
            // useItems matches every name.
            if (itemObj != null && itemObj.name.Contains(useItems))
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

                if (callUseItemMethod != string.Empty)
                    CallObj.gameObject.SendMessage(callUseItemMethod, itemObj.name);

                // CallObj must carry a scenePanel_common; its Cur_scene picks the scene the state
                // is stored for.
                GameInfoDataManager.GetInstance().ChangePutItemState(itemObj.name, CallObj.GetComponent<scenePanel_common>().Cur_scene, true, 10000);
                // Used only now: using it renames the selected bar slot, so the name above is read first.
                if (不销毁道具 == false)
                {
                    gameSceneManager.instance.useItem(itemObj.name, true);
                }
                // The first accepted item ends it; later clicks stop at the isOver check.
                onOpen();
                isOver = true;
            }
        }
    }
}
