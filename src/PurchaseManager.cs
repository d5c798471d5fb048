using UnityEngine;

/// <summary>
/// In-app purchases over the app store's billing service (Store). The first GetInstance starts the
/// store. A paid product is delivered to the gold or PlayerPrefs key the game reads and the waiting
/// overlay closes; an unpaid answer goes to GameManager.Failed, which closes it too.
/// </summary>
public class PurchaseManager
{
    private static PurchaseManager instance;

    public static PurchaseManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PurchaseManager();
            Store.Initialize(storeReady);
        }
        return instance;
    }

    static void storeReady()
    {
        GameManager.storeInitOk = true;
        if (homePanel.instance != null)
        {
            homePanel.instance.storeIsInitOk();
        }
    }

    /// <summary>
    /// The hint product of a level, e.g. "level4", as buyLevelHelp names it.
    /// </summary>
    public static string GetProductName(int level)
    {
        return "level" + level;
    }

    public string GetPrice(string productId)
    {
        return Store.GetPrice(productId);
    }

    public void Buyproduct(string productId)
    {
        Store.Purchase(productId, delegate (bool paid)
        {
            if (paid)
            {
                deliver(productId);
            }
            else
            {
                GameManager.GetInstance().Failed();
            }
        });
    }

    /// <summary>
    /// Gold and mini-game skips are used up when bought, so only the other products come back.
    /// </summary>
    public void Restore()
    {
        Store.Restore(delegate (System.Collections.Generic.List<string> paid)
        {
            paid.RemoveAll(id => id == "coins" || id == "kbyl_gamepass");
            foreach (string id in paid)
            {
                deliver(id);
            }
            if (paid.Count == 0)
            {
                GameManager.GetInstance().Failed();
            }
        });
    }

    void deliver(string productId)
    {
        if (productId == "coins")
        {
            GameManager.GetInstance().AddGold(20);
        }
        else if (productId == "all_tips1")
        {
            PlayerPrefs.SetInt("allTip", 1);
        }
        else if (productId == "remove_ads")
        {
            GameManager.GetInstance().RestoreAds();
        }
        else if (productId == "kbyl_gamepass")
        {
            PlayerPrefs.SetInt("xiaoGamePass" + GameManager.xiaoGame, 1);
            if (GameManager.xiaoGameTR != null)
            {
                GameManager.xiaoGameTR.GetComponent<baseGuizi>().onOpen();
            }
        }
        else if (productId.StartsWith("level"))
        {
            PlayerPrefs.SetInt("allTips" + productId.Substring(5), 1);
        }
        GameManager.GetInstance().closeWaiting();
    }
}
