// The profile forms name the same list holder GovernoratesViewModel.
global using GovernoratesViewModel = Evvotix.ViewModels.GovernorateViewModel;
using Evvotix.Constant;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Evvotix.Helpers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Prism.Services.Dialogs;
using Prism.Mvvm;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// Holds the governorate list for a picker together with the index of the chosen entry. The
    /// list starts empty rather than null, and IntializeGovernorates swaps in a whole new list.
    /// </summary>
    public class GovernorateViewModel : BindableBase
    {       
            private List<Governorate> governorates;

            public GovernorateViewModel()
            {
                Governorates = new List<Governorate>();
            }
            public List<Governorate> Governorates
            {
                get => governorates; set
                {
                    // List does not override Equals, so this compares references. A new list with
                    // the same items still replaces the old one and raises a notice, while adding
                    // items to the current list raises none.
                    if (Equals(Governorates, value))
                        return;
                    governorates = value;
                    OnPropertyChanged(nameof(Governorates));

                }
            }

            private int governoratePostion = -1;
            /// <summary>
            /// The index of the chosen governorate in Governorates; -1 while none is chosen.
            /// </summary>
            public int GovernoratePostion
            {
                get => governoratePostion;
                // SetProperty raises the notice only when the index differs. Replacing
                // Governorates leaves this index as it was.
                set => SetProperty(ref governoratePostion, value);
            }

            public void IntializeGovernorates(List<Governorate> list)
            {
                // A null argument becomes an empty list, so Governorates is never null after this
                // call.
                Governorates = list ?? new List<Governorate>();
            }
    }
    }
