/*
 * Lets the player place selected inventory items into slots under itemRoot by tapping the click
 * child. The selected item must be named in useItems, and the placement is saved to the database
 * for this level and scene. Placement can show a fly-in clone (finished by the timer callback
 * op11) or activate the slot directly. Either route ends by calling onOpen and setting isOver once
 * every slot is filled; the fly-in route also counts as filled when seven fixed slide names are
 * all stored as placed. cantOPEvent and clickEvent let other scripts react to blocked taps and to
 * taps with no matching item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class putItem_op_zaldemex : baseGuizi {

    /// <summary>
    /// 事件处理的委托
    /// </summary>
    public delegate void EventHandler();

    Transform click_btn;
    Transform itemRoot;
    [Tooltip("使用道具的名字")]
    public string useItems;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;
    static Dictionary<string, int> hs;
    static Dictionary<string, int> ht;
    /// <summary>
    /// Filled in Start from useItems split on commas without trimming, so "a, b" yields "a" and "
    /// b"; the space must match the item name exactly.
    /// </summary>
    ArrayList useList = new ArrayList();
    public event EventHandler cantOPEvent;
    // Use this for initialization
    void Start() {
        GetOBJ();
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
        string[] strss = useItems.Split(',');
        for (int i = 0; i < strss.Length; i++) {
            useList.Add(strss[i]);
        }
        if (CallObj == null) {
            Debug.LogWarning("请添加场景");
        }
    }
    void Click(Transform tr) {
        // Once finished, further taps are ignored.
        if (isOver) {
            return;
        }
        if (tr == click_btn) {
            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (selectOBJ != null && useList.Contains(selectOBJ.name)) {
                // A matching item was selected but the operation is blocked. Subscribers to
                // cantOPEvent are told, and nothing is placed or consumed.
                if (!GetCanOp()) {
                    if (cantOPEvent != null) {
                        cantOPEvent();
                    }
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                if (putFlyAnim) {
                    Transform tr_it = selectOBJ.transform.Find("daoju");
                    // The clone is made under the UI root and then reparented with its world
                    // position kept, so it starts exactly over the inventory icon.
                    Transform ItemClone = Instantiate(tr_it, tr_it.position, tr_it.rotation, uiManager.instance.transform);
                    ItemClone.SetParent(transform, true);
                    // The slot is revealed by op11 after 0.5 s, which matches the length of the
                    // fly tween below.
                    timerManager.GetInstance().addTimer(0.5f, op11, itemRoot.Find(selectOBJ.name));
                    ItemClone.DOLocalMove(click_btn.localPosition, 0.5f).OnKill(() => {
                        DestroyObject(ItemClone.gameObject);
                    });
                } else {
                    // The slot child must have the same name as the selected item; if no child
                    // matches, Find returns null and this throws.
                    itemRoot.Find(selectOBJ.name).gameObject.SetActive(true);
                    if (animPut && itemRoot.Find(selectOBJ.name).GetComponent<Image>() != null) {
                        // Snaps to invisible and zero size at once, then fades and scales up over
                        // 0.3 s with a slight overshoot.
                        itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(selectOBJ.name).DOScale(0, 0);
                        itemRoot.Find(selectOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }
                }
                if (callUseItemMethod != string.Empty) {
                    CallObj.gameObject.SendMessage(callUseItemMethod, selectOBJ.name);
                }
                // Saves the placement before any completion check, so isPutOver in op11 sees it.
                SQLManager.GetInstance().ChangePutItemState(selectOBJ.name, LevelInGame, sceneInGame, true);
                // The fly-in route skips this check; op11 decides completion when its timer fires.
                if (!putFlyAnim && checkIsOk()) {
                    if (animPut) {
                        timerManager.GetInstance().addTimer(0.5f, over);
                    } else {
                        onOpen();
                        isOver = true;
                    }

                }
                // The item named g1_chuizi is never consumed, just as when 不销毁道具 is set.
                if (!不销毁道具 && selectOBJ.name != "g1_chuizi") {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);
                }
            } else {
                // Tapping with nothing selected, or with an item not in useList, raises clickEvent
                // and shows the optional hint object.
                if (clickEvent != null) {
                    clickEvent();
                }
                if (noNothingToPutOBJ != null) {
                    noNothingToPutOBJ.gameObject.SetActive(true);
                }
            }
        }
        if (CallObj == null && CallObjName != string.Empty) {
            Debug.LogWarning("请添加场景");
        }
    }

    /// <summary>
    /// Timer callback for the fly-in route; tr1 is the slot transform passed by addTimer.
    /// </summary>
    void op11(int id,System.Object tr1) {
        Transform tr = (Transform)tr1;
        tr.gameObject.SetActive(true);
        // DOTween kills a tween when it completes, so this callback runs after the 0.3 s fade
        // ends. It then hides the slot again and, for the seven known slide names, sets the
        // matching saved flag and event.
        if (animPut && tr.GetComponent<Image>() != null) {
            tr.GetComponent<Image>().DOFade(1, 0.3f).OnKill(() => {
                tr.gameObject.SetActive(false);
                switch (tr.name) {
                    case "g1_bolipian_xueye_hailun":
                        PlayerPrefs.SetInt("g1_blq_1", 1);
                        GameManager.GetInstance().setEventIsOk("p4_5_血液");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bolipian_xueye_luodeni":
                        PlayerPrefs.SetInt("g1_blq_2", 1);
                        GameManager.GetInstance().setEventIsOk("p1_7_血迹");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bolipian_xueye_xinuo":
                        PlayerPrefs.SetInt("g1_blq_3", 1);
                        GameManager.GetInstance().setEventIsOk("p6_4_血液");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bolipian_zhiwen_faerman":
                        PlayerPrefs.SetInt("g1_blq_4", 1);
                        GameManager.GetInstance().setEventIsOk("p4_6_指纹");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bolipian_zhiwen_haidao":
                        PlayerPrefs.SetInt("g1_blq_5", 1);
                        GameManager.GetInstance().setEventIsOk("p1_5_指纹");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bolipian_zhiwen_wanda":
                        PlayerPrefs.SetInt("g1_blq_6", 1);
                        GameManager.GetInstance().setEventIsOk("p5_5_指纹");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                    case "g1_bopian_shiwu":
                        PlayerPrefs.SetInt("g1_blq_7", 1);
                        GameManager.GetInstance().setEventIsOk("p3_6_液体版");
                        GameManager.GetInstance().showUpdataSJ();
                        break;
                }
            });
        }
        // Runs right away rather than after the fade, using the database states saved in Click.
        if (isPutOver()) {
            if (animPut) {
                timerManager.GetInstance().addTimer(0.3f, over);
            } else {
                onOpen();
                isOver = true;
            }
        }
    }

    /// <summary>
    /// True only when all seven fixed slide names are recorded as placed for this level and scene,
    /// whatever children itemRoot has.
    /// </summary>
    bool isPutOver() {
        return SQLManager.GetInstance().GetPutItemState("g1_bolipian_xueye_hailun", LevelInGame, sceneInGame) && SQLManager.GetInstance().GetPutItemState("g1_bolipian_xueye_luodeni", LevelInGame, sceneInGame) && SQLManager.GetInstance().GetPutItemState("g1_bolipian_xueye_xinuo", LevelInGame, sceneInGame) && SQLManager.GetInstance().GetPutItemState("g1_bolipian_zhiwen_faerman", LevelInGame, sceneInGame) &&
            SQLManager.GetInstance().GetPutItemState("g1_bolipian_zhiwen_haidao", LevelInGame, sceneInGame) && SQLManager.GetInstance().GetPutItemState("g1_bolipian_zhiwen_wanda", LevelInGame, sceneInGame) && SQLManager.GetInstance().GetPutItemState("g1_bopian_shiwu", LevelInGame, sceneInGame);
        }
    /// <summary>
    /// Timer callback that ignores its arguments and finishes the slot.
    /// </summary>
    void over(int ID,object obj) {
        onOpen();
        isOver = true;
    }
    /// <summary>
    /// True when every itemRoot child is active, so an empty itemRoot counts as complete.
    /// </summary>
    bool checkIsOk() {
        for (int i = 0; i < itemRoot.childCount; i++) {
            if (!itemRoot.GetChild(i).gameObject.activeSelf) {
                return false;
            }
        }
        return true;
    }
    public event EventHandler clickEvent;
}
