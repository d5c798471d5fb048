using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Interface texts by id from Resources/Data/otherInfo, held in a static map by id, then by country
/// key. Each row is one id with a text per country key: {"ID":24,"中国":"...","美国":"..."}.
/// </summary>
public class otherInfo {
    static Dictionary<string, Dictionary<string, string>> langhuageDire;
    public static string getInfo(int id) {
        return getInfo(ref langhuageDire, "Data/otherInfo", string.Empty + id);
    }
    /// <summary>
    /// Shared by readItemData and readTipData. No scene object loads these tables, so each is read
    /// once on its first lookup. The country key follows GameTIshi's rule, and a missing id or
    /// country logs and returns an empty string.
    /// </summary>
    public static string getInfo(ref Dictionary<string, Dictionary<string, string>> dire, string path, string id) {
        if (dire == null) {
            dire = newRead(path);
        }
        string str;
        SystemLanguage curLanguage = Application.systemLanguage;
        if (curLanguage == SystemLanguage.ChineseSimplified || curLanguage == SystemLanguage.Chinese || curLanguage == SystemLanguage.ChineseTraditional) {
            str = "中国";
        } else if (curLanguage == SystemLanguage.Japanese) {
            str = "日本";
        } else {
            str = "美国";
        }
        if (!dire.ContainsKey(id)) {
            Debug.Log(path + " has no id " + id);
            return string.Empty;
        }
        if (!dire[id].ContainsKey(str)) {
            Debug.Log(path + " has no " + str + " text for id " + id);
            return string.Empty;
        }
        return dire[id][str];
    }
    static Dictionary<string, Dictionary<string, string>> newRead(string path) {
        Dictionary<string, Dictionary<string, string>> dire = new Dictionary<string, Dictionary<string, string>>();
        JsonData data = JsonMapper.ToObject((Resources.Load(path) as TextAsset).text);
        for (int i = 0; i < data.Count; i++) {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string key in data[i].Keys) {
                if (key != "ID") {
                    texts[key] = data[i][key].ToString();
                }
            }
            // A repeated id replaces the earlier row.
            dire[data[i]["ID"].ToString()] = texts;
        }
        return dire;
    }
}
