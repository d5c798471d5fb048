/*
 * Runs a puzzle of up to six pieces, children named "1" to "6", each of which turns by jiaodu
 * degrees per click. star1 to star6 count each piece's steps, a1 to a6 are the target counts, and
 * btnCount says how many pieces are compared. Start wires the pieces to Click and the restart
 * button to Click1, then init sets the starting rotations. Each Click advances one counter and
 * calls check. success calls onOpen once every compared counter matches and GetCanOp allows it.
 */
using UnityEngine;
using DG.Tweening;

public class pic_ro_g1 : baseGuizi
{
    /// <summary>
    /// Only values 1 to 6 are handled in check, so any other value never leads to success.
    /// </summary>
    public int btnCount;
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform btn4;
    private Transform btn5;
    private Transform btn6;
    private Transform rstartBtn;
    /// <summary>
    /// Current step counts. Values set in the Inspector become the starting rotations through init.
    /// </summary>
    public int star1;
    public int star2;
    public int star3;
    public int star4;
    public int star5;
    public int star6;
    /// <summary>
    /// Target step counts. With jiaodu 90 a counter only takes 0 to 3, so a target outside that
    /// range can never match.
    /// </summary>
    public int a1 = 0;
    public int a2 = 0;
    public int a3 = 0;
    public int a4 = 0;
    public int a5 = 0;
    public int a6 = 0;
    private bool isOver;
    /// <summary>
    /// Degrees per step, and it may be negative. With 0 the counters keep rising while the pieces
    /// stay at 0 degrees.
    /// </summary>
    public float jiaodu = 0;
    // Use this for initialization
    void Start()
    {
        btn1 = transform.Find("1");
        btn2 = transform.Find("2");
        btn3 = transform.Find("3");
        btn4 = transform.Find("4");
        btn5 = transform.Find("5");
        btn6 = transform.Find("6");
        rstartBtn = transform.Find("rstartBtn");
        NewEventInterface.AddOnEvent(rstartBtn, Click1, "onClick");
        // Absent pieces are skipped, so a puzzle can use fewer than six.
        if (btn1)
        {
            NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        }
        if (btn2)
        {
            NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        }
        if (btn3)
        {
            NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        }
        if (btn4)
        {
            NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        }
        if (btn5)
        {
            NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        }
        if (btn6)
        {
            NewEventInterface.AddOnEvent(btn6, Click, "onClick");
        }
        init();
    }
    /// <summary>
    /// The restart button wobbles 30 degrees and back. Every piece the puzzle has gets its counter
    /// and rotation reset.
    /// </summary>
    void Click1(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        tr.DOLocalRotate(new Vector3(0f, 0f, 30f), 0.2f).OnKill(() =>
        {
            tr.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        });
        // Counters return to 0, not to their Inspector starting values, so a restart always leaves
        // every piece at 0 degrees.
        star1 = 0;
        star2 = 0;
        star3 = 0;
        star4 = 0;
        star5 = 0;
        star6 = 0;
        btn1.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        if (btn2) btn2.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        if (btn3) btn3.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        if (btn4) btn4.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        if (btn5) btn5.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
        if (btn6) btn6.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f);
    }
    void init()
    {
        if (btn1)
        {
            // The rotation is set at once rather than tweened, so the starting layout appears
            // without animation.
            btn1.transform.localRotation = Quaternion.Euler(0f, 0f, star1 * jiaodu);
        }
        if (btn2)
        {
            btn2.transform.localRotation = Quaternion.Euler(0f, 0f, star2 * jiaodu);
        }
        if (btn3)
        {
            btn3.transform.localRotation = Quaternion.Euler(0f, 0f, star3 * jiaodu);
        }
        if (btn4)
        {
            btn4.transform.localRotation = Quaternion.Euler(0f, 0f, star4 * jiaodu);
        }
        if (btn5)
        {
            btn5.transform.localRotation = Quaternion.Euler(0f, 0f, star5 * jiaodu);
        }
        if (btn6)
        {
            btn6.transform.localRotation = Quaternion.Euler(0f, 0f, star6 * jiaodu);
        }
    }
    public void Click(Transform tr)
    {
        // After success, clicks no longer turn pieces.
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            star1++;
            // Wrap at a full turn. With jiaodu 90, clicks give 90, 180 and 270, then 4 * 90 = 360
            // resets to 0. With -90, -360 does the same.
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= -360)
            {
                star1 = 0;
            }
            // The tween goes to the absolute angle star1 * jiaodu, so the counter alone decides
            // where the piece ends.
            tr.DOLocalRotate(new Vector3(0f, 0f, star1 * jiaodu), 0.2f);
        }
        else if (tr == btn2)
        {
            // Each other piece uses the same stepping and wrapping with its own counter.
            star2++;
            if (star2 * jiaodu >= 360 || star2 * jiaodu <= -360)
            {
                star2 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star2 * jiaodu), 0.2f);
        }
        else if (tr == btn3)
        {
            star3++;
            if (star3 * jiaodu >= 360 || star3 * jiaodu <= -360)
            {
                star3 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star3 * jiaodu), 0.2f);
        }
        else if (tr == btn4)
        {
            star4++;
            if (star4 * jiaodu >= 360 || star4 * jiaodu <= -360)
            {
                star4 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star4 * jiaodu), 0.2f);
        }
        else if (tr == btn5)
        {
            star5++;
            if (star5 * jiaodu >= 360 || star5 * jiaodu <= -360)
            {
                star5 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star5 * jiaodu), 0.2f);
        }
        else if (tr == btn6)
        {
            star6++;
            if (star6 * jiaodu >= 360 || star6 * jiaodu <= -360)
            {
                star6 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star6 * jiaodu), 0.2f);
        }
        // Checked after every click, including clicks on pieces beyond btnCount.
        check();
    }
    private void check()
    {
        // Example: btnCount 2 with a1 = 1, a2 = 3 and jiaodu 90 succeeds when piece 1 is at 90 and
        // piece 2 at 270 degrees, whatever pieces 3 to 6 show.
        if (btnCount == 1)
        {
            if (star1 == a1)
            {
                success();
            }
        }
        else if (btnCount == 2)
        {
            if (star1 == a1 && star2 == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3)
            {
                success();
            }
        }
        else if (btnCount == 4)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5 && star6 == a6)
            {
                success();
            }
        }
    }
    void success()
    {
        // If GetCanOp returns false, isOver stays false, so a later matching click can try again.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }
    }
    void Update()
    {
    }
}
