/*
 * A five-switch light puzzle: each button press turns some numbered children of root on and others
 * off, and the puzzle opens once every child of root is active. Click applies a press and then
 * lets check test the result. The restart button turns every child off again.
 */
using UnityEngine;

public class g1_ : baseGuizi
{
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform btn4;
    private Transform btn5;
    private Transform root;
    private Transform reStartBtn;
    // Start is called before the first frame update
    void Start()
    {
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        btn4 = transform.Find("btn4");
        btn5 = transform.Find("btn5");
        root = transform.Find("root");
        reStartBtn = transform.Find("reStartBtn");
        NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        NewEventInterface.AddOnEvent(reStartBtn, reStartBtnClick, "onClick");
    }

    void reStartBtnClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i = 0; i < root.childCount; i++)
        {
            root.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Each branch opens before it closes, so a number in both lists would end up off, but no
        // branch names a number twice. Example from all off: btn5 gives {2,5}, btn4 gives {4,5},
        // btn2 gives {2,3,4,5}, and btn1 gives all five, which check accepts.
        if (tr==btn1)
        {
            openRoot(1);
        }else if (tr==btn2)
        {
            openRoot(2);
            openRoot(3);
            closeRoot(1);
        }else if (tr==btn3)
        {
            openRoot(5);
            openRoot(3);
            closeRoot(4);
        }else if (tr==btn4)
        {
            openRoot(4);
            closeRoot(2);
        }else if (tr==btn5)
        {
            openRoot(2);
            openRoot(5);
            closeRoot(3);
        }
        check();
        
    }
    
    
    
    /// <summary>
    /// Children are found by name, not position, so the presses need children of root named "1" to
    /// "5".
    /// </summary>
    void oproot(int numb)
    {
        if (root.Find(numb+"").gameObject.activeSelf)
        {
            closeRoot(numb);
        }
        else
        {
            openRoot(numb);
        }
    }

    void openRoot(int numb)
    {
        root.Find(numb + "").gameObject.SetActive(true);
    }
    void closeRoot(int numb)
    {
        root.Find(numb + "").gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops at the first inactive child, so onOpen runs only when all are on and GetCanOp allows
    /// it.
    /// </summary>
    void check()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            if (!root.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }

        if (GetCanOp())
        {
            onOpen();
        }
    }
}
