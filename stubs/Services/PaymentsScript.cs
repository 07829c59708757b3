// Stand-in for PaymentsScript, the in-app billing script on Soomla Store, not the vendor's code: no store is reached, so every purchase answers unpaid; it records the products asked for.
using System.Collections.Generic;
using Soomla.Store;

public class PaymentsScript
{
    public static readonly PaymentsScript Instance = new PaymentsScript();

    public List<string> Asked = new List<string>();

    public void BuyItem(string productId)
    {
        Asked.Add(productId);
    }

    // the market is never reached: each call returns a new pack with no market price
    public VirtualCurrencyPack GetVirtualCurrencyPackByProductId(string productId)
    {
        return new VirtualCurrencyPack();
    }
}
