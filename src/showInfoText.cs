using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class showInfoText : MonoBehaviour {
    public int infoID;
	// Use this for initialization
	void Start () {
        // These two object names override the Inspector infoID with 38 and 39.
        if (transform.name == "Text_证物") {
            infoID = 38;
        } else if (transform.name == "Text_线索") {
            infoID = 39;
        }
        transform.GetComponent<Text>().text = otherInfo.getInfo(infoID);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
