/*
 * Shows one line of item info at a time by cloning the hidden "item" template under "root" and
 * filling its Text from readItemData.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowText : MonoBehaviour {
    public static ShowText instance;
    Transform itemNameShow;
    Transform root;
    float showTime;
	void Start () {
        instance = this;
        itemNameShow = transform.Find("item");
        root = transform.Find("root");
    }
    public void showText(string itemName)
    {
        heidText();
        Transform tr = Instantiate(itemNameShow);
        // Passing false keeps the template's local layout instead of its world position.
        tr.SetParent(root, false);
        tr.gameObject.SetActive(true);
        Text text = tr.GetComponent<Text>();
        text.text = readItemData.getInfo(itemName);
    }
    void heidText()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            DestroyImmediate(root.GetChild(i).gameObject);
        }
    }
}
