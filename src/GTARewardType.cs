/// <summary>
/// The kinds of rewarded-video payout; coins are the only kind.
/// </summary>
public enum GTARewardType {
	videoRewardCoins
}
