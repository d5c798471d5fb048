/*
 * When enabled, types text TextID_ByOther from otherInfo into this Text with DOText and calls
 * onOpen when that tween is killed, which also happens when it completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Text.RegularExpressions;

public class readText : baseGuizi
{
    /// <summary>
    /// 唯一ID
    /// </summary>
    public int TextID_ByOther;
    /// <summary>
    /// 文本速度
    /// </summary>
    public float speed;

    Text talkText;
    Tweener ter;

    void OnEnable()
    {
        base.OnEnable();
        talkText = transform.GetComponent<Text>();
        string str = otherInfo.getInfo(TextID_ByOther);
        int totalLength = str.Length;

        int n1 = 0;
        n1 += Regex.Matches(str, "<color=#").Count;
        // Each colour tag pair counts as 23 hidden characters: "<color=" 7, "#" and ">" 2, six hex
        // digits, "</color>" 8.
        totalLength -= (7 + 2 + 6 + 8) * n1;

        int biaoDianCount = 0;
        string[] sps = { ",", "，", "。", "！", "？" };
        for (int i = 0; i < sps.Length; i++)
        {
            biaoDianCount += Regex.Matches(str, "" + sps[i]).Count;
        }
        totalLength -= biaoDianCount;
        // Duration is the remaining character count times speed, with the five punctuation marks
        // not counted.
        float time = totalLength * speed;

        talkText.text = string.Empty;
        if (ter != null)
        {
            ter.Kill(false);
        }

        ter = talkText.DOText(str, time).OnKill(delegate ()
        {
            onOpen();
        });
    }

    void Update()
    {
    }
}
