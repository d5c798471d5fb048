/*
 * Plays the images list as a frame animation on this object's Image, holding each sprite for
 * showTime divided by the sprite count, and calls onOpen once the last frame's time has passed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class playImageAni : baseGuizi
{
    public List<Sprite> images = new List<Sprite>();

    Image myImage;
    int index;
    /// <summary>
    /// 显示时间
    /// </summary>
    public float showTime;
    float oneShow;

    int timerID;

    void OnEnable()
    {
        base.OnEnable();
        if (timerID != 0)
        {
            timerManager.GetInstance().cancelTimer(timerID);
        }
        index = 0;
        // Example: showTime 1.2 with four sprites gives 0.3 s per frame; images must hold at least
        // one sprite, since images[0] is shown at once.
        oneShow = showTime / images.Count;
        showImage();
    }

    void showImage()
    {
        myImage = this.transform.GetComponent<Image>();
        myImage.sprite = images[index];
        myImage.SetNativeSize();
        timerID = timerManager.GetInstance().addTimer(oneShow, delegate (int iid, object userData)
        {
            index++;
            if (index == images.Count)
            {
                onOpen();
                return;
            }
            showImage();
        });
    }
}
