using UnityEngine;
/// <summary>
/// The store's product ids; index 1 is the unlock-all product.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour {
	public static string[] allSkus = {"coins_pack","unlock_all_levels"};
}
