// Stand-in for the Soomla store: the catalogue classes the game builds, and a market that answers
// unpaid. Only a test may set the market to paid (StoreInventory.paidForTests).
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
		NonConsumableItem[] GetNonConsumableItems();
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}
	public class VirtualCurrency : VirtualItem { public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { } }
	public class VirtualCategory { }
	public abstract class PurchaseType { }
	public class MarketItem { public string ProductId; public double Price; }
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem { ProductId = productId, Price = price }; }
	}
	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}
	public abstract class VirtualGood : PurchasableVirtualItem { protected VirtualGood(string n, string d, string i, PurchaseType p) : base(n, d, i, p) { } }
	public class NonConsumableItem : PurchasableVirtualItem { public NonConsumableItem(string n, string d, string i, PurchaseType p) : base(n, d, i, p) { } }
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;
		public static void Initialize(IStoreAssets storeAssets) { assets = storeAssets; Engine.Output("[store] initialized, version " + storeAssets.GetVersion()); }
		public static void StartIabServiceInBg() { Engine.Output("[store] billing service started"); }
		public static void StopIabServiceInBg() { Engine.Output("[store] billing service stopped"); }
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks() { return SoomlaStore.assets.GetCurrencyPacks().ToList(); }
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, string> OnMarketPurchase;
	}

	public static class StoreInventory
	{
		/// <summary>Set by tests alone: the market then answers paid.</summary>
		public static bool paidForTests;

		/// <summary>
		/// Only currency packs are searched here, and First throws InvalidOperationException when
		/// no pack has the id, whereas Soomla's BuyItem looks up any purchasable item. Unless
		/// paidForTests is set, it asks no market, fires no event and just returns.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = SoomlaStore.assets.GetCurrencyPacks().First(p => p.ItemId == itemId);
			string product = ((PurchaseWithMarket)item.PurchaseType).MarketItem.ProductId;
			if (!paidForTests) { Engine.Output("[store] buy " + product + ": not paid"); return; }
			Engine.Output("[store] buy " + product + ": paid");
			if (StoreEvents.OnMarketPurchase != null) StoreEvents.OnMarketPurchase(item, product, "");
		}
	}
}
