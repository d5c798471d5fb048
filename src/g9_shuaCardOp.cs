/*
 * A card reader. useItems lists the item names it accepts, and ansStr gives the order they must be
 * swiped in. Each accepted swipe flies a copy of the item to the reader, then shows the anim child
 * for one second, during which notUse blocks further swipes. The answer count index is updated at
 * the swipe and checked when the animation ends.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class g9_shuaCardOp : baseGuizi
{
    private Transform animRoot;
    private Transform clickBtn;
    public string useItems;
    public string[] ansStr;
    private int index = 0;
    private bool notUse;
    private ArrayList useList = new ArrayList();
    // Start is called before the first frame update
    void Start()
    {
        animRoot = transform.Find("anim");
        clickBtn = transform.Find("click");
        NewEventInterface.AddOnEvent(clickBtn, Click, "onClick");
        // Split once at Start. An item is accepted only if its name equals one entry exactly.
        string[] curUseItems = useItems.Split(',');
        for (int i = 0; i < curUseItems.Length; i++)
        {
            useList.Add(curUseItems[i]);
        }
    }

    void Click(Transform tr)
    {
        UseCard();
    }

    private void UseCard()
    {
        
        // A card is not taken while the last one's animation plays.
        if (notUse)
            return;
        GameObject cur_selectOBJ = gameSceneManager.instance.GetSelectOBJ();
        if (cur_selectOBJ != null && useList.Contains(cur_selectOBJ.name))
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            notUse = true;
            Transform itemTrans = cur_selectOBJ.transform.Find("daoju");
            Transform ItemClone = GameObject.Instantiate(itemTrans,itemTrans.position,itemTrans.rotation,itemTrans.parent);
            ItemClone.SetParent(uiManager.instance.transform,true);
            ItemClone.DOLocalMove(clickBtn.localPosition, 0.5f).OnKill(() =>
            {
                GameObject.DestroyObject(ItemClone.gameObject);
                showAnim();
            });

            // A wrong card resets progress to 0, and so does any card once every answer is in.
            if (index < ansStr.Length && cur_selectOBJ.name == ansStr[index])
            {
                index++;
            }
            else
            {
                index = 0;
            }
        }
    }

    private void showAnim()
    {
        
        animRoot.gameObject.SetActive(true);
        timerManager.GetInstance().addTimer(1f, (timerID, userData) =>
        {
            notUse = false;
            // The count tested is 4, independent of ansStr's length. It is read 1.5 seconds after
            // the swipe (0.5 of flight plus 1 of wait), and no GetCanOp check is made.
            if (index == 4)
            {
                onOpen();
            }
            
            try
            {
                animRoot.gameObject.SetActive(false);
            }
            catch (Exception e)
            {
                
            }
        });
    }
}
