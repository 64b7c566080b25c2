// Unity IAP stand-in (billing): there is no store here. The builder keeps its products, Initialize
// answers OnInitialized with them (no price text), and every purchase answers unpaid
// (OnPurchaseFailed). Only a test's own call to SetPaidForTest makes it pay, and then ProcessPurchase runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}
	public interface IStoreExtension {}
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IStoreConfiguration {}
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly List<KeyValuePair<string, string>> listIds = new List<KeyValuePair<string, string>>();
		public void Add(string id, string store) { listIds.Add(new KeyValuePair<string, string>(store, id)); }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return listIds.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}
	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; } = "";
	}
	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; } = new ProductMetadata();
		public bool availableToPurchase { get; internal set; } = true;
	}
	public class ProductCollection
	{
		internal readonly List<Product> listProducts = new List<Product>();
		public Product[] all { get { return listProducts.ToArray(); } }
		public Product WithID(string id) { return listProducts.FirstOrDefault(p => p.definition.id == id); }
	}
	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();
		private class GooglePlayConfiguration : IGooglePlayConfiguration { public void SetPublicKey(string key) {} }

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)new GooglePlayConfiguration(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// The storeIDs are ignored, so a product is known only by its id; Unity IAP maps it to
			// each store's own id.
			products.listProducts.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private static bool bPaidForTest;

		/// <summary>Only a test calls this: purchases then pay, and ProcessPurchase runs.</summary>
		public static void SetPaidForTest(bool bPaid) { bPaidForTest = bPaid; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, collection = builder.products };
			// OnInitialized is called at once, before Initialize returns; Unity IAP answers later,
			// after the store replies.
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			internal ProductCollection collection;
			public ProductCollection products { get { return collection; } }
			public void InitiatePurchase(Product product)
			{
				Debug.Log("[store] purchase " + product.definition.id + (bPaidForTest ? ": paid" : ": unpaid"));
				if (bPaidForTest) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
			/// <summary>
			/// Restore always reports failure at once; Apple's restore in Unity IAP reports true on
			/// success and replays restored purchases through ProcessPurchase.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
