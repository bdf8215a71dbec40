using UnityEngine;

public class ZPurchase : MonoBehaviour {
	
	public delegate void PurchaseSuccessDelegate();
	public event PurchaseSuccessDelegate PurchaseSuccessEvent;
	
	//called back by name from the platform when a purchase is paid
	void PurchaseSuccess(string Mes){
		if(PurchaseSuccessEvent!=null)
			PurchaseSuccessEvent();
	}
}
