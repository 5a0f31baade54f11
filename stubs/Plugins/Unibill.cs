// Stand-in for the Unibill billing plug-in: it reads the inventory from the Resources folder and
// answers unpaid, so every purchase fails. Only a test's own call (CompletePurchaseForTest) completes one.
using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS, CRITICAL_ERROR }

public class PurchasableItem
{
	public string Id { get; internal set; }
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; internal set; }
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	public static void Initialise ()
	{
		TextAsset inventory = Resources.Load ("unibillInventory.json") as TextAsset;
		if (inventory != null)
			AllPurchasableItems = JsonDocument.Parse (inventory.text).RootElement.GetProperty ("items").EnumerateArray ()
				.Select (e => new PurchasableItem { Id = e.GetProperty ("id").GetString () }).ToArray ();
		if (onBillerReady != null)
			onBillerReady (inventory == null ? UnibillState.CRITICAL_ERROR : UnibillState.SUCCESS);
	}

	/// <summary>Unpaid: the purchase fails.</summary>
	public static void initiatePurchase (PurchasableItem item)
	{
		if (onPurchaseFailed != null)
			onPurchaseFailed (item);
	}

	/// <summary>A test's own call: the store reports the purchase as paid.</summary>
	public static void CompletePurchaseForTest (PurchasableItem item)
	{
		if (onPurchaseCompleteEvent != null)
			onPurchaseCompleteEvent (new PurchaseEvent { PurchasedItem = item });
	}

	internal static void Reset ()
	{
		onBillerReady = null;
		onTransactionsRestored = null;
		onPurchaseCancelled = null;
		onPurchaseFailed = null;
		onPurchaseCompleteEvent = null;
		AllPurchasableItems = new PurchasableItem[0];
	}
}
