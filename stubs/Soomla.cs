// Stand-in for the Soomla store (billing). It answers unpaid: only a test's own call sets Pays.
using System;
using System.Collections.Generic;

namespace Soomla
{
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		PurchasableVirtualItem[] GetGoods();
	}

	public class PurchaseWithMarket
	{
		public string ProductId;

		public PurchaseWithMarket(string productId)
		{
			ProductId = productId;
		}
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
		public PurchaseWithMarket PurchaseType;

		public PurchasableVirtualItem(string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
			PurchaseType = purchaseType;
		}

		// A market item is paid to the market, so the player's balance never stands in the way.
		public bool CanAfford()
		{
			return true;
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
	}

	public static class SoomlaStore
	{
		public static bool Pays;
		public static bool IabServiceStarted;
		public static readonly HashSet<PurchasableVirtualItem> Owned = new HashSet<PurchasableVirtualItem>();
		internal static readonly List<PurchasableVirtualItem> s_goods = new List<PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets assets)
		{
			s_goods.Clear();
			s_goods.AddRange(assets.GetGoods());
		}

		public static void StartIabServiceInBg()
		{
			IabServiceStarted = true;
		}

		public static void StopIabServiceInBg()
		{
			IabServiceStarted = false;
		}

		public static void BuyMarketItem(string productId, string payload)
		{
			PurchasableVirtualItem lItem = s_goods.Find(pItem => pItem.PurchaseType.ProductId == productId);
			if (lItem != null && Pays)
			{
				Owned.Add(lItem);
				StoreEvents.OnItemPurchased?.Invoke(lItem, payload);
			}
		}

		public static void RestoreTransactions()
		{
			foreach (PurchasableVirtualItem lItem in Owned)
			{
				StoreEvents.OnItemPurchased?.Invoke(lItem, "");
			}
		}
	}

	public static class StoreInventory
	{
		/// <summary>
		/// An unknown item id does nothing here, while Soomla's StoreInventory.BuyItem throws
		/// VirtualItemNotFoundException.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem lItem = SoomlaStore.s_goods.Find(pItem => pItem.ItemId == itemId);
			if (lItem != null)
			{
				SoomlaStore.BuyMarketItem(lItem.PurchaseType.ProductId, "");
			}
		}
	}
}
