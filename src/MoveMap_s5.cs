/*
 * Keeps two layer transforms in step with the x position of a scrolled Content panel, with store2
 * moving twice as fast as store1, and remembers the scroll. Start restores the x saved under
 * "s5Position" in PlayerPrefs, OnValueChange places the layers, and OnDestroy saves the x again.
 */
using UnityEngine;

public class MoveMap_s5 : MonoBehaviour
{
    public RectTransform Content;
    public float layer1_width;
    public float layer2_width;
    public float layer3_width;
    public float layer4_width;
    public float layer5_width;
    public float layer6_width;
    public Transform store1;
    public Transform store2;
    public Transform store3;
    public Transform store4;
    public Transform store5;
    public Transform store6;
    float NowPos;
    public float startPosX;
    void Start()
    {
        float startPos = PlayerPrefs.GetFloat("s5Position", 0f);
        // A saved 0 reads the same as no save, so the Inspector's startPosX is used then.
        if (startPos != 0)
        {
            startPosX = startPos;
        }
        if (startPosX != 0)
        {
            Content.localPosition = new Vector3(startPosX, Content.localPosition.y, Content.localPosition.z);
            OnValueChange();
        }
    }

    public void OnValueChange()
    {
        NowPos = Content.localPosition.x;
        store1.localPosition = new Vector3(layer1_width + NowPos, store1.localPosition.y, store1.localPosition.z);
        if (store2 != null)
        {
            store2.localPosition = new Vector3((layer2_width + NowPos) * 2, store2.localPosition.y, store2.localPosition.z);
        }
    }
    void OnDestroy()
    {
        // The position is written only here, so the next Start sees the x Content had when this
        // object was destroyed.
        PlayerPrefs.SetFloat("s5Position", Content.localPosition.x);
    }
    void Update()
    {
    }
}
