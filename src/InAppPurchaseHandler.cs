/*
 * Maps store buttons to calls on the StoreHandler component of the same GameObject. Guns two to
 * six use item indexes 1 to 5, and remove-ads uses 6. Restore goes to RestoreTransaction. The
 * object persists across scene loads.
 */
using UnityEngine;

public class InAppPurchaseHandler : MonoBehaviour {
	
	private static InAppPurchaseHandler myinstance;
	
	public static InAppPurchaseHandler Instance {
		get {
			if (myinstance == null) {
				// Searches the scene only while nothing is cached. It returns null if no instance
				// exists.
				myinstance = FindObjectOfType(typeof(InAppPurchaseHandler)) as InAppPurchaseHandler;
			}
			return myinstance;
		}
	}
	
	// Use this for initialization
	void Start () {
		    
	        DontDestroyOnLoad(this.gameObject);
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void InitAndOpenStore () {
		
	}
	
	 public void GunTwo() {
        Debug.Log("--->> BUY GUN TWO <<---");
        GetComponent<StoreHandler>().BuyItem(1);
    }
	
	public void GunThree() {
        Debug.Log("--->> BUY GUN THREE <<---");
        GetComponent<StoreHandler>().BuyItem(2);
    }
	
	public void GunFour() {
        Debug.Log("--->> BUY GUN FOUR <<---");
        GetComponent<StoreHandler>().BuyItem(3);
    }

	public void GunFive() {
        Debug.Log("--->> BUY GUN FIVE <<---");
        GetComponent<StoreHandler>().BuyItem(4);
    }

	public void GunSix() {
        Debug.Log("--->> BUY GUN SiX <<---");
        GetComponent<StoreHandler>().BuyItem(5);
    }
	
	public void BuyGems (int id){
		// The id passes straight through, so it shares the index space of the gun and ad buttons.
		GetComponent<StoreHandler>().BuyItem(id);
	}
	
	public void RemoveAds() {
		
        Debug.Log("--->> REMOVE ADS <<---");
		GetComponent<StoreHandler>().BuyItem(6);
    }
	
	public void Restore() {
		
		Debug.Log("--->> RESTORE <<---");
        GetComponent<StoreHandler>().RestoreTransaction();

    }
}
