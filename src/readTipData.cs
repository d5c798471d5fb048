using System.Collections.Generic;

/// <summary>
/// Hint page texts from Resources/Data/tipInfo, in otherInfo's row form, with ids written as
/// level_page, e.g. "2_3" for page 3 of level 2.
/// </summary>
public class readTipData {
    static Dictionary<string, Dictionary<string, string>> langhuageDire;
    public static string getInfo(int level, int page) {
        return otherInfo.getInfo(ref langhuageDire, "Data/tipInfo", level + "_" + page);
    }
}
