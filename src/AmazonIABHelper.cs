using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using velsazo.iap;
using Random = UnityEngine.Random;
using System.Diagnostics;
using com.amazon.device.iap.cpt;




/// <summary>
/// Listeners are registered in Awake, before Start asks for purchase updates, so the first response
/// has a handler.
/// </summary>
public class AmazonIABHelper : MonoBehaviour
{
	IAmazonIapV2 m_IapService;
	void Awake ()
	{
		
		m_IapService = AmazonIapV2Impl.Instance;
		m_IapService.AddGetProductDataResponseListener(GetProductDataResponseEventHandle);
		m_IapService.AddPurchaseResponseListener(PurchaseResponseEventHandle);
		m_IapService.AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseEventHandle);
	}

	// Use this for initialization
	void Start ()
	{
		// Runs on every launch so that a remove-ads purchase made earlier is applied again.
		GetPurchaseUpdate ();
	}


	// Update is called once per frame
	void Update ()
	{
	
	}


	public void GetPurchaseUpdate ()
	{
		ResetInput request = new ResetInput ();
		// Reset = true asks for the full receipt history, not only the changes since the last
		// request.
		request.Reset = true;
		StartCoroutine (WaitingStoreForGetPurchaseUpdate (request));
	
	}

	public IEnumerator WaitingStoreForGetPurchaseUpdate(ResetInput request)
	{
		RequestOutput response = m_IapService.GetPurchaseUpdates (request);
		// RequestOutput is not a Unity yield instruction, so this resumes after one frame. The
		// purchase result arrives later through the registered listener, not here.
		yield return response;
		UnityEngine.Debug.Log ("Amazon PurchaseUpdate "+ response.RequestId);
	}

	public void BuyItem (string pid)
	{
		SkuInput request = new SkuInput();
		request.Sku = pid;
		StartCoroutine(WaitingStoreForPurchase(request));
	}

	public IEnumerator WaitingStoreForPurchase(SkuInput request)
	{
		RequestOutput response = m_IapService.Purchase(request);
		yield return response;
		UnityEngine.Debug.Log ("Amazon "+response.RequestId);
	}

	public void GetProductDataResponseEventHandle (GetProductDataResponse args)
	{
		// Get the request ID from the event object
		  string requestId = args.RequestId;
	  
		  // Get the product data map from the event object
		  Dictionary<string, ProductData> mapProductData = args.ProductDataMap;
	  
		  // Get the unavailable SKU list from the event object
		  List<string> unavailableSkus = args.UnavailableSkus;
	  
		  // Get the status from the event object
		  string status = args.Status;
	  
		  // Get the data associated with a specific SKU from the product data map.
		  
		  string sku = mapProductData["sku"].Sku;
		  string productType = mapProductData["sku"].ProductType;
		  string price = mapProductData["sku"].Price;
		  string title = mapProductData["sku"].Title;
		  string description = mapProductData["sku"].Description;
		  string smallIconUrl = mapProductData["sku"].SmallIconUrl;
	}

	void PurchaseResponseEventHandle(PurchaseResponse args)
	{


		// Get the request ID from the event object	
		string requestId = args.RequestId;
		string userId = args.AmazonUserData.UserId;
		string marketplace = args.AmazonUserData.Marketplace;
		string receiptID = args.PurchaseReceipt.ReceiptId;
		long cancelDate = args.PurchaseReceipt.CancelDate;
		long purchaseDate = args.PurchaseReceipt.PurchaseDate;
		string sku = args.PurchaseReceipt.Sku;
		string productType = args.PurchaseReceipt.ProductType;
		string status = args.Status;
		UnityEngine.Debug.Log("Status Purchase Response" +status);
		UnityEngine.Debug.Log ("ReceipId = "+receiptID);
		UnityEngine.Debug.Log ("Sku = "+sku);
		// Only SUCCESSFUL acts. Any other status, including ones not listed, leaves the ad state
		// unchanged.
		switch(status)
		{
		case "SUCCESSFUL":
			// Exact, case-sensitive match. Purchases of any other SKU are only logged.
			if(sku =="com.velsazo.fireball.removeads")
			{
				UnityEngine.Debug.Log("Remove Ads Now");
				VelsazoLib.Instance.SetHasAdmob(false);
			}
			break;
		case "NOT_SUPPORTED":
			break;
		case "FAILED":
			break;
			
		}
	}

	void GetPurchaseUpdatesResponseEventHandle(GetPurchaseUpdatesResponse args)
	{
		// Get the request ID from the event object
		string requestId = args.RequestId;
		// Get the user id from the event object
		string userId = args.AmazonUserData.UserId;
		// Get the Marketplace from the event object
		string marketplace = args.AmazonUserData.Marketplace;
		// Get the receipt list from the event object
		  List<PurchaseReceipt> listReceipts = args.Receipts;
		// Get the request status from the event object
		  string status = args.Status;
		// Get the flag if has more purchase receipt
		  bool hasMore = args.HasMore;
		UnityEngine.Debug.Log("Amazon response "+ status);
		switch(status)
		{
		case "SUCCESSFUL":
			
			// Uses the same SKU check as a live purchase. Each matching receipt repeats the same
			// SetHasAdmob(false) call, and an empty list changes nothing.
			for(int i=0; i< listReceipts.Count; i++)
			{
				string receiptID = listReceipts[i].ReceiptId;
				long cancelDate = listReceipts[i].CancelDate;
				long purchaseDate = listReceipts[i].PurchaseDate;
				string sku = listReceipts[i].Sku;
				string productType = listReceipts[i].ProductType;


				if(sku =="com.velsazo.fireball.removeads")
				{
					VelsazoLib.Instance.SetHasAdmob(false);
				}
			}		      
			break;
		      case "NOT_SUPPORTED":
			break;
		case "FAILED":
			break;
		}
	}

	void GetUserDataResponseEventHandle(GetUserDataResponse args)
	{
		// Get the request ID from the event object
		string requestId = args.RequestId;
		// Get the user ID from the event object
		string userId = args.AmazonUserData.UserId;
		// Get the marketplace from the event object
		string marketplace = args.AmazonUserData.Marketplace;
		// Get the status from the event object
		string status = args.Status;
	}
}
