/*
 * A wire-linking puzzle. Tapping a child of btn selects a source and highlights its twin under
 * sele. Tapping a child of btn2 then draws the line from that source under link and marks the
 * target as used under linkBool. A target takes only one line, and tapping a used one just drops
 * the selection. After each new line isOver checks the pattern, and the restart button clears the
 * selection, the lines and the marks.
 */
using UnityEngine;

public class g1_jiedianxian : baseGuizi
{
    private Transform seleRoot;
    private Transform seleTr1;
    private Transform seleTr2;
    private Transform seleTr3;
    private Transform seleTr4;
    private Transform linkRoot;
    private Transform btnRoot;
    private Transform btn2Root;
    private Transform linkBool;

    private Transform btnTr1;
    private Transform btnTr2;
    private Transform btnTr3;
    private Transform btnTr4;

    private Transform cur_seleTr;
    private Transform reStart;
    /// <summary>
    /// Set once the puzzle opens, after which Click1 ignores taps. init leaves it set, so a restart
    /// does not bring play back.
    /// </summary>
    private bool Over;
    // Start is called before the first frame update
    void Start()
    {
        linkBool = transform.Find("linkBool");
        seleRoot = transform.Find("sele");
        btnRoot = transform.Find("btn");
        btn2Root = transform.Find("btn2");
        seleTr1 = transform.Find("btn/1");
        seleTr2 = transform.Find("btn/2");
        seleTr3 = transform.Find("btn/3");
        seleTr4 = transform.Find("btn/4");
        linkRoot = transform.Find("link");
        btnTr1 = transform.Find("btn2/1");
        btnTr2 = transform.Find("btn2/2");
        btnTr3 = transform.Find("btn2/3");
        btnTr4 = transform.Find("btn2/4");
        reStart = transform.Find("reStart");
        NewEventInterface.AddOnEvent(reStart, Click, "onClick");
    }

    void init()
    {
        changeSele(null);
        for (int i = 0; i < linkRoot.childCount; i++)
        {
            for (int j = 0; j < linkRoot.GetChild(i).childCount; j++)
            {
                linkRoot.GetChild(i).GetChild(j).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < linkBool.childCount; i++)
        {
            linkBool.GetChild(i).gameObject.SetActive(false);
        }
    }
    void Click(Transform tr)
    {
        init();
    }

    /// <summary>
    /// Routes a tapped object by its parent; objects under neither btn nor btn2 only play the
    /// sound.
    /// </summary>
    void Click1(GameObject go)
    {
        if (Over)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform tr = go.transform;
        if (tr.parent == btnRoot)
        {
            seleop(tr);
        }
        else if (tr.parent == btn2Root)
        {
            choseop(tr);
        }
    }

    void seleop(Transform tr)
    {
        // With a source already selected, the highlight moves to tr, even when tr is the same
        // source.
        if (cur_seleTr != null)
        {
            changeSele(tr);
        }
        else
        {
            cur_seleTr = tr;
            seleRoot.Find(cur_seleTr.name).gameObject.SetActive(true);
        }
    }

    void changeSele(Transform tr)
    {
        // Null clears the selection, and a non-null tr moves the highlight from the current source
        // to tr. Nothing happens without a current selection.
        if (cur_seleTr == null) return;
        if (tr == null)
        {
            seleRoot.Find(cur_seleTr.name).gameObject.SetActive(false);
            cur_seleTr = null;
        }
        else
        {
            seleRoot.Find(cur_seleTr.name).gameObject.SetActive(false);
            seleRoot.Find(tr.name).gameObject.SetActive(true);
            cur_seleTr = tr;
        }
        
    }

    void choseop(Transform tr)
    {
        if (cur_seleTr == null)
        {
            return;
        }
        if (linkBool.Find(tr.name).gameObject.activeSelf)
        {
            changeSele(null);
            return;
        }
        // Sources are not marked, so one source can be wired to several targets, which isOver then
        // rejects.
        linkRoot.Find(cur_seleTr.name).Find(tr.name).gameObject.SetActive(true);
        linkBool.Find(tr.name).gameObject.SetActive(true);
        changeSele(null);
        isOver();
    }

    /// <summary>
    /// Walks the four link groups by sibling order, while choseop finds them by source name, so the
    /// order of link's children decides which target each source must reach: index 0 to "2", 1 to
    /// "3", 2 to "1" and 3 to "4". Any other active line returns at once, so a group passes only
    /// with its one correct line and nothing else.
    /// </summary>
    void isOver()
    {
        Transform root1 = linkRoot.GetChild(0);
        bool root1op1=false;
        bool root1op2=false;
        bool root1op3=false;
        bool root1op4=false;
        for (int i = 0; i < root1.childCount; i++)
        {
            Transform child = root1.GetChild(i);
            if (child.name != "2" && child.gameObject.activeSelf)
            {
                return;
            }
            else if(child.name == "2"&& child.gameObject.activeSelf)
            {
                root1op1 = true;
            }
        }
        root1 = linkRoot.GetChild(1);
        for (int i = 0; i < root1.childCount; i++)
        {
            Transform child = root1.GetChild(i);
            if (child.name != "3" && child.gameObject.activeSelf)
            {
                return;
            }
            else if(child.name == "3"&& child.gameObject.activeSelf)
            {
                root1op2 = true;
            }
        }
        root1 = linkRoot.GetChild(2);
        for (int i = 0; i < root1.childCount; i++)
        {
            Transform child = root1.GetChild(i);
            if (child.name != "1" && child.gameObject.activeSelf)
            {
                return;
            }else if(child.name == "1"&& child.gameObject.activeSelf)
            {
                root1op3 = true;
            }
        }
        root1 = linkRoot.GetChild(3);
        for (int i = 0; i < root1.childCount; i++)
        {
            Transform child = root1.GetChild(i);
            if (child.name != "4" && child.gameObject.activeSelf)
            {
                return;
            }else if(child.name == "4" && child.gameObject.activeSelf)
            {
                root1op4 = true;
            }
        }

        // If GetCanOp refuses, Over stays false and the next new line checks again.
        if (root1op1 && root1op2 && root1op3 && root1op4 && GetCanOp())
        {
            onOpen();
            Over = true;
        }
    }
}
