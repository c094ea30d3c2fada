/*
 * Drives the store screen. On Start it initializes SoomlaStore with MyAssets if needed, gives a
 * banana reward that is not yet owned, shows balances and adds coins; buttons call BuyItem or
 * RestoreTransaction. Results come back through EventHandler, which sets the static isPurchased,
 * isTransactionRestored and inAppID fields. Update polls those fields each frame, records the
 * purchase in PlayerPrefs and refreshes the text. Displayed balances come from StoreInventory,
 * while PlayerPrefs keys separately count or mark bought items.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using Soomla.Store;
using Soomla;

public class StoreHandler : MonoBehaviour {
    public enum InAppID {
        BALL,
        BAT,
        NOADS,
        STADIUM,
        THOUSCOINS,
        DEFAULT
    }
    
    public Text coinsText;
    public Text bananaText;
    
    /// <summary>
    /// Filled in Awake and paired by index with StoreInfo.Goods in UpdateUI, so it needs at least
    /// one entry per good.
    /// </summary>
    [HideInInspector]
    public List<GameObject> goodstext;
    
    private Reward firstLaunch_BananaAward;
    
    private EventHandler eventHandler;
    
    /// <summary>
    /// Written by EventHandler and read and cleared in Update, shared through the class rather than
    /// through an instance.
    /// </summary>
    public static bool isPurchased;
    public static bool isTransactionRestored;
    
    public static InAppID inAppID;
    /// <summary>
    /// Sorting by name fixes the order, so the tagged text objects must be named to sort in the
    /// same order that StoreInfo.Goods enumerates the goods.
    /// </summary>
    private void Awake() {
        goodstext = GameObject.FindGameObjectsWithTag("GoodsBalanceText")
            .OrderBy(go => go.name)
                .ToList();
        
    }

    private void Start() {
        eventHandler = new EventHandler();
        //Initialize the store controller.
        if (!SoomlaStore.Initialized) {
            SoomlaStore.Initialize(new MyAssets());
        }
        isPurchased = false;
        inAppID = InAppID.DEFAULT;

        firstLaunch_BananaAward = new VirtualItemReward("banana_award",
                                                        "50 Bananas Award",
                                                        MyAssets.BANANA_CURRENCY_ID,
                                                        50
        );
        
        // The reward is given only when at least one currency is registered and the reward is not
        // marked owned, so an owned reward is not given again.
        if(StoreInfo.Currencies.Count > 0 && !firstLaunch_BananaAward.Owned) {
            firstLaunch_BananaAward.Give();
        }
        
        // UpdateUI runs before the 100 coins are added, so the shown coin count leaves them out
        // until the next refresh. The coins are added on every Start.
        UpdateUI();
        StoreInventory.GiveItem(MyAssets.COINS_CURRENCY_ID, 100);
    }

    private void Update() {
        // Both flags are cleared before processing, so one frame handles a purchase and a restore
        // together with a single update.
        if(isPurchased || isTransactionRestored) {
            isPurchased = false;
            isTransactionRestored = false;
            UpdateInApStatus();
            UpdateUI();
        }

        
    }
    
    /// <summary>
    /// For example, with no "bat" key, GetInt returns 0 and the count becomes 1. NOADS, STADIUM and
    /// THOUSCOINS set their key to 1, so repeats are not counted, and DEFAULT matches no case.
    /// Resetting inAppID afterwards stops a later restore from counting this item again.
    /// </summary>
    private void UpdateInApStatus() {
        switch (inAppID) {

            case InAppID.BAT:
                PlayerPrefs.SetInt("bat", PlayerPrefs.GetInt("bat") + 1);
                break;
                
            case InAppID.BALL:
                PlayerPrefs.SetInt("ball", PlayerPrefs.GetInt("ball") + 1);
                break;
                
            case InAppID.NOADS:
                PlayerPrefs.SetInt("noAds", 1);
                break;
                
            case InAppID.STADIUM:
                PlayerPrefs.SetInt("stadium", 1);
                break;
                
            case InAppID.THOUSCOINS:
                PlayerPrefs.SetInt("thousandCoins", 1);
                break;
        }

        inAppID = InAppID.DEFAULT;
        
    }
    
    //Updates the coins and bananas balance text
    private void UpdateUI() {
        coinsText.text = "Coins: " + StoreInventory.GetItemBalance(MyAssets.COINS_CURRENCY_ID).ToString();
        bananaText.text = "Bananas: " + StoreInventory.GetItemBalance(MyAssets.BANANA_CURRENCY_ID).ToString();

        
        // An index past the end of goodstext throws ArgumentOutOfRangeException, so having fewer
        // tagged texts than goods stops this loop partway.
        int count = 0;
        foreach (VirtualGood good in StoreInfo.Goods) {
            goodstext[count].GetComponent<Text>().text = "You Have: " + StoreInventory.GetItemBalance(good.ItemId);
            count++;
        }
        
    }
    
    /// <summary>
    /// Values 1 to 5 map to BAT, BALL, NOADS, STADIUM and the coin pack; any other value does
    /// nothing. Each case checks CanAfford first and logs instead of buying when it returns false.
    /// </summary>
    public void BuyItem(int itemID) {
 
        switch(itemID) {

            case 1:
                Debug.Log(MyAssets.BAT.Name + "'s button clicked");
                if (StoreInventory.CanAfford(MyAssets.BAT_ID)) {
                    Debug.Log(MyAssets.BAT.Name + " purchase in progress");
                    StoreInventory.BuyItem(MyAssets.BAT_ID);
                }
                else {
                    Debug.Log("Can not afford.");
                }
                break;
            case 2:
                Debug.Log(MyAssets.BALL.Name + "'s button clicked");
                if (StoreInventory.CanAfford(MyAssets.BALL_ID)) {
                    Debug.Log(MyAssets.BALL.Name + " purchase in progress");
                    StoreInventory.BuyItem(MyAssets.BALL_ID);
                }
                else {
                    Debug.Log("Can not afford.");
                }
                break;
            case 3:
                Debug.Log(MyAssets.NOADS.Name + "'s button clicked");
                if (StoreInventory.CanAfford(MyAssets.NOADS_ID)) {
                    Debug.Log(MyAssets.NOADS.Name + " purchase in progress");
                    StoreInventory.BuyItem (MyAssets.NOADS_ID);
                }
                else {
                    Debug.Log("Can not afford.");
                }
                break;
            case 4:
                Debug.Log(MyAssets.STADIUM.Name + "'s button clicked");
                if (StoreInventory.CanAfford(MyAssets.STADIUM_ID)) {
                    Debug.Log(MyAssets.STADIUM.Name + " purchase in progress");
                    StoreInventory.BuyItem (MyAssets.STADIUM_ID);
                }
                else {
                    Debug.Log("Can not afford.");
                }
                break;
            case 5:
                Debug.Log(MyAssets.THOUSANDCOINSPACK.Name + "'s button clicked");
                if (StoreInventory.CanAfford(MyAssets.THOUSANDCOINSPACK_ID)) {
                    Debug.Log(MyAssets.THOUSANDCOINSPACK.Name + " purchase in progress");
                    StoreInventory.BuyItem (MyAssets.THOUSANDCOINSPACK_ID);
                }
                else {
                    Debug.Log("Can not afford.");
                }
                break;
        }
    }
    
    public void RestoreTransaction() {
        // Logs whether a restore already happened, then starts one. Its result arrives in
        // EventHandler.onRestoreTransactionsFinished.
        Debug.Log("Restore status: " + SoomlaStore.TransactionsAlreadyRestored().ToString());
        SoomlaStore.RestoreTransactions();
    }
    
}
