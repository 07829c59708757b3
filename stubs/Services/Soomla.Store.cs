// Stand-in for the Soomla Store types the game reads (a product's market price), not the vendor's code.
namespace Soomla.Store
{
    public class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem = new MarketItem();
    }

    public class MarketItem
    {
        public double Price;
        public string MarketPriceAndCurrency = "";
    }

    public class VirtualCurrencyPack
    {
        public PurchaseType PurchaseType = new PurchaseWithMarket();
    }
}
