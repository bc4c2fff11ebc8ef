// Stand-in for the billing plug-in: reaches no store; every purchase answers unpaid and unlocks nothing.
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Purchase " + sku + ": unpaid");
	}
}
