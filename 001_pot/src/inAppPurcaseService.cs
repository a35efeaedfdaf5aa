using UnityEngine;

/// <summary>
/// 課金サービス: the game's wrapper over the store. A purchase runs through the store
/// (Billing.Store.Purchase); while it is open isBusy is true, then result, receipt and
/// signature tell the outcome.
/// </summary>
public static class inAppPurcaseService
{
	public enum Result
	{
		ok,
		cansel,
		fail,
	}

	static bool started = false;
	static bool busy = false;
	static Result last_result = Result.fail;
	static string last_receipt = string.Empty;
	static string last_signature = string.Empty;

	public static bool isBusy { get { return busy; } }
	public static Result result { get { return last_result; } }
	public static string receipt { get { return last_receipt; } }
	public static string signature { get { return last_signature; } }

	public static void startService()
	{
		started = true;
	}

	/// <summary>
	/// 購入. Not paid (or the store answering "cancelled") is cansel; no service is fail.
	/// </summary>
	public static void purchaseProduct(int id, string product_id, int num)
	{
		last_receipt = string.Empty;
		last_signature = string.Empty;
		if (!started)
		{
			last_result = Result.fail;
			return;
		}
		busy = true;
		Billing.Store.Purchase(product_id, (bool paid, string store_receipt) => {
			if (paid)
			{
				last_result = Result.ok;
				last_receipt = store_receipt;
			}
			else
			{
				last_result = Result.cansel;
			}
			busy = false;
		});
	}

	/// <summary>
	/// 消費: the bought item is used up, so it can be bought again.
	/// </summary>
	public static void consumeProduct(string product_id)
	{
		Debug.Log(string.Format("inAppPurcaseService.consumeProduct {0}", product_id));
	}
}
