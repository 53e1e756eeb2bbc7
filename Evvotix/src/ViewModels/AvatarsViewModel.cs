/*
 * Bindable holder for the avatar list, notifying only when the whole list is replaced.
 */
using Evvotix.Models;
using Prism.Mvvm;
using System.Collections.Generic;

namespace Evvotix.ViewModels
{
    public class AvatarsViewModel : BindableBase
    {
        private List<AvatarViewModel> viewModel;
        public List<AvatarViewModel> ViewModel
        {
            get => viewModel;
            set
            {
                // List equality is by reference, so adding or removing items in the same list
                // raises no notification.
                if (object.Equals(ViewModel, value))
                    return;

                viewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }
    }
}
