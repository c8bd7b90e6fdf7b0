using UnityEngine;
/// <summary>
/// Purchases through the app store and rewarded videos through the ad network.
/// </summary>
public class GirlGameConfigs : MonoBehaviour {
	public static GirlGameConfigs mee;
	void Awake(){
		mee=this;
	}
	/// <summary>
	/// Buys allSkus[sku]. Once paid, product 1 opens all 20 levels of the first theme; when the level
	/// screen asked, it is drawn again.
	/// </summary>
	public void BUY(int sku, bool fromLevelScreen)
	{
		if(!AppStoreBilling.Purchase(InAppPurchaseManager.allSkus[sku]))
			return;
		if(sku==1)
		{
			PlayerPrefs.SetInt("UnlockTheme1",20);
			if(fromLevelScreen)
				SelectLevel.instance.CheckLocks();
		}
	}
	/// <summary>
	/// A watched coin video pays 50 coins, which the header then shows.
	/// </summary>
	public void showAnyRewardedVideo(GTARewardType reward)
	{
		if(AdNetwork.ShowRewardedVideo() && reward==GTARewardType.videoRewardCoins)
		{
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+50);
			NewUI.Instance.ShowHeader();
		}
	}
}
