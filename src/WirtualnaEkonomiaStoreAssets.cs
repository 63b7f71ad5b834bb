/*
 * Describes the in-app economy for the Soomla store: one coin currency and eight coin packs sold
 * through the platform market, with no goods, categories or non-consumable items. The store
 * queries the Get methods. Every pack is a static instance created once that refers to the
 * currency by its item id string, and each pack's market product id is the same string as its item
 * id.
 */
using Soomla.Store;

public class WirtualnaEkonomiaStoreAssets : IStoreAssets {

	/// <summary>
	/// The store is told the same version on every run; changing the catalogue does not change this
	/// number by itself.
	/// </summary>
	public int GetVersion() {
		return 0;
	}

	public VirtualCurrency[] GetCurrencies() {
		// The array holds the shared static instance, so every call returns the same currency
		// object in a fresh array.
		return new VirtualCurrency[]{COINS_CURRENCY};
	}

	public VirtualGood[] GetGoods() {
		// Empty arrays here, in GetCategories and in GetNonConsumableItems mean that only currency
		// packs are offered.
		return new VirtualGood[] {  };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// Packs are listed from cheapest to dearest, tier 1 to tier 8. A pack left out of this
		// array is not handed to the store, even though its static field exists.
		return new VirtualCurrencyPack[] { Tier1_CoinsPack, Tier2_CoinsPack, Tier3_CoinsPack, Tier4_CoinsPack,
                                            Tier5_CoinsPack, Tier6_CoinsPack, Tier7_CoinsPack, Tier8_CoinsPack};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
	
	public NonConsumableItem[] GetNonConsumableItems() {
		return new NonConsumableItem[]{};
	}
	
	
	
	/** STATIC FINALS **/
	
	public const string COINS_CURRENCY_ITEM_ID					= "currency_coins";

	/// <summary>
	/// Each pack id serves twice, as the Soomla item id and as the market product id in
	/// PurchaseWithMarket, so it must match the product set up on the market side.
	/// </summary>
	public const string Tier1_CoinsPack_ID 						= "CCJ_tier1_coins";
	public const string Tier2_CoinsPack_ID 						= "CCJ_tier2_coins";
	public const string Tier3_CoinsPack_ID 						= "CCJ_tier3_coins";
	public const string Tier4_CoinsPack_ID 						= "CCJ_tier4_coins";
	public const string Tier5_CoinsPack_ID						= "CCJ_tier5_coins";
	public const string Tier6_CoinsPack_ID						= "CCJ_tier6_coins";
	public const string Tier7_CoinsPack_ID						= "CCJ_tier7_coins";
	public const string Tier8_CoinsPack_ID						= "CCJ_tier8_coins";
	
	/** Virtual Currencies **/
	
	public static VirtualCurrency COINS_CURRENCY = new VirtualCurrency(
		"Coins",
		"",
		COINS_CURRENCY_ITEM_ID);



	/** Virtual Coins packs **/
	
	public static VirtualCurrencyPack Tier1_CoinsPack = new VirtualCurrencyPack(
		"200 000",                                       				// name
		"",                                                             // description
		Tier1_CoinsPack_ID,                                         	// item id
		200000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier1_CoinsPack_ID, 0.99));    // purchase type
	
	/// <summary>
	/// Every pack repeats the same six arguments. The displayed name is only text, while the
	/// integer is the amount of currency in the pack, so both must be edited together. For example,
	/// tier 1 gives 200,000 coins for 0.99, about 202,000 per unit of price.
	/// </summary>
	public static VirtualCurrencyPack Tier2_CoinsPack = new VirtualCurrencyPack(
		"450 000",                                       				// name
		"",                                                             // description
		Tier2_CoinsPack_ID,                                         	// item id
		450000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier2_CoinsPack_ID, 1.99));    // purchase type
	
	/// <summary>
	/// Tier 3 gives 1,000,000 coins for 2.99, about 334,000 per unit of price.
	/// </summary>
	public static VirtualCurrencyPack Tier3_CoinsPack = new VirtualCurrencyPack(
		"1 000 000",                                       				// name
		"",                                                             // description
		Tier3_CoinsPack_ID,                                         	// item id
		1000000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier3_CoinsPack_ID, 2.99));    // purchase type
	
	/// <summary>
	/// Prices rise by exactly 1.00 per tier from 0.99, while amounts grow faster, so coins per unit
	/// of price climb with each tier.
	/// </summary>
	public static VirtualCurrencyPack Tier4_CoinsPack = new VirtualCurrencyPack(
		"2 500 000",                                       				// name
		"",                                                             // description
		Tier4_CoinsPack_ID,                                         	// item id
		2500000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier4_CoinsPack_ID, 3.99));    // purchase type
	
	public static VirtualCurrencyPack Tier5_CoinsPack = new VirtualCurrencyPack(
		"6 000 000",                                       				// name
		"",                                                             // description
		Tier5_CoinsPack_ID,                                         	// item id
		6000000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier5_CoinsPack_ID, 4.99));    // purchase type
	
	/// <summary>
	/// Static fields initialise in textual order, but the packs use only compile-time constants, so
	/// reordering them does not change their values.
	/// </summary>
	public static VirtualCurrencyPack Tier6_CoinsPack = new VirtualCurrencyPack(
		"15 000 000",                                       			// name
		"",                                                             // description
		Tier6_CoinsPack_ID,                                         	// item id
		15000000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier6_CoinsPack_ID, 5.99));    // purchase type
	
	public static VirtualCurrencyPack Tier7_CoinsPack = new VirtualCurrencyPack(
		"35 000 000",                                       			// name
		"",                                                             // description
		Tier7_CoinsPack_ID,                                         	// item id
		35000000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier7_CoinsPack_ID, 6.99));    // purchase type
	
	/// <summary>
	/// Tier 8 gives 80,000,000 coins for 7.99, about 10,000,000 per unit of price.
	/// </summary>
	public static VirtualCurrencyPack Tier8_CoinsPack = new VirtualCurrencyPack(
		"80 000 000",                                       			// name
		"",                                                             // description
		Tier8_CoinsPack_ID,                                         	// item id
		80000000,                                                       // number of currencies in the pack
		COINS_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
		new PurchaseWithMarket(Tier8_CoinsPack_ID, 7.99));    // purchase type
	
}
