/*
 * Holds a level's scene-wide state: the collected item names, the selected item and a
 * name-to-object registry, and it forwards panel requests to PanelManager under a
 * "game<level>/scene/" path. Awake opens the level's start panel, while Start refills the item
 * rows from SQLManager's stored inventory and may open a saved TX panel. Picking up, using and
 * combining items update itemList and then ask uiManager.instance to change its rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gameSceneManager : MonoBehaviour {
    public static gameSceneManager instance = null;
    public Transform uiRoot;
    private GameObject seleOBJ;
    private GameObject itemShowPanel;
    public GameObject UIPanel;
    public int cruLevel = 1;
    /// <summary>
    /// Filled in Awake from GetCurSceneTX; Start opens it only if it is non-empty and does not
    /// contain "scene".
    /// </summary>
    private string nowTX = string.Empty; //当前场景的TX 

    public Dictionary<string, GameObject> GlobalOBJ = new Dictionary<string, GameObject>();
    public List<string> itemList = new List<string>();
    void Awake()
    {
        instance = this;
        //进入游戏加载
        if (GameManager.cur_level!=122)
        {
            // Level 122 skips loading a start panel here, so nowTX stays empty for that level and
            // Start opens nothing more.
            string name = "scene" + GameManager.GetInstance().GetCurScene();
            nowTX = GameManager.GetInstance().GetCurSceneTX();
            showPanel(name);
            GameManager.GetInstance().loadOver();
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so only a stored nonzero id shows a
        // talk, and the key is deleted so the talk does not repeat on the next load.
        int id = PlayerPrefs.GetInt("deadToLiveTalkId");
        if (id != 0)
        {
            GameManager.GetInstance().showTalk(id);
            PlayerPrefs.DeleteKey("deadToLiveTalkId");
        }
    }

    void Start()
    {
        ArrayList itemlist = SQLManager.GetInstance().GetInventory();
        for (int i = 0; i < itemlist.Count; i++)
        {
            // Empty stored names are skipped and get no row.
            if ((string)itemlist[i]!=string.Empty)
            {
                uiManager.instance.initAddItem((string)itemlist[i]);
            }
            
        }
        if (!nowTX.Contains("scene") && nowTX != string.Empty)
        {
            // A TX containing "Event" opens without hiding the last panel; any other TX hides it
            // and is not auto-destroyed.
            if (nowTX.Contains("Event"))
            {
                showPanel(nowTX, false);
            }
            else
            {
                showPanel(nowTX, true, false);
            }
        }
    }
    IEnumerator playMainMusic() {
        yield return new WaitForSeconds(1);
        audioManager.GetInstance().PlayMainMuisc("music/mainMusic");
    }
    public void registerGlobalOBJ(string keyName, GameObject obj)
    {
        // A duplicate key replaces the old object and prints a notice instead of throwing.
        if (GlobalOBJ.ContainsKey(keyName))
        {
            print("已经存在相同KEY,已经替换");
            GlobalOBJ[keyName] = obj;
        }
        else
        {
            GlobalOBJ.Add(keyName, obj);
        }
    }
    public GameObject FindGlobalOBJ(string keyName)
    {

        // A destroyed object compares equal to null under Unity's overloaded ==, so a stale entry
        // also returns null.
        if (GlobalOBJ.ContainsKey(keyName) && GlobalOBJ[keyName] != null)
        {
            return GlobalOBJ[keyName];
        }
        return null;
    }

    
    void OnDestroy()
    {
        //起到清理场景里所有音乐的功能,切换场景的时候调用
        GameManager.GetInstance().levelGameScene();
    }
    public void getItem(string name)
    {
        audioManager.GetInstance().PlaySoundEffect("music/getItem");
        itemList.Add(name);
        uiManager.instance.addItem(name);
    }
    public void getItem(string name,bool noSound)
    {
        itemList.Add(name);
        uiManager.instance.addItem(name);
    }
    public void getItem(Transform item,string itemName,bool dontDestoryItemByLoad = false,int useTimes = 1)
    {
        if (!uiManager.instance)
        {
            print("请初始化uiManager！");
            return;
        }
        // The name is added to itemList at once, before the fly-in animation that uiManager runs.
        itemList.Add(itemName);
        uiManager.instance.GetItem(item,itemName,dontDestoryItemByLoad,useTimes);
    }
    
    public GameObject showPanel(string panelName,bool heidLastPanel = true , bool aotodestory = true)
    {
        // For example, cur_level 4 and "Event_zhen" load from "game4/scene/".
        return PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", panelName, heidLastPanel,aotodestory);
    }
    public void lastPanel(bool showInit = false,bool dele = false)
    {
        PanelManager.GetInstance().lastPanel(showInit,dele);
    }
    public void heidPanel(bool dele = false)
    {
        PanelManager.GetInstance().heidPanel(dele);
    }
    public GameObject GetSelectOBJ()
    {
        return seleOBJ;
    }
    public void onMagnifierClick()
    {
        if (seleOBJ != null)
        {
            lookItem();
        }
    }
    void lookItem()
    {
        // The first call creates the panel and sends showItem; later calls send it to that panel.
        if (itemShowPanel==null)
        {
            itemShowPanel = showPanel("itemShow");
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }
        else
        {
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }
    }
    /// <summary>
    ///  name表示使用什么
    ///  到一个地方，选中道具，Btn_use.deleItem(item)
    /// </summary>
    /// <param name="name"></param>
    public void useItem(string name,bool voide = true)
    {
        if (voide)
        {
            audioManager.GetInstance().PlaySoundEffect("music/useItem");
        }
        
        // The selection is cleared first. The name leaves itemList only when the store counts
        // exactly one, so an item held several times stays listed while uiManager removes one row.
        onSelectItem(null);
        if (SQLManager.GetInstance().GetItemCount(name) == 1)
        {
            itemList.Remove(name);
        }
        uiManager.instance.deleItem(name);
    }
    public void onSelectItem(GameObject go)
    {
        seleOBJ = go;
    }
    public void composeItem(string item1,string item2,string finallyItem)
    {
        itemList.Add(finallyItem);
        // List.Remove drops only the first match of each ingredient, and uiManager is then asked
        // to refresh from the updated list.
        itemList.Remove(item1);
        itemList.Remove(item2);
        uiManager.instance.updataItemList();
    }
    public void ClearselectItem(GameObject go)
    {
        // The row highlights are cleared through uiManager before the stored selection is reset.
        uiManager.instance.clearSeleObj(seleOBJ);
        onSelectItem(null);
    }
}
