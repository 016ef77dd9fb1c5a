// Stand-in for the in-app billing service: it starts and answers unpaid; nothing is ever bought.
// Only a test may set paid.
using UnityEngine;

public class InAppPurchaser
{
    public static InAppPurchaser Instance { get; } = new InAppPurchaser();

    public bool paid;

    public void InitializePurchasing()
    {
        Debug.Log("billing: initialized, paid = " + paid);
    }
}
