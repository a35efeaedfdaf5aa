// Stand-in for the app store's billing (the platform purchase service, which is not rebuilt).
// Every purchase answers not paid ("cancelled"). Only a test's own call to SetAnswerForTest gives
// another answer.
using System;

namespace Billing
{
	public static class Store
	{
		static bool paid;
		static string receipt = "cancelled";

		public static void Purchase(string productId, Action<bool, string> done)
		{
			done(paid, receipt);
		}

		public static void SetAnswerForTest(bool paid, string receipt)
		{
			Store.paid = paid;
			Store.receipt = receipt;
		}
	}
}
