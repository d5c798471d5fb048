/*
 * After each enable, waits time seconds, optionally playing a sound from the music folder, then
 * calls OtherCheck if GetCanOp allows it.
 */
using UnityEngine;

public class playani : baseGuizi
{

    /// <summary>
    /// 设置动画播放时间
    /// </summary>
    public float time;
    public bool hasVoide;
    public string voideName;

    int timeID;
    void OnEnable()
    {
        base.OnEnable();
        // A pending timer blocks a second timer and the sound; callbc clears timeID so the next
        // enable can start again.
        if (timeID != 0) return;
        timeID = timerManager.GetInstance().addTimer(time, callbc);
        if (hasVoide)
        {
            audioManager.GetInstance().PlaySoundEffect("music/" + voideName);
        }
    }

    void callbc(int id, object obj)
    {
        timeID = 0;
        try
        {
            if (GetCanOp())
                OtherCheck();
        }
        catch
        {

        }
    }

    void Update()
    {

    }
}
