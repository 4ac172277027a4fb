using UnityEngine;


/// <summary>
/// Buys store item 7 through a StoreHandler on the same object.
/// </summary>
public class BuySpecialOffer : MonoBehaviour {
	public GameObject specialOfferPopup;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		/// <summary>
		/// The popup closes straight after the purchase request, whatever its result.
		/// </summary>
		public void buySpecialOffer(){
		GetComponent<StoreHandler> ().BuyItem (7);
		specialOfferPopup.SetActive (false);
		}
}
