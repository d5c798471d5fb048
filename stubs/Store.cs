// Stand-in for the app store's billing service, not a store: it initializes at once, gives a price
// for every product, and answers every purchase and restore unpaid. Only a test's own SetPaid call
// makes a product paid; no start, setting or class of the game calls it.
using System;
using System.Collections.Generic;

public static class Store
{
    static readonly HashSet<string> paid = new HashSet<string>();

    public static void Initialize(Action onReady) { onReady(); }

    public static string GetPrice(string productId) { return "$0.99"; }

    public static void Purchase(string productId, Action<bool> onResult) { onResult(paid.Contains(productId)); }

    /// <summary>Answers the products that are paid (none unless a test paid some).</summary>
    public static void Restore(Action<List<string>> onRestored) { onRestored(new List<string>(paid)); }

    /// <summary>For tests only: makes a product paid, or unpaid again.</summary>
    public static void SetPaid(string productId, bool isPaid = true) { if (isPaid) paid.Add(productId); else paid.Remove(productId); }
}
