// Stands in for the in-app purchase library that SC_PurchaseManager imports. No store is reached:
// it holds the product listing a store console would, and answers every purchase unpaid unless a
// test has set the answer; a product that is not listed is never paid.
using System;
using System.Collections.Generic;

namespace SampleClassLibrary
{
	public static class InAppStore
	{
		static readonly Dictionary<string, string> Dic_Prices = new Dictionary<string, string> ();
		static bool b_Paid;

		/// <summary>
		/// The host lists a product with its price label.
		/// </summary>
		public static void AddProduct (string sku, string priceLabel) { Dic_Prices[sku] = priceLabel; }

		/// <summary>
		/// Null for an SKU that is not listed.
		/// </summary>
		public static string GetPrice (string sku)
		{
			string price;
			return Dic_Prices.TryGetValue (sku, out price) ? price : null;
		}

		/// <summary>
		/// Answers (SKU, paid) through the callback; an SKU that is not listed is not paid.
		/// </summary>
		public static void Purchase (string sku, Action<string, bool> onResult)
		{
			bool b_PaidNow = b_Paid && Dic_Prices.ContainsKey (sku);
			Console.WriteLine ("Store: purchase of " + sku + (b_PaidNow ? " paid" : " not paid"));
			onResult (sku, b_PaidNow);
		}

		/// <summary>
		/// For tests only: the answer that later purchases get.
		/// </summary>
		public static void SetPaidAnswerForTests (bool paid) { b_Paid = paid; }
	}
}
