// Stand-in for Amazon In-App Purchasing v2 (billing). It answers unpaid: only a test's own call sets Pays.
using System;
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public interface IAmazonIapV2
	{
		void AddGetProductDataResponseListener(Action<GetProductDataResponse> listener);
		void AddPurchaseResponseListener(Action<PurchaseResponse> listener);
		void AddGetPurchaseUpdatesResponseListener(Action<GetPurchaseUpdatesResponse> listener);
		RequestOutput Purchase(SkuInput request);
		RequestOutput GetPurchaseUpdates(ResetInput request);
	}

	public class AmazonIapV2Impl : IAmazonIapV2
	{
		public static readonly AmazonIapV2Impl Instance = new AmazonIapV2Impl();
		public bool Pays;
		public readonly List<PurchaseReceipt> PaidReceipts = new List<PurchaseReceipt>();
		readonly AmazonUserData m_user = new AmazonUserData { UserId = "local-user", Marketplace = "local" };
		Action<GetProductDataResponse> m_productDataListeners;
		Action<PurchaseResponse> m_purchaseListeners;
		Action<GetPurchaseUpdatesResponse> m_purchaseUpdatesListeners;

		public void AddGetProductDataResponseListener(Action<GetProductDataResponse> listener)
		{
			m_productDataListeners += listener;
		}

		public void AddPurchaseResponseListener(Action<PurchaseResponse> listener)
		{
			m_purchaseListeners += listener;
		}

		public void AddGetPurchaseUpdatesResponseListener(Action<GetPurchaseUpdatesResponse> listener)
		{
			m_purchaseUpdatesListeners += listener;
		}

		public RequestOutput Purchase(SkuInput request)
		{
			RequestOutput lOutput = new RequestOutput { RequestId = Guid.NewGuid().ToString() };
			PurchaseReceipt lReceipt = new PurchaseReceipt { Sku = request.Sku };
			if (Pays)
			{
				lReceipt.ReceiptId = Guid.NewGuid().ToString();
				PaidReceipts.Add(lReceipt);
			}
			// Listeners run here before Purchase returns, whereas the Amazon service answers later
			// through them.
			m_purchaseListeners?.Invoke(new PurchaseResponse { RequestId = lOutput.RequestId, AmazonUserData = m_user, PurchaseReceipt = lReceipt, Status = Pays ? "SUCCESSFUL" : "FAILED" });
			return lOutput;
		}

		public RequestOutput GetPurchaseUpdates(ResetInput request)
		{
			RequestOutput lOutput = new RequestOutput { RequestId = Guid.NewGuid().ToString() };
			// The Reset flag is ignored and every paid receipt comes back each time, with HasMore
			// false. Amazon sends only the receipts since the last call when Reset is false.
			m_purchaseUpdatesListeners?.Invoke(new GetPurchaseUpdatesResponse { RequestId = lOutput.RequestId, AmazonUserData = m_user, Receipts = new List<PurchaseReceipt>(PaidReceipts), Status = "SUCCESSFUL" });
			return lOutput;
		}
	}

	public class SkuInput { public string Sku; }
	public class ResetInput { public bool Reset; }
	public class RequestOutput { public string RequestId; }
	public class AmazonUserData { public string UserId, Marketplace; }
	public class PurchaseReceipt { public string ReceiptId, Sku, ProductType; public long CancelDate, PurchaseDate; }
	public class ProductData { public string Sku, ProductType, Price, Title, Description, SmallIconUrl; }

	public class PurchaseResponse
	{
		public string RequestId, Status;
		public AmazonUserData AmazonUserData;
		public PurchaseReceipt PurchaseReceipt;
	}

	public class GetPurchaseUpdatesResponse
	{
		public string RequestId, Status;
		public AmazonUserData AmazonUserData;
		public List<PurchaseReceipt> Receipts;
		public bool HasMore;
	}

	public class GetProductDataResponse
	{
		public string RequestId, Status;
		public Dictionary<string, ProductData> ProductDataMap;
		public List<string> UnavailableSkus;
	}

	public class GetUserDataResponse
	{
		public string RequestId, Status;
		public AmazonUserData AmazonUserData;
	}
}
