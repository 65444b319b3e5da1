using com.amazon.device.iap.cpt;
using Soomla.Store;
using UnityEngine;
using velsazo.iap;
using Xunit;

public class AmazonIABHelperTests
{
	const string REMOVE_ADS = "com.velsazo.fireball.removeads";
	readonly AmazonIapV2Impl m_store = AmazonIapV2Impl.Instance;

	AmazonIABHelper StartHelper()
	{
		AmazonIABHelper lHelper = new GameObject().AddComponent<AmazonIABHelper>();
		lHelper.gameObject.SendMessage("Start");
		return lHelper;
	}

	/// <summary>
	/// The cases are: an unpaid remove-ads keeps the ads, a paid remove-ads drops them, and a paid
	/// other SKU keeps them.
	/// </summary>
	[Theory]
	[InlineData(false, REMOVE_ADS, true)]
	[InlineData(true, REMOVE_ADS, false)]
	[InlineData(true, "com.velsazo.fireball.coins", true)]
	public void BuyItemTurnsAdsOffOnlyForAPaidRemoveAds(bool pPays, string pSku, bool pHasAdmob)
	{
		m_store.Pays = pPays;
		m_store.PaidReceipts.Clear();
		AmazonIABHelper lHelper = StartHelper();
		VelsazoLib.Instance.SetHasAdmob(true);
		lHelper.BuyItem(pSku);
		Assert.Equal(pHasAdmob, VelsazoLib.Instance.HasAdmob);
	}

	[Fact]
	public void StartRestoresOnlyAPaidRemoveAds()
	{
		m_store.Pays = true;
		m_store.PaidReceipts.Clear();
		VelsazoLib.Instance.SetHasAdmob(true);
		StartHelper();
		Assert.True(VelsazoLib.Instance.HasAdmob);
		StartHelper().BuyItem(REMOVE_ADS);
		// The flag is set back to true so that only the third Start, restoring the paid receipt,
		// can turn it off.
		VelsazoLib.Instance.SetHasAdmob(true);
		StartHelper();
		Assert.False(VelsazoLib.Instance.HasAdmob);
	}
}

public class IABHelperTests
{
	readonly IABHelper m_helper;
	int m_purchases;

	public IABHelperTests()
	{
		// The handler is assigned, not added, so handlers from earlier test instances stop
		// counting, and each test's count starts at zero.
		StoreEvents.OnItemPurchased = (pItem, pPayload) => m_purchases++;
		SoomlaStore.Pays = false;
		SoomlaStore.Owned.Clear();
		VelsazoLib.Instance.SetHasAdmob(true);
		m_helper = new GameObject().AddComponent<IABHelper>();
		m_helper.gameObject.SendMessage("Start");
	}

	[Fact]
	public void RemoveAdsBuysOnceAndOnlyWhenPaid()
	{
		m_helper.RemoveAds();
		Assert.True(VelsazoLib.Instance.HasAdmob);
		SoomlaStore.Pays = true;
		m_helper.RemoveAds();
		// The count is one because the unpaid call raised no event.
		Assert.Equal(1, m_purchases);
		Assert.False(VelsazoLib.Instance.HasAdmob);
	}

	[Fact]
	public void BuyItemTurnsAdsOffOnlyForRemoveAds()
	{
		SoomlaStore.Pays = true;
		m_helper.BuyItem("com.velsazo.fireball.coins");
		Assert.True(VelsazoLib.Instance.HasAdmob);
		m_helper.BuyItem(MyStoreAssets.REMOVE_ADS_SKU);
		Assert.False(VelsazoLib.Instance.HasAdmob);
	}

	[Fact]
	public void RestorePurchaseTurnsAdsOffOnlyWhenOwned()
	{
		m_helper.RestorePurchase();
		Assert.True(VelsazoLib.Instance.HasAdmob);
		SoomlaStore.Pays = true;
		m_helper.RemoveAds();
		VelsazoLib.Instance.SetHasAdmob(true);
		m_helper.RestorePurchase();
		Assert.False(VelsazoLib.Instance.HasAdmob);
	}

	[Fact]
	public void RefundTurnsAdsBackOn()
	{
		VelsazoLib.Instance.SetHasAdmob(false);
		// Nothing in this class sets the refund event, so a missing handler makes this call throw.
		StoreEvents.OnMarketRefund(MyStoreAssets.REMOVE_ADS);
		Assert.True(VelsazoLib.Instance.HasAdmob);
	}

	[Fact]
	public void IabServiceStartsAndStops()
	{
		m_helper.StartIabService();
		Assert.True(SoomlaStore.IabServiceStarted);
		m_helper.StopIabService();
		Assert.False(SoomlaStore.IabServiceStarted);
	}
}
