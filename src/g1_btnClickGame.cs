/*
 * A three-counter puzzle in which each counter's value is shown as that many active children under
 * root1, root2 or root3. Each button adds to some counters and subtracts from others, with every
 * step clamped to 0..6. The puzzle opens when the counters read 4, 2, 4. The counters start at 2,
 * 5, 4, and Start, the restart button and every re-enable reset them to those values.
 */
using UnityEngine;

public class g1_btnClickGame : baseGuizi
{
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform root1;
    private Transform root2;
    private Transform root3;
    private Transform reStartBtn;
    /// <summary>
    /// Counter for root1. Together with start2 and start3, it changes only through addNumb,
    /// deleNumb and the resets, which keep it within 0 to 6.
    /// </summary>
    private int start1;
    private int start2;
    private int start3;
    /// <summary>
    /// Unity calls OnEnable before Start, so this flag keeps the first OnEnable from calling init
    /// while the roots are still unfound.
    /// </summary>
    private bool isInit;
    // Start is called before the first frame update
    void Start()
    {
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        root1 = transform.Find("root1");
        root2 = transform.Find("root2");
        root3 = transform.Find("root3");
        reStartBtn = transform.Find("reStart");
        NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        NewEventInterface.AddOnEvent(reStartBtn, Click, "onClick");
        init();
        isInit = true;
    }

    private void OnEnable()
    {
        base.OnEnable();
        if (!isInit)
        {
            return;
        }

        init();
    }

    void init()
    {
        start1 = 2;
        start2 = 5;
        start3 = 4;
        changeValue();
    }

    /// <summary>
    /// Hides every child first, then shows the first startN children of each root. Each root
    /// therefore needs at least as many children as its counter's value, up to six.
    /// </summary>
    void changeValue()
    {
        for (int i = 0; i < root1.childCount; i++)
        {
            root1.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root2.childCount; i++)
        {
            root2.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root3.childCount; i++)
        {
            root3.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < start1; i++)
        {
            root1.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start2; i++)
        {
            root2.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start3; i++)
        {
            root3.GetChild(i).gameObject.SetActive(true);
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Steps run in order and each is clamped on its own, which matters near the limits.
        // Example from (2,5,4): btn2 gives (0,5,3), btn1 gives (3,3,3), btn2 gives (1,3,2), btn1
        // gives (4,1,2), and btn3 gives (4,2,4), which opens.
        if (tr == btn1)
        {
            addNumb(1);
            addNumb(1);
            addNumb(1);
            deleNumb(2);
            deleNumb(2);

        }else if (tr==btn2)
        {
            deleNumb(3);
            deleNumb(1);
            deleNumb(1);

        }else if (tr==btn3)
        {
            addNumb(3);
            addNumb(3);
            addNumb(2);

        }else if (tr==reStartBtn)
        {
            start1 = 2;
            start2 = 5;
            start3 = 4;
        }

        changeValue();

        if (start1==4 && start2==2 && start3==4 &&GetCanOp())
        {
            onOpen();
        }
    }

    void addNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            case 1:
                if (start1 < 6)
                {
                    start1++;
                }
                break;
            case 2:
                if (start2 < 6)
                {
                    start2++;
                }

                break;
            case 3:
                if (start3 < 6)
                {
                    start3++;
                }

                break;
        }
    }
    void deleNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            case 1:
                if (start1 > 0)
                {
                    start1--;
                }
                break;
            case 2:
                if (start2 > 0)
                {
                    start2--;
                }

                break;
            case 3:
                if (start3 > 0)
                {
                    start3--;
                }

                break;
        }
    }
}
