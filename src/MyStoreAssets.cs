using Soomla.Store;

public class MyStoreAssets : IStoreAssets {
	public const string REMOVE_ADS_SKU = "com.velsazo.fireball.removeads";

	// The store's one good: its item id and market product id are both the remove-ads SKU.
	public static PurchasableVirtualItem REMOVE_ADS = new PurchasableVirtualItem(REMOVE_ADS_SKU, new PurchaseWithMarket(REMOVE_ADS_SKU));

	public PurchasableVirtualItem[] GetGoods() {
		return new PurchasableVirtualItem[] { REMOVE_ADS };
	}
}
