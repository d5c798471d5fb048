/*
 * Loads four-option choice text from the Data/seleInfo JSON resource into a static table and looks
 * up options by choice ID and the system language. The table is static, so the first instance's
 * Start fills it and later instances skip loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class seleInfos : MonoBehaviour
{
    /// <summary>
    /// Maps a choice ID string to a list of one-entry dictionaries, each pairing a country key with
    /// that row's four options.
    /// </summary>
    public static Dictionary<string, List<Dictionary<string, ArrayList>>> langhuageDire = new Dictionary<string, List<Dictionary<string, ArrayList>>>();//全局静态字典
    // Use this for initialization
    void Start()
    {
        if (langhuageDire.Count == 0)
        {

            newRead();
        }
    }
    public static ArrayList getTalkList(int time)    // 解析字典中语言 
    {
        string contury = string.Empty;
        SystemLanguage lan = Application.systemLanguage;
        // Unlike the UI messages elsewhere, Traditional Chinese here uses the same country key as
        // Simplified.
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
        // Returns null when the ID was never loaded or no entry exists for the country.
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
        print("当前EXCEl里没有该国家提示，请添加Contury--" + contury);
        return null;
    }

    void newRead()    // 加载JSON资源
    {
        TextAsset textAsset = Resources.Load("Data/seleInfo") as TextAsset;

        JsonData data = JsonMapper.ToObject(textAsset.text);

        for (int i = 0; i < data.Count; i++)
        {
            Dictionary<string, ArrayList> _dire = new Dictionary<string, ArrayList>();
            ArrayList _arr = new ArrayList();

            string con = data[i]["国家"].ToString();
            string talkID = data[i]["选择ID"].ToString();

            // A row with an empty ID stops loading completely, so rows after it are never read.
            if (talkID == string.Empty)
            {
                return;
            }
            else
            {
                // Parsing and reformatting gives keys the same form as time.ToString(); for
                // example, "07" becomes "7".
                talkID = int.Parse(talkID).ToString();
            }
            string select1 = data[i]["选A"].ToString();
            string select2 = data[i]["选B"].ToString();
            string select3 = data[i]["选C"].ToString();
            string select4 = data[i]["选D"].ToString();

            _arr.Add(select1);
            _arr.Add(select2);
            _arr.Add(select3);
            _arr.Add(select4);

            List<Dictionary<string, ArrayList>> dirs = new List<Dictionary<string, ArrayList>>();


            _dire.Add(con, _arr);
            dirs.Add(_dire);

            try
            {
                // A repeated ID makes Add throw, and the row's dictionary is then appended to the
                // list already stored for that ID.
                langhuageDire.Add(talkID, dirs);
            }
            catch (System.ArgumentException ex)
            {
                langhuageDire[talkID].Add(_dire);
            }
        }
    }

}
