// Stand-in for the Soomla store (Soomla.Store): StoreInfo is filled from the IStoreAssets given to
// SoomlaStore.Initialize and balances live in memory. A PurchaseWithVirtualItem buys with the
// currency; a PurchaseWithMarket goes to Billing.cs, which answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name, Description, ItemId;
        protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }

        /// <summary>Adds to the balance and raises the balance event; returns the new balance.</summary>
        internal virtual int Give(int amount)
        {
            int balance = StoreInventory.GetItemBalance(ItemId) + amount;
            StoreInventory.balances[ItemId] = balance;
            return balance;
        }
    }

    public abstract class PurchaseType
    {
        internal PurchasableVirtualItem item;
        internal abstract bool CanAfford();
        internal abstract void Buy();
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public readonly PurchaseType PurchaseType;
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
            purchaseType.item = this;
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
        internal override int Give(int amount)
        {
            int balance = base.Give(amount);
            StoreEvents.CurrencyBalanceChanged(this, balance, amount);
            return balance;
        }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public readonly int CurrencyAmount;
        public readonly string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
        internal override int Give(int amount) { return StoreInfo.Find(CurrencyItemId).Give(CurrencyAmount * amount); }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
        internal override int Give(int amount)
        {
            int balance = base.Give(amount);
            StoreEvents.GoodBalanceChanged(this, balance, amount);
            return balance;
        }
    }

    /// <summary>Each purchase adds one.</summary>
    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>Owned once, for good.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
        internal override int Give(int amount)
        {
            return StoreInventory.GetItemBalance(ItemId) > 0 ? 1 : base.Give(1);
        }
    }

    public class EquippableVG : LifetimeVG
    {
        public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class UpgradeVG : LifetimeVG
    {
        public UpgradeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCategory { }

    public class PurchaseWithVirtualItem : PurchaseType
    {
        readonly string targetItemId;
        readonly int amount;
        public PurchaseWithVirtualItem(string targetItemId, int amount) { this.targetItemId = targetItemId; this.amount = amount; }

        internal override bool CanAfford() { return StoreInventory.GetItemBalance(targetItemId) >= amount; }

        internal override void Buy()
        {
            StoreEvents.ItemPurchaseStarted(item);
            if (!CanAfford())
            {
                // When funds are short, this stub logs and returns after OnItemPurchaseStarted has
                // been raised, while Soomla's StoreInventory.BuyItem throws
                // InsufficientFundsException instead.
                Debug.Log("Not enough " + targetItemId + " for " + item.Name);
                return;
            }
            StoreInfo.Find(targetItemId).Give(-amount);
            item.Give(1);
            StoreEvents.ItemPurchased(item, "");
        }
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public readonly string ProductId;
        public readonly double Price;
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }

        internal override bool CanAfford() { return true; }

        internal override void Buy()
        {
            StoreEvents.MarketPurchaseStarted(item);
            if (Billing.Purchase(ProductId)) item.Give(1);
            else StoreEvents.MarketPurchaseCancelled(item);
        }
    }

    public static class StoreInfo
    {
        public static List<VirtualCurrency> Currencies { get; private set; } = new List<VirtualCurrency>();
        public static List<VirtualGood> Goods { get; private set; } = new List<VirtualGood>();
        static List<VirtualItem> all = new List<VirtualItem>();

        static StoreInfo() { Host.OnReset += () => Load(null); }

        internal static void Load(IStoreAssets assets)
        {
            Currencies = assets == null ? new List<VirtualCurrency>() : assets.GetCurrencies().ToList();
            Goods = assets == null ? new List<VirtualGood>() : assets.GetGoods().ToList();
            all = Currencies.Cast<VirtualItem>().Concat(Goods).Concat(assets == null ? new VirtualCurrencyPack[0] : assets.GetCurrencyPacks()).ToList();
        }

        internal static VirtualItem Find(string itemId) { return all.FirstOrDefault(i => i.ItemId != null && i.ItemId == itemId); }
    }

    public static class StoreInventory
    {
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        static StoreInventory() { Host.OnReset += balances.Clear; }

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return itemId != null && balances.TryGetValue(itemId, out balance) ? balance : 0;
        }

        public static void GiveItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.Find(itemId);
            // An unknown item id only logs an error here, in GiveItem, CanAfford and BuyItem,
            // while Soomla throws VirtualItemNotFoundException for it.
            if (item == null) Debug.LogError("No store item " + itemId);
            else item.Give(amount);
        }

        public static bool CanAfford(string itemId)
        {
            var item = StoreInfo.Find(itemId) as PurchasableVirtualItem;
            if (item == null) Debug.LogError("No store item " + itemId);
            return item != null && item.PurchaseType.CanAfford();
        }

        public static void BuyItem(string itemId)
        {
            var item = StoreInfo.Find(itemId) as PurchasableVirtualItem;
            if (item == null) Debug.LogError("No store item " + itemId);
            else item.PurchaseType.Buy();
        }
    }

    public static class SoomlaStore
    {
        static bool restored;

        static SoomlaStore() { Host.OnReset += () => { Initialized = false; restored = false; }; }

        public static bool Initialized { get; private set; }

        public static void Initialize(IStoreAssets assets)
        {
            StoreInfo.Load(assets);
            Initialized = true;
            StoreEvents.SoomlaStoreInitialized();
        }

        public static bool TransactionsAlreadyRestored() { return restored; }

        /// <summary>The billing stand-in holds no past purchases, so nothing is restored.</summary>
        public static void RestoreTransactions()
        {
            StoreEvents.RestoreTransactionsStarted();
            restored = true;
            StoreEvents.RestoreTransactionsFinished(true);
        }
    }

    public static class StoreEvents
    {
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled;
        public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static event Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
        public static event Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
        public static event Action OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted, OnSoomlaStoreInitialized;
        public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;
        public static event Action<bool> OnRestoreTransactionsFinished;
        public static event Action<int> OnUnexpectedStoreError;

        static StoreEvents()
        {
            Host.OnReset += () =>
            {
                OnMarketPurchase = null; OnMarketRefund = OnMarketPurchaseStarted = OnItemPurchaseStarted = OnMarketPurchaseCancelled = null;
                OnItemPurchased = null; OnGoodEquipped = OnGoodUnEquipped = null; OnGoodUpgrade = null;
                OnBillingSupported = OnBillingNotSupported = OnRestoreTransactionsStarted = OnSoomlaStoreInitialized = null;
                OnCurrencyBalanceChanged = null; OnGoodBalanceChanged = null; OnRestoreTransactionsFinished = null; OnUnexpectedStoreError = null;
            };
        }

        internal static void SoomlaStoreInitialized() { if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized(); }
        internal static void ItemPurchaseStarted(PurchasableVirtualItem i) { if (OnItemPurchaseStarted != null) OnItemPurchaseStarted(i); }
        internal static void ItemPurchased(PurchasableVirtualItem i, string payload) { if (OnItemPurchased != null) OnItemPurchased(i, payload); }
        internal static void MarketPurchaseStarted(PurchasableVirtualItem i) { if (OnMarketPurchaseStarted != null) OnMarketPurchaseStarted(i); }
        internal static void MarketPurchaseCancelled(PurchasableVirtualItem i) { if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(i); }
        internal static void CurrencyBalanceChanged(VirtualCurrency c, int balance, int added) { if (OnCurrencyBalanceChanged != null) OnCurrencyBalanceChanged(c, balance, added); }
        internal static void GoodBalanceChanged(VirtualGood g, int balance, int added) { if (OnGoodBalanceChanged != null) OnGoodBalanceChanged(g, balance, added); }
        internal static void RestoreTransactionsStarted() { if (OnRestoreTransactionsStarted != null) OnRestoreTransactionsStarted(); }
        internal static void RestoreTransactionsFinished(bool success) { if (OnRestoreTransactionsFinished != null) OnRestoreTransactionsFinished(success); }
    }
}
