/*
 * Defines the Soomla store catalogue: one virtual currency, three currency packs bought through
 * the market, eight goods paid for in that currency, and three categories that group the goods.
 * Every item is a static field built once, and the IStoreAssets getters hand these same objects
 * back inside new arrays. Packs, goods and categories point at the currency and at each other only
 * through the string item ids declared at the top. A renamed id therefore has to stay consistent
 * everywhere it is referenced.
 */
namespace Soomla.Example
{
    // Contains the definitions of the virtual currency packs that are available
    // for purchase in the Soomla.Example store

    using System.Collections.Generic;

    public class TipperzStore : IStoreAssets {

        //================================================================================
        // Virtual currencies
        //================================================================================
        public const string TIPPERZ_CURRENCY_ITEM_ID     = "currency_tipperz";

        /// <summary>
        /// Goods ids; the categories below list goods by these strings, not by object.
        /// </summary>
        public const string GYM_GOOD_ITEM_ID = "item_124";
        public const string CLASSROOM_GOOD_ITEM_ID = "item_119";
        public const string FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID = "item_92";
        public const string HALL_PASS_GOOD_ITEM_ID = "item_82";
        public const string SHIELD_GOOD_ITEM_ID = "item_107";
        public const string MAGNET_GOOD_ITEM_ID = "item_102";
        public const string HEAD_START_GOOD_ITEM_ID = "item_97";
        public const string SPEED_BOOST_GOOD_ITEM_ID = "trampoline";


        /// <summary>
        /// Each pack has a store item id and a market product id; here both hold the same string,
        /// but only the product id goes into the MarketItem.
        /// </summary>
        public const string TIPPERZ_BOOSTER_PACK_PACK_ITEM_ID = "banana_pack";
        public const string TIPPERZ_BOOSTER_PACK_PRODUCT_ID = "banana_pack";

        public const string TIPPERZ_BLASTER_PACK_PACK_ITEM_ID = "banana_basket";
        public const string TIPPERZ_BLASTER_PACK_PRODUCT_ID = "banana_basket";

        public const string TIPPERZ_SUPER_PACK_PACK_ITEM_ID = "banana_tree";
        public const string TIPPERZ_SUPER_PACK_PRODUCT_ID = "banana_tree";

        public static VirtualCurrency TIPPERZ_CURRENCY = new VirtualCurrency(
				"Tipperz",
				"",
				TIPPERZ_CURRENCY_ITEM_ID
		);
		
		/// <summary>
		/// Bought with real money at 0.99 and credits 2000 Tipperz, about 2020 per unit of price;
		/// it is marked consumable, so it can be bought again.
		/// </summary>
		public static VirtualCurrencyPack TIPPERZ_BOOSTER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Booster Pack",
            "",
            TIPPERZ_BOOSTER_PACK_PACK_ITEM_ID,
            2000,
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(new MarketItem(TIPPERZ_BOOSTER_PACK_PRODUCT_ID, MarketItem.Consumable.CONSUMABLE, 0.99))
        );

        public static VirtualCurrencyPack TIPPERZ_BLASTER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Blaster Pack",
            "Refill your Tipperz balance",
            TIPPERZ_BLASTER_PACK_PACK_ITEM_ID,
            5000,
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(new MarketItem(TIPPERZ_BLASTER_PACK_PRODUCT_ID, MarketItem.Consumable.CONSUMABLE, 1.99))
        );

        /// <summary>
        /// Best rate of the three packs: 10000 / 2.99 is about 3344 Tipperz per unit of price,
        /// against about 2513 for the Blaster Pack.
        /// </summary>
        public static VirtualCurrencyPack TIPPERZ_SUPER_PACK_PACK = new VirtualCurrencyPack(
            "Tipperz Super Pack",
            "Refill your Tipperz balance",
            TIPPERZ_SUPER_PACK_PACK_ITEM_ID,
            10000,
            TIPPERZ_CURRENCY_ITEM_ID,
            new PurchaseWithMarket(new MarketItem(TIPPERZ_SUPER_PACK_PRODUCT_ID, MarketItem.Consumable.CONSUMABLE, 2.99))
        );

        /// <summary>
        /// Costs 500 Tipperz, so one Booster Pack pays for four of these.
        /// </summary>
        public static VirtualGood FORTUNE_TELLER_TOKEN_GOOD = new SingleUseVG(

            "Fortune Teller Token",
            "More fortune for you!" ,
            FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID,
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 500)
        );


        /// <summary>
        /// Single-use goods keep a balance of units, so each purchase of 1000 Tipperz adds one.
        /// </summary>
        public static VirtualGood HALL_PASS_GOOD = new SingleUseVG(
            "Hall Pass", 
            "Restart where you fell" ,
            HALL_PASS_GOOD_ITEM_ID,
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)
        );

        public static VirtualGood SHIELD_GOOD = new SingleUseVG(
            "Shield", 
            "Even protects you from angry hamsters!" ,
            SHIELD_GOOD_ITEM_ID,
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)
        );

        public static VirtualGood MAGNET_GOOD = new SingleUseVG(
            "Magnet", 
            "Not just for your fridge." ,
            MAGNET_GOOD_ITEM_ID,
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)
        );

        public static VirtualGood HEAD_START_GOOD = new SingleUseVG(
            "Head Start", 
            "Everyone needs a helping hand!" ,
            HEAD_START_GOOD_ITEM_ID,
            new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)
			);
		
		public static VirtualGood SPEED_BOOST_GOOD = new SingleUseVG(
			"Speed Boost", 
			"When fast isn't fast enough" ,
			SPEED_BOOST_GOOD_ITEM_ID,
			new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 1000)
		);

		/// <summary>
		/// Lifetime goods are owned rather than counted; 5000 Tipperz equals one Blaster Pack.
		/// </summary>
		public static VirtualGood GYM_GOOD = new LifetimeVG(
			"Gym", 
			"A Free Runner with a difference" ,
			GYM_GOOD_ITEM_ID,
			new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 5000)
			);

		public static VirtualGood CLASSROOM_GOOD = new LifetimeVG(
			"Classroom", 
			"A Free Runner with a difference" ,
			CLASSROOM_GOOD_ITEM_ID,
			new PurchaseWithVirtualItem(TIPPERZ_CURRENCY_ITEM_ID, 5000)
		);
		
        /// <summary>
        /// Categories hold item ids only, so every id listed must also belong to a good returned by
        /// GetGoods.
        /// </summary>
        public static VirtualCategory UTILITIES_CATEGORY = new VirtualCategory (
            "Utilities", new List<string>{FORTUNE_TELLER_TOKEN_GOOD_ITEM_ID, HALL_PASS_GOOD_ITEM_ID}
        );



        public static VirtualCategory POWERUPS_CATEGORY = new VirtualCategory (
            "PowerUps", new List<string>{SHIELD_GOOD_ITEM_ID, MAGNET_GOOD_ITEM_ID, HEAD_START_GOOD_ITEM_ID, SPEED_BOOST_GOOD_ITEM_ID}
        );

         public static VirtualCategory LEVELS_CATEGORY = new VirtualCategory (
            "Levels", new List<string>{GYM_GOOD_ITEM_ID, CLASSROOM_GOOD_ITEM_ID}
        );


        /// <summary>
        /// Store metadata version reported to Soomla; fixed at 0.
        /// </summary>
        public int GetVersion() {
            return 0;
        }

        public VirtualCurrency[] GetCurrencies() {
            return new VirtualCurrency[]{TIPPERZ_CURRENCY};
        }

        /// <summary>
        /// All eight goods defined above, each returned exactly once.
        /// </summary>
        public VirtualGood[] GetGoods() {

            return new VirtualGood[]{FORTUNE_TELLER_TOKEN_GOOD, HALL_PASS_GOOD, SHIELD_GOOD, MAGNET_GOOD, HEAD_START_GOOD, SPEED_BOOST_GOOD, GYM_GOOD, CLASSROOM_GOOD};
        }

        public VirtualCurrencyPack[] GetCurrencyPacks() {
            return new VirtualCurrencyPack[]{TIPPERZ_BOOSTER_PACK_PACK, TIPPERZ_BLASTER_PACK_PACK, TIPPERZ_SUPER_PACK_PACK};
        }

        public VirtualCategory[] GetCategories() {
            return new VirtualCategory[]{UTILITIES_CATEGORY, POWERUPS_CATEGORY, LEVELS_CATEGORY};
        }

        /// <summary>
        /// No non-consumable items; an empty array is returned rather than null.
        /// </summary>
        public NonConsumableItem[] GetNonConsumableItems(){
            return new NonConsumableItem[]{};
        }



    }
}
