/*
 * Stand-in for Unity's billing service (UnityEngine.Purchasing). No store can be reached here, and
 * nothing is ever paid: initialising hands the listener a controller with the configured products,
 * every purchase is declined, and no transaction is restored.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	/// <summary>
	/// Imitates Unity IAP setup: Initialize calls the listener's OnInitialized at once with one
	/// object that serves as controller, extension provider and Apple extension and holds the
	/// builder's products.
	/// </summary>
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { }

	public class ProductDefinition {
		public string id { get; private set; }
		public string storeSpecificId { get { return id; } }

		public ProductDefinition(string id) { this.id = id; }
	}

	public class Product {
		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Always true here, unlike Unity, where the store decides availability.
		/// </summary>
		public bool availableToPurchase { get { return true; } }

		public Product(string id, ProductType type) { definition = new ProductDefinition(id); }
	}

	public class ProductCollection {
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider {
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(IPurchasingModule first) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.all.Add(new Product(id, type));
			return this;
		}
	}

	public static class UnityPurchasing {
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			Store store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions {
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }

			/// <summary>
			/// Every purchase fails with PaymentDeclined here, whereas Unity IAP starts the store's
			/// payment flow.
			/// </summary>
			public void InitiatePurchase(Product product) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); }
			public T GetExtension<T>() where T : IStoreExtension { return (T)(IStoreExtension)this; }
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
