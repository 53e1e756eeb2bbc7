/*
 * Keeps a bindable list of filter choices and the entry currently chosen. The list starts with one
 * catch-all entry of Type 100, which is also preselected, and AddFilter appends further entries
 * after it. Each FilterViewModel raises a change notification only when a value really changes,
 * comparing strings ordinally. IsVisible is worked out from Type, so a change to Type also raises
 * a notification for IsVisible.
 */
using Prism.Mvvm;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels
{
    public class LOFilterViewModel : BindableBase
    {
        #region FIELDS

        ObservableCollection<FilterViewModel> _filters;
        FilterViewModel filterSelectedItem;


        #endregion

        #region PROPERTIES && SETTERS

        public ObservableCollection<FilterViewModel> Filters
        {
            get => _filters;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check:
                // assigning the same instance does nothing, while a new collection with identical
                // items still raises the notification.
                if (Equals(Filters, value))
                {
                    return;
                }
                _filters = value;
                RaisePropertyChanged(nameof(Filters));
            }
        }
        public FilterViewModel FilterSelectedItem
        {
            get => filterSelectedItem;
            set
            {
                if (Equals(filterSelectedItem, value))
                {
                    return;
                }
                filterSelectedItem = value;
                RaisePropertyChanged(nameof(FilterSelectedItem));
            }
        }

        #endregion

        #region CONSTRUCTORS

        public LOFilterViewModel()
        {
            Filters = new ObservableCollection<FilterViewModel>()
            {
                new FilterViewModel(){Type=100,Thum="all.png",TypeLabel="الكل"}

            };

            // At this point the collection holds only the catch-all entry, so it becomes the
            // initial selection.
            FilterSelectedItem = Filters[0];
        }

        #endregion
        #region METHODES

        /// <summary>
        /// Items are appended in list order behind the existing ones, so the catch-all entry stays
        /// at index 0. Duplicates are added as they are, and each Add raises its own
        /// collection-changed event.
        /// </summary>
        public void AddFilter(List<FilterViewModel> newItems)
        {
            newItems.ForEach(Filters.Add);
        }

        #endregion
    }
    public class FilterViewModel : BindableBase
    {
        int type;
        string typeLabel;
        string thum;
        bool isVisible;
        bool selected;


        public int Type
        {
            get => type;
            set
            {
                if (type == value)
                    return;

                type = value;
                // IsVisible depends on Type, so bindings must be told to re-read it. For example,
                // setting Type from 0 to 5 turns IsVisible from false to true.
                OnPropertyChanged(nameof(IsVisible));
                RaisePropertyChanged(nameof(Type));
            }
        }




        public string TypeLabel
        {
            get => typeLabel; set
            {
                if (string.Equals(typeLabel, value, StringComparison.Ordinal))
                    return;

                typeLabel = value;
                RaisePropertyChanged(nameof(TypeLabel));
            }
        }

        public string Thum
        {
            get => thum;
            set
            {
                if (string.Equals(thum, value, StringComparison.Ordinal))
                    return;

                thum = value;
                RaisePropertyChanged(nameof(Thum));
            }
        }

        public bool IsVisible
        {
            get
            {
                // Type 0 is the only value that hides an entry. Because 0 is the default int, a
                // new filter stays hidden until Type is set, while the catch-all entry with Type
                // 100 is shown.
                if (Type == 0)
                    return false;


                return true;
            }

            set
            {
                if (isVisible == value)
                    return;

                isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public bool Selecetd
        {
            get => selected;
            set
            {
                if (selected == value)
                    return;

                selected = value;
                RaisePropertyChanged(nameof(Selecetd));
            }
        }


    }
}
