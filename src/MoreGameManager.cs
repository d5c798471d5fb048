/*
 * Fetches a config listing other games from GameManager.MoreGameURL, then one icon per listed key,
 * and keeps the entries in urlList and the sprites in iconInfo. The first DownLoadConfig call
 * starts UploadConfig, which parses the text and calls configDownLoadOver, which starts one
 * downLoadImage per key. The static downLodeOver event reports false on a failed config request or
 * an empty list, and true once iconInfo holds as many sprites as urlList has keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreGameManager : MonoBehaviour
{
    private static MoreGameManager instance;
    private static GameObject obj = null;
    public bool isHaveInfo = false;
    public Dictionary<string, string> urlList = new Dictionary<string, string>();
    public Dictionary<int, Sprite> iconInfo = new Dictionary<int, Sprite>();
    public delegate void EventHandler(bool value);
    public static event EventHandler downLodeOver;
    private void Start()
    {
        // Keeps the object, and with it the downloaded lists, across scene loads.
        DontDestroyOnLoad(this.gameObject); 
    }
    void OnDestroy()
    {
        
    }
    public static MoreGameManager GetInstance()
    {
        if (instance == null)
        {
            obj = new GameObject();
            obj.name = "MoreGameManager";
            instance = obj.AddComponent(typeof(MoreGameManager)) as MoreGameManager;
        }
        return instance;
    }
    public void DownLoadConfig(EventHandler callbc = null)
    {
        // Clearing the event first leaves the new callback as the only subscriber, so a caller
        // from an earlier scene is not called again.
        downLodeOver = null;
        downLodeOver += callbc;
        // A filled urlList means the config was already parsed, so the stored isHaveInfo is
        // reported at once without fetching again.
        if (urlList.Count > 0)
        {
            if (downLodeOver != null)
            {
                downLodeOver(isHaveInfo);
            }
        }
        else
            StartCoroutine(UploadConfig());
    }
    public void deleCall(EventHandler callbc)
    {
        downLodeOver -= callbc;
    }
    IEnumerator UploadConfig()
    {
        // The timestamp query makes the URL differ each second, so an earlier cached reply is not
        // reused.
        string random = DateTime.Now.ToString("yyyyMMddHHmmss");
        WWW www = new WWW(GameManager.MoreGameURL + "/config.txt?v=" + random);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
            isHaveInfo = false;
            if (downLodeOver != null)
            {
                downLodeOver(isHaveInfo);
            }
        }
        else
        {
            isHaveInfo = true;
            // Each line is "value|key|gameId". Lines with fewer than three fields are skipped, and
            // entries for this game's own GameID are left out. A key listed again keeps its last
            // value.
            string[] s = www.text.Split('\n');
            for(int i=0;i<s.Length; i++)
            {
                string ss = s[i].Replace("\r", string.Empty);
                print(ss);
                string[] sss = ss.Split('|');
                if (sss.Length < 3)
                {
                    continue;
                }
                if(sss[2] != GameManager.GameID)
                {
                    urlList[sss[1]] = sss[0];
                }                
            }
            configDownLoadOver();
        }
    }
    void configDownLoadOver()
    {
        // With no other game listed no icon is fetched, so the subscriber is told here that there
        // is nothing to show.
        if (urlList.Count == 0)
        {
            isHaveInfo = false;
            if (downLodeOver != null)
            {
                downLodeOver(isHaveInfo);
            }
        }
        foreach(string s in urlList.Keys)
        {
            StartCoroutine(downLoadImage(s));
        }
    }
    IEnumerator downLoadImage(string index)
    {
        string random = DateTime.Now.ToString("yyyyMMddHHmmss");
        // The icon file is the key plus .PNG under the same base URL, and the key must be an
        // integer, since it is parsed to index iconInfo.
        string listUrl = GameManager.MoreGameURL + index + ".PNG?v=" + random;
        WWW www = new WWW(listUrl);
        yield return www;
        Texture2D SpriteNetW = www.texture;
        Sprite sp = Sprite.Create(SpriteNetW, new Rect(0.0f, 0.0f, SpriteNetW.width, SpriteNetW.height), new Vector2(0.5f, 0.5f));
        iconInfo[int.Parse(index)] = sp;
        // Each finished icon checks the count, so the callback fires on the last one; with 3 keys
        // it fires when the third icon is stored.
        if (iconInfo.Count == urlList.Count)
        {
            isHaveInfo = true;
            if (downLodeOver != null)
            {
                downLodeOver(isHaveInfo);
            }
        }
    }
}
