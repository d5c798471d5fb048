using UnityEngine;
using UnityEngine.UI;

public class showText : MonoBehaviour {
    public int id = 0;

    // Use this for initialization
    void Start () {
        // The text is set once in Start. Changing id afterwards does not refresh it.
        transform.GetComponent<Text>().text = otherInfo.getInfo(id);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
