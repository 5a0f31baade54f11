/*
 * Sells wheel packs through Unibill. Start checks for the inventory asset, hooks the billing
 * events, initialises Unibiller and caches its purchasable items. Each Buy method starts a
 * purchase of the first, second or third item. onPurchased maps the bought item back to its
 * position to add 10, 70 or 200 wheels, then refreshes the shown data and closes the popup.
 */
using UnityEngine;

public class BuyItem : MonoBehaviour {
  
	PurchasableItem[] items;
	int itemValue;
	public GameObject popupScreen;
	public WriteCurrentData wcd;

	void OnEnable(){
		GA.API.Design.NewEvent("EnteredOn:BuyItem");
	}
  
	void Start() {
		// Ensure the Inventory asset is in the Resources folder.
		if (Resources.Load("unibillInventory.json") == null) {
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			// Returning here skips event registration and init, so items stays null.
			return;
    	}
    
		// Register for events.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
    
    // Start Unibiller.
    	Unibiller.Initialise();
    init ();
	}
  
  	void Update() {
    
  	}
  
  void onBillerReady(UnibillState state) {
    if ("SUCCESS" != state.ToString()) {
      // Unibill is unable to contact the marketplace.
    } else {
      Debug.Log("onBillerReady:" + state);
    }
  }

  void onTransactionsRestored(bool success) {
    Debug.Log("Transactions restored.");
  }
  
  void onPurchased(PurchaseEvent e) {
	int wheels = WheelsFor(e.PurchasedItem);
	if(wheels <= 0)
		return;
	Constants.IncreaseNumberOfWheels(wheels);
	if(wcd != null)
		wcd.UpdateData();
	if(popupScreen != null)
		popupScreen.SetActive(false);
  }

  /// <summary>
  /// The item's position in items sets the amount: a match at items[1] gives 70. No match, a null
  /// item or a list that was never cached gives 0, and onPurchased ignores 0.
  /// </summary>
  private int WheelsFor(PurchasableItem item) {
	if(item == null || items == null)
		return 0;
	int[] values = { 10, 70, 200 };
	for(int i = 0; i < values.Length && i < items.Length; i++){
		if(items[i] != null && items[i].Id == item.Id)
			return values[i];
	}
	return 0;
  }
  
  void onCancelled(PurchasableItem item) {
  }
  
  void onFailed(PurchasableItem item) {
  }
  
  void init(){
  	//load items from editor
  	items = Unibiller.AllPurchasableItems;
  }
  
  public void Buy10Wheels(){
  	Unibiller.initiatePurchase(items[0]);
  	itemValue = 10;
  }
  
  public void Buy70Wheels(){
  	Unibiller.initiatePurchase(items[1]);
	itemValue = 70;
  }
  
  public void Buy200Wheels(){
  	Unibiller.initiatePurchase(items[2]);
  	itemValue = 200;
  }
}
