/*
 * Declares the whole shop catalogue that the SOOMLA store reads through IStoreAssets: one soft
 * currency, eight goods priced in it, three real-money packs that add to it, and three categories
 * that group the goods. Every good and pack refers to the currency only by its item id string,
 * never by the TIPPERZ_CURRENCY object. Categories also hold item id strings, which must match the
 * goods' ids. All items are static fields built once when the class initialises. The getter
 * methods at the end wrap those same instances in new arrays on each call.
 */
using System.Collections.Generic;

namespace Soomla.Example
{
    public class Tipperz : IStoreAssets
    {
        /// <summary>
        /// Shared key that ties the currency to every price and pack below. They all use this
        /// constant, so changing the value here moves all of them together.
        /// </summary>
        public const string TIPPERZ_CURRENCY_ITEM_ID = "currency_tipperz";

        public static VirtualCurrency TIPPERZ_CURRENCY = new VirtualCurrency(
            "Tipperz",
            string.Empty,
            TIPPERZ_CURRENCY_ITEM_ID
        );

        public const string GYM_GOOD_ITEM_ID = "item_124";

        /// <summary>
        /// LifetimeVG is bought once and kept, which fits an unlockable level. At 5000 each, one
        /// 20000 booster pack unlocks both levels and leaves 10000.
        /// </summary>
        public static VirtualGood GYM_GOOD = new LifetimeVG(
            "Gym",                                                        // name
            string.Empty,                                               // description
            GYM_GOOD_ITEM_ID,  													// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 5000)	// the way this virtual good is purchased
        );

        public const string CLASSROOM_GOOD_ITEM_ID = "item_119";

        public static VirtualGood CLASSROOM_GOOD = new LifetimeVG(
            "Classroom",                                                          // name
            string.Empty,                                                       // description
            CLASSROOM_GOOD_ITEM_ID,  														// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 5000)			// the way this virtual good is purchased
        );

        public const string FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID = "item_92";

        /// <summary>
        /// SingleUseVG can be bought again and again, and each purchase adds one to stock to be
        /// used up. At 100 this is the cheapest good, so one booster pack buys 200 of them.
        /// </summary>
        public static VirtualGood FORTUNE_TELLER_TOKEN_GOOD = new SingleUseVG(
            "Fortune Teller Token",		// name
            "More fortune for you!",	// description
            FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID,  			// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 100)	// the way this virtual good is purchased
        );

        public const string HALL_PASS_GOOD_ITEM_ID = "item_82";

        /// <summary>
        /// At 1000 each, a 20000 booster pack buys 20 of this or of any other power-up at the same
        /// price.
        /// </summary>
        public static VirtualGood HALL_PASS_GOOD = new SingleUseVG(
            "Hall Pass",		// name
            "Restart where you fell",	// description
            HALL_PASS_GOOD_ITEM_ID,  			// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)	// the way this virtual good is purchased
        );

        public const string SHIELD_GOOD_ITEM_ID = "item_107";

        public static VirtualGood SHIELD_GOOD = new SingleUseVG(
            "Shield",				// name
            "Even protects you from angry hamsters!",	// description
            SHIELD_GOOD_ITEM_ID,  					// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)	// the way this virtual good is purchased
        );

        public const string MAGNET_GOOD_ITEM_ID = "item_102";

        public static VirtualGood MAGNET_GOOD = new SingleUseVG(
            "Magnet",			// name
			"Not just for your fridge.",	// description
            MAGNET_GOOD_ITEM_ID,  	// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)	// the way this virtual good is purchased
        );

        public const string HEAD_START_GOOD_ITEM_ID = "item_97";

        public static VirtualGood HEAD_START_GOOD = new SingleUseVG(
			"Head Start",			// name
			"Everyone needs a helping hand!",	// description
			HEAD_START_GOOD_ITEM_ID, 					// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)		// the way this virtual good is purchased
        );
		
        /// <summary>
        /// The id is used as it stands. It only has to match the entry in POWERUPS_CATEGORY, and it
        /// does because both use this constant.
        /// </summary>
        public const string SPEED_BOOST_GOOD_ITEM_ID = "trampoline";
		
		public static VirtualGood SPEED_BOOST_GOOD = new SingleUseVG(
			"Speed Boost",			// name
			"When fast isn&#39;t fast enough",			// description
			SPEED_BOOST_GOOD_ITEM_ID,		// item id
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)	// the way this virtual good is purchased
        );

        /// <summary>
        /// The pack's item id, used inside the store, is kept apart from its market product id.
        /// Here the two strings differ, while the Blaster and Super packs use one string for both.
        /// </summary>
        public const string TIPPERZ_BOOSTER_PACK_PACK_ITEM_ID = "banana_pack";

        public const string TIPPERZ_BOOSTER_PACK_PRODUCT_ID = "android.test.purchased";

        /// <summary>
        /// Buying this through the market adds 20000 to the currency named by
        /// TIPPERZ_CURRENCY_ITEM_ID. CONSUMABLE lets the same product be bought repeatedly.
        /// </summary>
        public static VirtualCurrencyPack TIPPERZ_BOOSTER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Booster Pack",			// name
            string.Empty,			// description
            TIPPERZ_BOOSTER_PACK_PACK_ITEM_ID,	// item id
            20000,						// number of currencies in the pack
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(					// the way this pack is purchased
                new MarketItem(				// market product corresponded to this item (only on Android and iOS)



                    TIPPERZ_BOOSTER_PACK_PRODUCT_ID,		// product id
                    MarketItem.Consumable.CONSUMABLE, 	// consumable or non-consumable
                    0.99						// the price of the product in Android and iOS
                )
            )
        );

        public const string TIPPERZ_BLASTER_PACK_PACK_ITEM_ID = "banana_basket";

        public const string TIPPERZ_BLASTER_PACK_PRODUCT_ID = "banana_basket";

        /// <summary>
        /// Bigger packs give more currency per unit of price: about 20202 per unit for the booster
        /// (20000/0.99), 25126 for this one (50000/1.99) and 33445 for the super pack
        /// (100000/2.99).
        /// </summary>
        public static VirtualCurrencyPack TIPPERZ_BLASTER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Blaster Pack",			// name
            string.Empty,			// description
            TIPPERZ_BLASTER_PACK_PACK_ITEM_ID,	// item id
            50000,						// number of currencies in the pack
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(					// the way this pack is purchased
                new MarketItem(				// market product corresponded to this item (only on Android and iOS)



                    TIPPERZ_BLASTER_PACK_PRODUCT_ID,		// product id
                    MarketItem.Consumable.CONSUMABLE, 	// consumable or non-consumable
                    1.99						// the price of the product in Android and iOS
                )
            )
        );

        public const string TIPPERZ_SUPER_PACK_PACK_ITEM_ID = "banana_tree";

        public const string TIPPERZ_SUPER_PACK_PRODUCT_ID = "banana_tree";

        public static VirtualCurrencyPack TIPPERZ_SUPER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Super Pack",			// name
            string.Empty,			// description
            TIPPERZ_SUPER_PACK_PACK_ITEM_ID,	// item id
            100000,						// number of currencies in the pack
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(					// the way this pack is purchased
                new MarketItem(				// market product corresponded to this item (only on Android and iOS)



                    TIPPERZ_SUPER_PACK_PRODUCT_ID,		// product id
                    MarketItem.Consumable.CONSUMABLE, 	// consumable or non-consumable
                    2.99						// the price of the product in Android and iOS
                )
            )
        );

        /// <summary>
        /// Categories list item ids, not objects. Together the three cover the eight goods returned
        /// by GetGoods, each exactly once.
        /// </summary>
        public static VirtualCategory UTILITIES_CATEGORY = new VirtualCategory(
            "Utilities", new List<string>(new string[] {
                FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID,
				HALL_PASS_GOOD_ITEM_ID
            })
        );

        public static VirtualCategory POWERUPS_CATEGORY = new VirtualCategory(
            "PowerUps", new List<string>(new string[] {
                SHIELD_GOOD_ITEM_ID,
                MAGNET_GOOD_ITEM_ID,
                HEAD_START_GOOD_ITEM_ID,
                SPEED_BOOST_GOOD_ITEM_ID
            })
        );

        /// <summary>
        /// The trailing comma after the last id is legal in a C# array initializer and adds no
        /// entry.
        /// </summary>
        public static VirtualCategory LEVELS_CATEGORY = new VirtualCategory(
            "Levels", new List<string>(new string[] {
                GYM_GOOD_ITEM_ID,
                CLASSROOM_GOOD_ITEM_ID,
            })
        );

        public int GetVersion()
        {
            // Always 0 for this catalogue.
            return 0;
        }

        public VirtualCurrency[] GetCurrencies()
        {
            // Each getter builds a new array around the shared static instances. Replacing array
            // slots does not touch the catalogue, but changing an item does.
            return new VirtualCurrency[] { TIPPERZ_CURRENCY };
        }

        public VirtualGood[] GetGoods()
        {
            // Goods are listed in category order: utilities, then power-ups, then levels.
            return new VirtualGood[] { FORTUNE_TELLER_TOKEN_GOOD, HALL_PASS_GOOD, SHIELD_GOOD, MAGNET_GOOD, HEAD_START_GOOD, SPEED_BOOST_GOOD, GYM_GOOD, CLASSROOM_GOOD };
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[] { TIPPERZ_BOOSTER_PACK_PACK, TIPPERZ_BLASTER_PACK_PACK, TIPPERZ_SUPER_PACK_PACK };
        }

        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[] { UTILITIES_CATEGORY, POWERUPS_CATEGORY, LEVELS_CATEGORY };
        }

		/**
		* @return the non-consumable items in the game.
		*/
		public NonConsumableItem[] GetNonConsumableItems()
		{
			// Returns an empty array rather than null, so a caller looping over it simply does
			// nothing.
			return new NonConsumableItem[0];
		}
    }
}
