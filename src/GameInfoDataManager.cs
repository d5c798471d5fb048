using System.Collections.Generic;

/// <summary>
/// HomeuiManager's saves. Items of the current level go to SQLManager's inventory; items kept
/// across levels (DontDestory) are one comma list in OPINFO under level 0, which no level reset
/// clears.
/// </summary>
public class GameInfoDataManager
{
    private const string DONT_DESTORY_KEY = "dontDestoryInventory";
    private static GameInfoDataManager instance;

    public static GameInfoDataManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameInfoDataManager();
        }
        return instance;
    }

    public void saveInventory(string itemName)
    {
        SQLManager.GetInstance().AddItem(itemName, 1, 1);
    }

    public void saveDontDestoryInventory(string itemName)
    {
        string list = GetAllDontDestoryInventory();
        SQLManager.GetInstance().SetSave(DONT_DESTORY_KEY, 0, 0, list == string.Empty ? itemName : list + "," + itemName);
    }

    /// <summary>
    /// True when the current level's inventory held the item and one use was taken.
    /// </summary>
    public bool useInventory(string itemName)
    {
        if (SQLManager.GetInstance().GetItemCount(itemName) < 1)
        {
            return false;
        }
        SQLManager.GetInstance().UseItem(itemName);
        return true;
    }

    /// <summary>
    /// True when the kept list held the item; one entry of it is removed.
    /// </summary>
    public bool useDontDestoryInventory(string itemName)
    {
        List<string> items = new List<string>(GetAllDontDestoryInventory().Split(','));
        if (!items.Remove(itemName))
        {
            return false;
        }
        SQLManager.GetInstance().SetSave(DONT_DESTORY_KEY, 0, 0, string.Join(",", items.ToArray()));
        return true;
    }

    /// <summary>
    /// Comma list of the kept items, "" for none.
    /// </summary>
    public string GetAllDontDestoryInventory()
    {
        return SQLManager.GetInstance().GetSave(DONT_DESTORY_KEY) ?? string.Empty;
    }

    /// <summary>
    /// SQLManager.ChangePutItemState on the current level. The last number is not part of that
    /// save and is not used.
    /// </summary>
    public void ChangePutItemState(string itemName, int scene, bool value, int count)
    {
        SQLManager.GetInstance().ChangePutItemState(itemName, GameManager.cur_level, scene, value);
    }
}
