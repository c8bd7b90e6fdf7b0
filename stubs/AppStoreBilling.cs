// Stand-in for the app store's billing service, which cannot be reached here: every purchase answers unpaid;
// only a test's own call sets Paid.
public static class AppStoreBilling
{
	public static bool Paid;
	public static bool Purchase(string productId)
	{
		UnityEngine.Debug.Log("Purchase " + productId + (Paid ? ": paid" : ": unpaid"));
		return Paid;
	}
}
