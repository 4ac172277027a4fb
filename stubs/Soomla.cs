// Stand-in for the Soomla store and its market billing (namespaces Soomla, Soomla.Store): not Soomla,
// only what the game's scripts call. There is no market here: it answers every purchase unpaid, and
// only a test's own call (TestMarketPays) makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla
{
	public static class SoomlaUtils
	{
		public static void LogError(string tag, string message)
		{
			Debug.LogError(tag + " " + message);
		}
	}
}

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

	public class PurchaseWithMarket
	{
		public readonly string ProductId;
		public readonly double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public class PurchasableVirtualItem
	{
		public readonly string Name;
		public readonly string Description;
		public readonly string ItemId;
		public readonly PurchaseWithMarket PurchaseType;

		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class EquippableVG : LifetimeVG
	{
		public EquippableVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class UpgradeVG : LifetimeVG
	{
		public UpgradeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }

	public class VirtualCurrencyPack { }

	public class VirtualCategory { }

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped;
		public static Action<EquippableVG> OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported;
		public static Action OnBillingNotSupported;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action OnSoomlaStoreInitialized;
		public static Action<int> OnUnexpectedStoreError;
	}

	public static class SoomlaStore
	{
		static IStoreAssets assets;
		static bool restored;

		/// <summary>Set only by a test's own call: the market then pays for the purchases that follow.</summary>
		public static bool TestMarketPays;

		public static bool Initialized => assets != null;

		public static void Initialize(IStoreAssets storeAssets)
		{
			assets = storeAssets;
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		public static void RestoreTransactions()
		{
			// Both restore events fire at once and success is always reported, with no market
			// asked; Soomla itself reports the outcome only when the market answers.
			StoreEvents.OnRestoreTransactionsStarted?.Invoke();
			restored = true;
			StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		}

		public static bool TransactionsAlreadyRestored()
		{
			return restored;
		}

		/// <summary>
		/// Not part of Soomla: it gives null before Initialize or for an id that no good has, and
		/// it searches the goods only, not the currency packs.
		/// </summary>
		internal static PurchasableVirtualItem Find(string itemId)
		{
			return assets?.GetGoods().FirstOrDefault(good => good.ItemId == itemId);
		}

		/// <summary>
		/// Not part of Soomla: besides the assets, the restored flag and the test switch, it sets
		/// every event field of StoreEvents back to null, which drops every handler the game
		/// subscribed.
		/// </summary>
		internal static void Reset()
		{
			assets = null;
			restored = false;
			TestMarketPays = false;
			foreach (var field in typeof(StoreEvents).GetFields()) {
				field.SetValue(null, null);
			}
		}
	}

	public static class StoreInventory
	{
		/// <summary>True for an item of the store's assets that the market sells.</summary>
		public static bool CanAfford(string itemId)
		{
			return SoomlaStore.Find(itemId)?.PurchaseType != null;
		}

		/// <summary>Starts the purchase and gives the market's answer: cancelled, unless a test made it pay.</summary>
		public static void BuyItem(string itemId)
		{
			var item = SoomlaStore.Find(itemId);
			// An unknown id is only logged here; Soomla's StoreInventory.BuyItem throws
			// VirtualItemNotFoundException instead.
			if (item == null) {
				SoomlaUtils.LogError("SOOMLA StoreInventory", "no item with id " + itemId);
				return;
			}
			StoreEvents.OnItemPurchaseStarted?.Invoke(item);
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			if (!SoomlaStore.TestMarketPays) {
				Console.WriteLine("Market: " + item.Name + " not paid, purchase cancelled");
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
				return;
			}
			StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			StoreEvents.OnItemPurchased?.Invoke(item, "");
		}
	}
}
