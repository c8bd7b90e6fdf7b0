// Stand-in for the ad network, which cannot be reached here: every rewarded video is reported watched.
public static class AdNetwork
{
	public static bool ShowRewardedVideo()
	{
		UnityEngine.Debug.Log("Rewarded video watched");
		return true;
	}
}
