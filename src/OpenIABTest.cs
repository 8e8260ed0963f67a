using UnityEngine;
using OnePF;

/// <summary>
/// Listens to the store's answers. Any answer ends the pending purchase, and a paid "unlockmap"
/// unlocks every region. time counts the seconds since the last purchase started.
/// </summary>
public class OpenIABTest : MonoBehaviour {
	public static float time;

	void OnEnable () {
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailed;
	}

	void OnDisable () {
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailed;
	}

	void Update () {
		time += Time.deltaTime;
	}

	void purchaseSucceeded (Purchase purchase) {
		RamboState.check_start_inapp = false;
		if (purchase.Sku == "unlockmap")
			RamboState.lockmapvip = 1;
	}

	void purchaseFailed (string error) {
		RamboState.check_start_inapp = false;
	}
}
