/*
 * Relays Soomla store events to the game. The constructor subscribes one method per StoreEvents
 * event; most handlers only log or do nothing, and two write static fields on StoreHandler.
 * onItemPurchased sets StoreHandler.isPurchased and records which item was bought in
 * StoreHandler.inAppID, and onRestoreTransactionsFinished sets StoreHandler.isTransactionRestored.
 * StoreHandler.Update polls those fields on a later frame and applies them. Nothing here reads the
 * fields back or unsubscribes.
 */
using System.Collections.Generic;

using UnityEngine;

using Soomla;
using Soomla.Store;

public class EventHandler : MonoBehaviour {

    /// <summary>
    /// Registers to certain Store events.
    /// </summary>
    public EventHandler () {
        // Using StoreEvents you can react to what's happening in the Store.

        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketRefund += onMarketRefund;
        StoreEvents.OnItemPurchased += onItemPurchased;
        StoreEvents.OnGoodEquipped += onGoodEquipped;
        StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
        StoreEvents.OnGoodUpgrade += onGoodUpgrade;
        StoreEvents.OnBillingSupported += onBillingSupported;
        StoreEvents.OnBillingNotSupported += onBillingNotSupported;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;   
    }
    
    /// <summary>
    /// Only logs the code under the ExampleEventHandler tag. No state changes, so StoreHandler is
    /// not told about the failure.
    /// </summary>
    public void onUnexpectedStoreError(int errorCode) {
        SoomlaUtils.LogError ("ExampleEventHandler", "error with code: " + errorCode);
    }
    
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload,
                                 Dictionary<string, string> extra) {
        Debug.Log ("market purchase end for: " + pvi.Name);
    }
    
    public void onMarketRefund(PurchasableVirtualItem pvi) {
        Debug.Log ("Market Refund.");
    }
    
    /// <summary>
    /// Raises isPurchased first, then maps the bought item's id to an InAppID; StoreHandler.Update
    /// later clears the flag and acts on inAppID. For example, buying the item whose id equals
    /// MyAssets.BAT_ID leaves inAppID at BAT, which later adds one to the "bat" PlayerPrefs count.
    /// An id that matches none of the five branches leaves inAppID as it was, normally DEFAULT, so
    /// only the UI gets refreshed.
    /// </summary>
    public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
        StoreHandler.isPurchased = true;
        
        
        if (pvi.ItemId == MyAssets.BAT_ID) {
            StoreHandler.inAppID = StoreHandler.InAppID.BAT;
        }
        
        else if (pvi.ItemId == MyAssets.BALL_ID) {
            StoreHandler.inAppID = StoreHandler.InAppID.BALL;
        }
        
        else if (pvi.ItemId == MyAssets.NOADS_ID) {
            StoreHandler.inAppID = StoreHandler.InAppID.NOADS;
        }
        
        else if (pvi.ItemId == MyAssets.STADIUM_ID) {
            StoreHandler.inAppID = StoreHandler.InAppID.STADIUM;
        }
        
        else if (pvi.ItemId == MyAssets.THOUSANDCOINSPACK_ID) {
            StoreHandler.inAppID = StoreHandler.InAppID.THOUSCOINS;
        }

        
        Debug.Log (pvi.Name + " purchased.");
    }
    
    public void onGoodEquipped (EquippableVG good) {
        // player equipped good
    }
    
    public void onGoodUnequipped (EquippableVG good) {
        // player unequipped good
    }
    
    public void onGoodUpgrade (VirtualGood good, UpgradeVG currentUpgrade) {
        // player upgraded good
    }
    
    public void onBillingSupported () {
        // billing is supported
    }
    
    public void onBillingNotSupported () {
        // billing isn't supported
    }
    
    public void onMarketPurchaseStarted (PurchasableVirtualItem pvi) {
        Debug.Log ("market purchase started for: " + pvi.Name);
    }
    
    public void onItemPurchaseStarted (PurchasableVirtualItem pvi) {
        Debug.Log (pvi.Name + "'s purchase started.");
    }
    
    public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi) {
        Debug.Log ("Market purchased cancelled.");
    }
    
    public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded) {
        // currency balance changed
    }
    
    public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded) {
        // good balance changed
    }
    
    public void onRestoreTransactionsStarted () {
        Debug.Log ("Restore Started.");
    }
    
    /// <summary>
    /// Passing success through means a failed restore leaves the flag false, and
    /// StoreHandler.Update does nothing for it.
    /// </summary>
    public void onRestoreTransactionsFinished (bool success) {
        Debug.Log ("Restore Ended.");
        StoreHandler.isTransactionRestored = success;
    }
    
    public void onSoomlaStoreInitialized() {
        // the store controller is initialized and loaded
    }
}
