/*
 * Describes the store catalogue that is passed to SoomlaStore.Initialize: two currencies, one
 * 1000-coin pack sold through the market, and four goods with their prices. The ids of the pack
 * and the goods come from GameData.Instance. They are read when the static fields are initialized
 * and read again in the constructor.
 */
using Soomla.Store;
using UnityEngine;

public class MyAssets : IStoreAssets {

    public const string COINS_CURRENCY_ID = "coin_currency_id";
    public const string BANANA_CURRENCY_ID = "banana_currency_id";
    
    public static string THOUSANDCOINSPACK_ID = GameData.Instance.virtualCurrencyPack1;
    
    public static string BAT_ID = GameData.Instance.inAppId1;
    public static string BALL_ID = GameData.Instance.inAppId2;
    public static string STADIUM_ID = GameData.Instance.inAppId3;
    
    public static string NOADS_ID = GameData.Instance.NOADS_ID;


    /// <summary>
    /// Reassigning the id strings here does not touch the pack and goods objects already built by
    /// the static initializers, which keep the ids read at that time.
    /// </summary>
    public MyAssets() {
        THOUSANDCOINSPACK_ID = GameData.Instance.virtualCurrencyPack1;

        BAT_ID = GameData.Instance.inAppId1;
        BALL_ID = GameData.Instance.inAppId2;
        STADIUM_ID = GameData.Instance.inAppId3;

        NOADS_ID = GameData.Instance.NOADS_ID;
    }

    // Virtual Currencies
    public static VirtualCurrency COINS = new VirtualCurrency(
        "Coins",
        "",
        COINS_CURRENCY_ID
        );
    
    public static VirtualCurrency BANANAS = new VirtualCurrency(
        "Banans",
        "",
        BANANA_CURRENCY_ID
        );
    
    // Virtual Currency Packs
    public static VirtualCurrencyPack THOUSANDCOINSPACK = new VirtualCurrencyPack(
        "1000 Coins Pack",
        "Get 1000 coins",
        THOUSANDCOINSPACK_ID,
        1000,
        "coin_currency_id",
        new PurchaseWithMarket(THOUSANDCOINSPACK_ID, 4.99)
        );


    // Virtual Goods
    public static VirtualGood BAT = new SingleUseVG(
        "BAT",
        "GET 1 BAT",
        BAT_ID,
        new PurchaseWithVirtualItem(COINS.ItemId, 250)
        );
    
    /// <summary>
    /// Costs 120 coins taken from the COINS balance. Like BAT at 250, it is single-use, so it can
    /// be bought again and each purchase adds one to its balance.
    /// </summary>
    public static VirtualGood BALL = new SingleUseVG ("BALL",
        "GET 1 BALL",	
        BALL_ID,
        new PurchaseWithVirtualItem(COINS.ItemId, 120)
        );

    /// <summary>
    /// Lifetime goods are owned once. No Ads sells through the market at 1.99, while STADIUM below
    /// costs 3000 coins.
    /// </summary>
    public static VirtualGood NOADS = new LifetimeVG(
        "No Ads",
        "Get no ads for life time",
        NOADS_ID,
        new PurchaseWithMarket(NOADS_ID , 1.99)
        );
    



    public static VirtualGood STADIUM = new LifetimeVG(
        "Stadium",
        "Get stadium for life time",
        STADIUM_ID,
        new PurchaseWithVirtualItem(COINS.ItemId, 3000)
        );
    
    public int GetVersion() {
        return 0;
    }
    
    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{COINS, BANANAS};
    }

    public VirtualGood[] GetGoods() {
        return new VirtualGood[]{BAT, BALL, NOADS, STADIUM};
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] { 
			THOUSANDCOINSPACK,
		};
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[]{};
    }
}
