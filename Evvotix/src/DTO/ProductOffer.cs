using Evvotix.ViewModels.Subscription;

namespace Evvotix.DTO
{
    /// <summary>
    /// A purchasable plan in the product offers reply. It is a PaymentOption (ProductID,
    /// ProductName, ProductStatement, ProductPrice, selection state), so the offers list can be
    /// shown and selected like the payment options.
    /// </summary>
    public class ProductOffer : PaymentOption
    {
    }
}
