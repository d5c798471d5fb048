/*
 * On each enable, shows the first child only when every event of the page chosen by pageIndex has
 * been recorded in PlayerPrefs. The seven static page checks are public, so other code can query
 * page completion directly.
 */
using UnityEngine;

public class showXiongShou : MonoBehaviour {
    public int pageIndex;
	// Use this for initialization
	void OnEnable () {
        if (check()) {
            transform.GetChild(0).gameObject.SetActive(true);
        } else {
            transform.GetChild(0).gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// pageIndex 0 or any value outside 1 to 7 returns false, so the child stays hidden.
    /// </summary>
    bool check() {
        if (pageIndex == 0) {
            return false;
        } else if (pageIndex == 1) {
            return page1IsOK();
        } else if (pageIndex == 2) {
            return page2IsOK();
        } else if (pageIndex == 3) {
            return page3IsOK();
        } else if (pageIndex == 4) {
            return page4IsOK();
        } else if (pageIndex == 5) {
            return page5IsOK();
        } else if (pageIndex == 6) {
            return page6IsOK();
        } else if (pageIndex == 7) {
            return page7IsOK();
        }
        return false;
    }
    /// <summary>
    /// Each enum value's name is used as a PlayerPrefs key. The page counts as done only if every
    /// key holds a nonzero value, so one missing or zero key gives false and an empty enum gives
    /// true.
    /// </summary>
    public static bool page1IsOK() {
        foreach (EventName_1page i in System.Enum.GetValues(typeof(EventName_1page))) {
            if(PlayerPrefs.GetInt(i.ToString(),0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule as page1IsOK, applied to the page 2 event names.
    /// </summary>
    public static bool page2IsOK() {
        foreach (EventName_2page i in System.Enum.GetValues(typeof(EventName_2page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule, applied to the page 3 event names.
    /// </summary>
    public static bool page3IsOK() {
        foreach (EventName_3page i in System.Enum.GetValues(typeof(EventName_3page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule, applied to the page 4 event names.
    /// </summary>
    public static bool page4IsOK() {
        foreach (EventName_4page i in System.Enum.GetValues(typeof(EventName_4page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule, applied to the page 5 event names.
    /// </summary>
    public static bool page5IsOK() {
        foreach (EventName_5page i in System.Enum.GetValues(typeof(EventName_5page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule, applied to the page 6 event names.
    /// </summary>
    public static bool page6IsOK() {
        foreach (EventName_6page i in System.Enum.GetValues(typeof(EventName_6page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same rule, applied to the page 7 event names.
    /// </summary>
    public static bool page7IsOK() {
        foreach (EventName_7page i in System.Enum.GetValues(typeof(EventName_7page))) {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 0) {
                return false;
            }
        }
        return true;
    }

}
