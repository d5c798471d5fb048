/*
 * When this object is disabled, it re-enables the btn_10 child of the global scene7 object, if
 * scene7 still exists.
 */
using UnityEngine;

public class s7_guizi5_returnTalk : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
    void OnDisable() {
        GameObject go = gameSceneManager.instance.FindGlobalOBJ("scene7");
        if (go) {
            go.transform.Find("btn_10").gameObject.SetActive(true);
        }
    }
}
