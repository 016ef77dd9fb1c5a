// Stand-in for the in-app billing service: it starts and answers unpaid; nothing is ever bought.
using UnityEngine;

public class InAppPurchaser
{
    public static InAppPurchaser Instance { get; } = new InAppPurchaser();

    public void InitializePurchasing()
    {
        Debug.Log("billing: initialized, nothing is paid");
    }
}
