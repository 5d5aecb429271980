// Replacement for the Simple IAP System (SIS) billing package: only what the game's scripts call.
// A billing stand-in: there is no store, so every purchase fails and nothing counts as bought;
// nothing outside the tests can mark an item bought.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SIS
{
    /// <summary>One product shown in the shop.</summary>
    public class IAPItem : MonoBehaviour
    {
        public string productId = "";
        /// <summary>The item's position in its scroll rect.</summary>
        public int indexInRect;

        public void IsSelected(bool thisSelect)
        {
            ShopManager.RaiseSelection(productId, thisSelect);
        }

        /// <summary>Asks the (absent) store to buy this item; see IAPManager.PurchaseProduct.</summary>
        public void Purchase() { IAPManager.PurchaseProduct(productId); }
    }

    public class ShopManager : MonoBehaviour
    {
        static ShopManager instance;
        public Text messageText;

        public static event Action<string> itemSelectedEvent;
        public static event Action<string> itemDeselectedEvent;

        void Awake() { instance = this; }

        public static ShopManager GetInstance() { return instance; }

        /// <summary>The IAPItem in the scene (active or not) with that product id, or null.</summary>
        public static IAPItem GetIAPItem(string id)
        {
            return Engine.AllObjects().Where(g => g.Live).SelectMany(g => g.GetComponents<IAPItem>())
                .FirstOrDefault(i => i.productId == id);
        }

        public static void ShowMessage(string text)
        {
            if (instance != null && instance.messageText != null) instance.messageText.text = text;
            Debug.Log(text);
        }

        internal static void RaiseSelection(string id, bool selected)
        {
            if (selected) itemSelectedEvent?.Invoke(id); else itemDeselectedEvent?.Invoke(id);
        }
    }

    public class IAPManager : MonoBehaviour
    {
        public static bool isDebug;
        public static event Action<string> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;

        /// <summary>There is no store here: every purchase fails with a message.</summary>
        public static void PurchaseProduct(string id)
        {
            if (isDebug) Debug.Log("IAPManager: purchase of " + id + " requested; no store available.");
            purchaseFailedEvent?.Invoke("Purchase failed: the store is not available.");
        }
    }

    /// <summary>What the player owns: nothing, as no store sells anything here.</summary>
    public static class DBManager
    {
        static readonly HashSet<string> purchased = new HashSet<string>();

        public static bool isPurchased(string id) { return id != null && purchased.Contains(id); }
    }
}
