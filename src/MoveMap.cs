/*
 * Keeps two layer transforms in step with the x position of a scrolled Content panel, with store2
 * moving twice as fast as store1. Start may first jump Content to startPosX. OnValueChange must
 * run again whenever Content moves.
 */
using UnityEngine;

public class MoveMap : MonoBehaviour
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
        // Zero means no start position, so Content keeps its scene position.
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
            // Example: layer2_width 50 and Content x -100 give (50 - 100) * 2 = -100.
            store2.localPosition = new Vector3((layer2_width + NowPos) * 2, store2.localPosition.y, store2.localPosition.z);
        }
    }
    void Update()
    {
    }
}
