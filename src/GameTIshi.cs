/*
 * Loads localized tip strings from a JSON text resource into a static two-level dictionary, keyed
 * first by tip id and then by country key. getInfo then picks the entry that matches the device's
 * system language. Start fills the table only while it is empty, so later instances reuse the
 * shared data, and getInfo returns empty strings until a load has run.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class GameTIshi : MonoBehaviour {
    public static GameTIshi instance;
    void Start() {
        instance = this;
        if (langhuageDire.Count == 0) {
            newRead();
        }
    }
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Chinese system languages share one country key, Japanese has its own, and every other
    /// language uses a third. The id is turned into a string key, so 24 looks up "24". A missing id
    /// or country logs a message and returns an empty string.
    /// </summary>
    public static string getInfo(int gameID) {
        string str = string.Empty;
        SystemLanguage curLanguage = Application.systemLanguage;
        if (curLanguage == SystemLanguage.ChineseSimplified || curLanguage == SystemLanguage.Chinese || curLanguage == SystemLanguage.ChineseTraditional) {
            str = "中国";
        } else if (curLanguage == SystemLanguage.Japanese) {
            str = "日本";
        } else {
            str = "美国";
        }
        if (!langhuageDire.ContainsKey(string.Empty + gameID)) {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }
        if (!langhuageDire[(string.Empty + gameID)].ContainsKey(str)) {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + str);
            return string.Empty;
        }
        return langhuageDire[(string.Empty + gameID)][str];
    }
    private void newRead() {
        TextAsset jsonRoll = Resources.Load("Data/GameTip") as TextAsset;
        JsonData jo1 = JsonMapper.ToObject(jsonRoll.text);
        for (int i = 0; i < jo1.Count; i++) {
            Dictionary<string, string> dirs = new Dictionary<string, string>();
            string s1 = (jo1[i]["国家"]).ToString();
            string id = (jo1[i]["talkID"]).ToString();
            string s5 = (jo1[i]["info"]).ToString();
            dirs.Add(s1, s5);
            // A row with an empty country ends the loop, so rows after it are never read.
            if(s1 == string.Empty) {
                break;
            }
            if (!langhuageDire.ContainsKey(id)) {
                langhuageDire.Add(id, dirs);
            } else {
                if (!langhuageDire[id].ContainsKey(s1)) {
                    langhuageDire[id].Add(s1, s5);
                } else {
                    langhuageDire[id][s1] = s5;
                }
            }
        }
    }
}
