/*
 * Loads dialogue lines from the Data/talkInfo JSON resource into a static table keyed by talk ID
 * and country, and returns the lines for the system language. Each row can carry a variable number
 * of info columns, and empty ones are dropped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Mono.Data.SqliteClient;
using SQLiter;
using LitJson;
using UnityEngine.UI;
using DG.Tweening;

public class talkInfos : MonoBehaviour {
    public static Dictionary<string, List<Dictionary<string, ArrayList>>> langhuageDire = new Dictionary<string, List<Dictionary<string, ArrayList>>>();//全局静态字典
    // Use this for initialization
    void Start () {
		if (langhuageDire.Count == 0) {
           
            newRead();
        }
    }
    /// <summary>
    /// Returns null when the talk ID or the country entry is missing.
    /// </summary>
    public static ArrayList getTalkList(int time)    // 解析字典中语言 
    {
        string contury = string.Empty;
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.ChineseTraditional)
        {
            contury = "中国";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            contury = "日本";
        }
        else
        {
            contury = "USA";
        }
        if (!langhuageDire.ContainsKey(string.Empty + time))
        {
            print("当前EXCEl里没有该对话id，请添加time--" + time);
            return null;
        }
        for (int i = 0; i < langhuageDire[time.ToString()].Count; i++)
        {
            foreach (KeyValuePair<string, ArrayList> a in langhuageDire[time.ToString()][i])
            {
                if (a.Key == contury)
                {
                    return a.Value;
                }
            }
        }
        print("当前EXCEl里没有该国家提示，请添加Contury--"+contury);
        return null;
    }

    void newRead()    // 加载JSON资源
    {
        TextAsset textAsset = Resources.Load("Data/talkInfo") as TextAsset;

        JsonData data = JsonMapper.ToObject(textAsset.text);

        for (int i = 0; i < data.Count; i++)
        {
            Dictionary<string, ArrayList> _dire = new Dictionary<string, ArrayList>();
            ArrayList _arr = new ArrayList();

            string con = data[i]["国家"].ToString();
            // Unlike seleInfos, the ID is not parsed, so its JSON text must equal time.ToString()
            // for lookups to find it.
            string talkID = data[i]["talkID"].ToString();
            string info = data[i]["info"].ToString();
            string info1 = (data[i]["info1"] == null) ? string.Empty : data[i]["info1"].ToString();

            // The row's field count minus two sets the size, leaving room for the country and
            // talkID fields. Example: a row with country, talkID, info, info1 and info2 has 5
            // fields, which gives 3 slots read from the keys info, info1 and info2.
            string[] info_s = new string[data[i].Count - 2];
            for (int j = 2; j < data[i].Count; j++)
            {
                info_s[j - 2] = string.Empty;
                // A lookup that fails leaves the slot empty instead of stopping the load.
                try
                {
                    string numb = ((j - 2) == 0) ? string.Empty : (string.Empty + (j - 2));
                    info_s[j - 2] = data[i]["info" + numb].ToString();
                }
                catch
                {
                }
            }

            
            // Empty slots are skipped, so the list holds only the lines that have text, in column
            // order.
            for (int j = 0; j < info_s.Length; j++)
            {
                if(info_s[j]!=string.Empty)
                    _arr.Add(info_s[j]);
            }
            List<Dictionary<string,ArrayList>> dirs = new List<Dictionary<string, ArrayList>>();
           
            
            _dire.Add(con, _arr);
            dirs.Add(_dire);
            
            try
            {
                // A talk ID already present throws, and the row's dictionary is appended to that
                // ID's list instead.
                langhuageDire.Add(talkID, dirs);
            }
            catch(ArgumentException ex)
            {
                langhuageDire[talkID].Add(_dire);
            }
        }
    }
    
}
