/*
 * A rotary knob. Each click turns button "1" 30 degrees further, wrapping to 0 after step 11, and
 * lights the first arr[star1] children of lightRoot. Reaching step 9, or 270 degrees, opens the
 * puzzle without a GetCanOp check.
 */
using DG.Tweening;
using UnityEngine;

public class g1_s1_zhuananniu : baseGuizi
{
    private Transform btn1;
    private Transform lightRoot;
    private int star1 = 0;
    private float jiaodu = 30;

    private int[] arr = {0, 7, 3, 2, 1, 0, 7, 5, 4, 2, 3, 6};

    // Start is called before the first frame update
    void Start()
    {
        btn1 = transform.Find("1");
        lightRoot = transform.Find("lightRoot");
        NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        init();
    }

    void init()
    {
        if (btn1)
        {
            btn1.transform.localRotation=Quaternion.Euler(0,0,0);
        }
    }

    public void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            star1++;
            // The click after step 11 gives 12 × 30 = 360, which resets star1 to 0 and keeps it a
            // valid index into the 12-entry arr.
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= (-360))
            {
                star1 = 0;
            }

            tr.DOLocalRotate(new Vector3(0, 0, star1 * jiaodu), 0.2f);
            
        }

        change();
        if (star1==9)
        {
            onOpen();
        }
    }

    private void change()
    {
        for (int i = 0; i < lightRoot.childCount; i++)
        {
            lightRoot.GetChild(i).gameObject.SetActive(false);
        }

        int numb = arr[star1];
        for (int i = 0; i < numb; i++)
        {
            lightRoot.GetChild(i).gameObject.SetActive(true);
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
