using System.Collections.Generic;

/// <summary>
/// Item name texts by item object name from Resources/Data/itemInfo, in otherInfo's row form.
/// </summary>
public class readItemData {
    static Dictionary<string, Dictionary<string, string>> langhuageDire;
    public static string getInfo(string itemName) {
        return otherInfo.getInfo(ref langhuageDire, "Data/itemInfo", itemName);
    }
}
