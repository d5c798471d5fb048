/*
 * On each enable calls GetOBJ, may play a sound from the music folder, and calls OtherCheck after
 * time seconds without any GetCanOp check.
 */
using UnityEngine;

public class playani_awake : baseGuizi
{

    /// <summary>
    /// 设置动画播放时间
    /// </summary>
    public float time;
    public bool hasVoide;
    public string voideName;
    void OnEnable()
    {
        GetOBJ();
        // Each enable adds another timer; none is tracked or cancelled.
        timerManager.GetInstance().addTimer(time, callbc);
        if (hasVoide)
        {
            audioManager.GetInstance().PlaySoundEffect("music/" + voideName);
        }
    }

    void callbc(int id, object obj)
    {
        OtherCheck();
    }

    void Update()
    {

    }
}
