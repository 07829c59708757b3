// Stand-in for PaymentsScript, the in-app billing script on Soomla Store, not the vendor's code: no store here, so a purchase is paid only when a test marked it so.
using System.Collections.Generic;
using Soomla.Store;

public class PaymentsScript
{
    public static readonly PaymentsScript Instance = new PaymentsScript();

    HashSet<string> paid = new HashSet<string>();
    Dictionary<string, VirtualCurrencyPack> packs = new Dictionary<string, VirtualCurrencyPack>();
    public List<string> Asked = new List<string>(), Bought = new List<string>();

    public void MarkPaid(string productId)
    {
        paid.Add(productId);
    }

    public void BuyItem(string productId)
    {
        Asked.Add(productId);
        if (paid.Remove(productId)) Bought.Add(productId);
    }

    // the market is never reached: a product has no market price, only the Price a test sets
    public VirtualCurrencyPack GetVirtualCurrencyPackByProductId(string productId)
    {
        if (!packs.ContainsKey(productId)) packs[productId] = new VirtualCurrencyPack();
        return packs[productId];
    }
}
