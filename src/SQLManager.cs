using System.Collections;
using SQLiter;

/// <summary>
/// 存档: saved progress over SQLiteTT (ad_SQL.GetInstance()). Inventory goes to infos_inventory;
/// every flag is an OPINFO row named "kind|level|scene|key" that carries its real level and scene,
/// so DeleteAllTableInfo(level) clears it with its level.
/// </summary>
public class SQLManager
{
    private static SQLManager instance;

    public static SQLManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SQLManager();
        }
        return instance;
    }

    #region 存取

    /// <summary>
    /// OPINFO's value column is UNIQUE with REPLACE, so a row saved with another row's value would
    /// delete it. The row name goes in front of the value ("over|1|2|3=1"), which keeps every
    /// value unique.
    /// </summary>
    public void SetSave(string name, int level, int scene, string value)
    {
        ad_SQL.GetInstance().AddData(name, level, scene, name + "=" + value);
    }

    /// <summary>
    /// null when never saved.
    /// </summary>
    public string GetSave(string name)
    {
        string value = ad_SQL.GetInstance().GetValue(name);
        return value.StartsWith(name + "=") ? value.Substring(name.Length + 1) : null;
    }

    private static string Key(string kind, int level, int scene, object key)
    {
        return kind + "|" + level + "|" + scene + "|" + key;
    }

    private int GetInt(string name)
    {
        string value = GetSave(name);
        return value == null ? 0 : int.Parse(value);
    }

    private void SetBool(string name, int level, int scene, bool value)
    {
        SetSave(name, level, scene, value ? "1" : "0");
    }

    #endregion

    #region 道具

    /// <summary>
    /// Puts the item in the current level's inventory with count * useTimes uses (overwriting an
    /// existing entry) and marks it as picked up.
    /// </summary>
    public void AddItem(string name, int count, int useTimes)
    {
        ad_SQL.GetInstance().Add_inventoryItem(name, GameManager.cur_level, count * useTimes);
        SetSave(Key("get", GameManager.cur_level, 0, name), GameManager.cur_level, 0, "1");
    }

    /// <summary>
    /// Uses one charge; true when the item is used up (or was not there), false while charges
    /// remain.
    /// </summary>
    public bool UseItem(string name)
    {
        return ad_SQL.GetInstance().UseItem(name);
    }

    public int GetItemCount(string name)
    {
        return ad_SQL.GetInstance().GetItemCount(name);
    }

    /// <summary>
    /// The item names of the current level.
    /// </summary>
    public ArrayList GetInventory()
    {
        return ad_SQL.GetInstance().GetAllInventory();
    }

    /// <summary>
    /// True once AddItem has picked the item up on that level, even after it is used up.
    /// </summary>
    public bool GetGetItemState(string name, int level)
    {
        return GetSave(Key("get", level, 0, name)) != null;
    }

    #endregion

    #region 柜子、事件

    public void SaveOverGuiZi(int level, int scene, int index, int value)
    {
        SetSave(Key("over", level, scene, index), level, scene, value.ToString());
    }

    /// <summary>
    /// 0 when never saved.
    /// </summary>
    public int GetOverGuiZi(int level, int scene, int index)
    {
        return GetInt(Key("over", level, scene, index));
    }

    /// <summary>
    /// Event flags are not saved by the game (scenePanel_common.OverEvent1..5 are memory only), so
    /// this is 0 unless such a row exists.
    /// </summary>
    public int GetOverEvent(int level, int scene, int index)
    {
        return GetInt(Key("event", level, scene, index));
    }

    /// <summary>
    /// Open state of a close-up step, by its saveOpenInfoKey.
    /// </summary>
    public void ChangeOPState(string key, int level, int scene, bool value)
    {
        SetBool(Key("op", level, scene, key), level, scene, value);
    }

    public void ChangeGuiZiState(string name, int level, int scene, bool value)
    {
        SetBool(Key("guizi", level, scene, name), level, scene, value);
    }

    /// <summary>
    /// Above 0 = open, 0 = closed or never saved.
    /// </summary>
    public int GetGuiZiState(string name, int level, int scene)
    {
        return GetInt(Key("guizi", level, scene, name));
    }

    #endregion

    #region 放置道具

    public void ChangePutItemState(string name, int level, int scene, bool value)
    {
        SetBool(Key("put", level, scene, name), level, scene, value);
    }

    public bool GetPutItemState(string name, int level, int scene)
    {
        return GetInt(Key("put", level, scene, name)) > 0;
    }

    /// <summary>
    /// The slot list of putItem_op_canGet, e.g. "a,null,b".
    /// </summary>
    public void ChangePutItemState_canGet(string index, int level, int scene, string value)
    {
        SetSave(Key("canGet", level, scene, index), level, scene, value);
    }

    /// <summary>
    /// "null" (one empty slot, which never matches a filled one) when never saved.
    /// </summary>
    public string GetPutItemState_canGet(string index, int level, int scene)
    {
        return GetSave(Key("canGet", level, scene, index)) ?? "null";
    }

    #endregion

    #region 热点显示

    /// <summary>
    /// Adds a hotspot number to the room's list of hotspots to show.
    /// </summary>
    public void addCanOpenName(string name, int scene, int level)
    {
        AddName(Key("canOpen", level, scene, string.Empty), name, scene, level);
    }

    /// <summary>
    /// Adds a hotspot number to the room's list of hotspots to hide.
    /// </summary>
    public void addDontCanOpenName(string name, int scene, int level)
    {
        AddName(Key("dontOpen", level, scene, string.Empty), name, scene, level);
    }

    /// <summary>
    /// Comma list of hotspot numbers, as scenePanel_common.changeOpenGuizi reads it; "" for none.
    /// </summary>
    public string GetAllCanOpenName(int level, int scene)
    {
        return GetSave(Key("canOpen", level, scene, string.Empty)) ?? string.Empty;
    }

    public string GetAllDontCanOpenName(int level, int scene)
    {
        return GetSave(Key("dontOpen", level, scene, string.Empty)) ?? string.Empty;
    }

    private void AddName(string key, string name, int scene, int level)
    {
        string list = GetSave(key);
        if (list == null)
        {
            list = name;
        }
        else if (System.Array.IndexOf(list.Split(','), name) < 0)
        {
            list += "," + name;
        }
        SetSave(key, level, scene, list);
    }

    #endregion
}
