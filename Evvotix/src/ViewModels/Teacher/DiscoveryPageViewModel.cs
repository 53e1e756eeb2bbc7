/*
 * Bindable view model with no state, commands or behavior of its own.
 */
using Acr.UserDialogs;
using Prism.Mvvm;

namespace Evvotix.ViewModels.Teacher
{
    public class DiscoveryPageViewModel : BindableBase
    {
         public DiscoveryPageViewModel()
        {
        }
    }
}
