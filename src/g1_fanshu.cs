/*
 * A lock that opens with a named item. When that item is selected, a click flies a copy of it to
 * the button, records the placement and consumes the item, and a later click opens the lock. The
 * flag hasZhi comes from the stored placement state at Start or from op11 after the flight. With
 * an empty item name, any click opens the lock.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class g1_fanshu : baseGuizi
{
    private Transform clickBtn;
    private Transform itemRoot;
    public bool heidByClickBtn;
    public bool isBtnClick;
    public string useItemName;
    public string put_Over_change_string;
    private bool hasZhi;
    // Start is called before the first frame update
    void Start()
    {
        clickBtn = transform.Find("click");
        itemRoot = transform.Find("itemRoot");
        if (isBtnClick)
        {
            NewEventInterface.AddOnEvent(clickBtn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(clickBtn, Click, "onClick");
        }

        // A placement saved earlier shows the item under itemRoot at once and lets the next click
        // open the lock.
        if (useItemName!=string.Empty && SQLManager.GetInstance().GetPutItemState(useItemName,LevelInGame,sceneInGame))
        {
            hasZhi = true;
            itemRoot.Find(useItemName).gameObject.SetActive(true);
        }
    }

    public  void Click(Transform tr)
    {
        if (tr==clickBtn)
        {
            useZhi();
        }
    }

    void openGuizi()
    {
        if (GetCanOp())
        {
            onOpen();
        }
    }

    void useZhi()
    {
        if (hasZhi)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            openGuizi();
        }
        else
        {
            GameObject cur_selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (cur_selectOBJ != null && useItemName == cur_selectOBJ.name)
            {
                Transform itemTrans = cur_selectOBJ.transform.Find("daoju");
                // The copy is made at the item's world position and reparented to this object
                // keeping that position. Moving it to clickBtn's local position, a sibling in the
                // same space, therefore lands it on the button.
                Transform ItemClone = GameObject.Instantiate(itemTrans,itemTrans.position,itemTrans.rotation,uiManager.instance.transform);
                ItemClone.SetParent(transform,true);
                // The half-second timer matches the tween length, so op11 shows the placed item
                // and sets hasZhi as the copy arrives.
                timerManager.GetInstance().addTimer(0.5f, op11, itemRoot.Find(cur_selectOBJ.name));
                ItemClone.DOLocalMove(clickBtn.localPosition, 0.5f).OnKill(() =>
                {
                    GameObject.DestroyObject(ItemClone.gameObject);
                });
                SQLManager.GetInstance().ChangePutItemState(cur_selectOBJ.name,LevelInGame,sceneInGame,true);
                gameSceneManager.instance.useItem(cur_selectOBJ.name, true);

                if (put_Over_change_string != string.Empty)
                {
                    var change_OverList = put_Over_change_string.Split(',');
                    for (int i = 0; i < change_OverList.Length; i++)
                    {
                        // Expects at least three comma-separated integers and passes the first
                        // three to SaveOverGuiZi on every pass of the loop.
                        SQLManager.GetInstance().SaveOverGuiZi(int.Parse(change_OverList[0]),int.Parse(change_OverList[1]),int.Parse(change_OverList[2]),1);
                    }
                }
            }
            else
            {
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                // Only a lock that needs no item opens without one.
                if (useItemName == string.Empty)
                {
                    openGuizi();
                }
            }
        }
    }

    void op11(int id, object tr1)
    {
        Transform btr1 = tr1 as Transform;
        btr1.gameObject.SetActive(true);
        hasZhi = true;
    }
    
    
}
