/*
 * Declares an empty view model whose behavior comes entirely from SubscriptionBaseViewModel.
 */
namespace Evvotix.ViewModels.Subscription
{
    public class EWalletSubscriptionViewModel : SubscriptionBaseViewModel
    {
           
    }
}
