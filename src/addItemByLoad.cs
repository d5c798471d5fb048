using UnityEngine;
using UnityEngine.UI;
using System;

public class addItemByLoad : MonoBehaviour {
public string st1;
	// Use this for initialization
	void Start () {
        // Entries are comma-separated item names; empty entries, such as from a trailing comma,
        // are skipped.
        string[] st = st1.Split(',');
        for (int i = 0; i < st.Length;i++)
        {
            if(st[i]!=string.Empty)
                uiManager.instance.initAddItem(st[i]);
        }
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
