/*
 * Spawns ten copies of the child "pfb" under the child "pos" in a horizontal row, then half a
 * second later tweens each copy to the world origin over one second.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class test : MonoBehaviour {
    Transform startPos;
    Transform pfb;
    float weight=0;
    bool hasActions = false;
    List<int> folds;
    int chuPai=0;
	// Use this for initialization
	void Start () {
        startPos = transform.Find("pos");
        pfb = transform.Find("pfb");
        // The template's rect width is used as the spacing; a width of 100 puts the copies at
        // local x 0, 100 and so on up to 900.
        weight = pfb.GetComponent<RectTransform>().rect.width;
        show();
    }
    void show()
    {
        for (int i=0;i<10;i++)
        {
            GameObject g = GameObject.Instantiate(pfb.gameObject);
            g.transform.SetParent(startPos, false);
            g.transform.localPosition = new Vector3(weight * i, 0, 0);
            g.gameObject.SetActive(true);
            // hasActions is false in the code shown, so a move timer is scheduled for every copy,
            // carrying that copy as the timer's object.
            if(!hasActions)
                timerManager.GetInstance().addTimer(0.5f, moveToZero, g);
        }
    }
    void moveToZero(int id,object obj)
    {
        ((GameObject)obj).transform.DOMove(Vector3.zero, 1f);
    }
}
