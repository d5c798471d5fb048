/*
 * On each enable, reads three integers from checkinfo (defaulting to "1,13,13") and shows the
 * first child only when the database reports that entry as finished.
 */
using UnityEngine;

public class showIcon : MonoBehaviour {
    public string checkinfo;
	// Use this for initialization
	void OnEnable () {
        if (checkinfo == string.Empty) {
            checkinfo = "1,13,13";
        }
        // Every part must parse as an integer and there must be at least three, or this throws.
        string[] strs = checkinfo.Split(',');
        int isOver = SQLManager.GetInstance().GetOverGuiZi(int.Parse(strs[0]), int.Parse(strs[1]), int.Parse(strs[2]));
        if (isOver == 1) {
            transform.GetChild(0).gameObject.SetActive(true);
        } else {
            transform.GetChild(0).gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
