/*
 * Bindable group made of a header string and a list of ListItem values, raising a change event
 * only when a property is replaced with a different value.
 */
using Prism.Mvvm;
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.ViewModels
{
    public class SectionViewModel : BindableBase
    {
        private string headerText;
        private List<ListItem> listItem;

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                if (string.Equals(headerText, value))
                {
                    return;
                }
                headerText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public List<ListItem> ListItem
        {
            get { return listItem; }
            set
            {
                // List equality is by reference, so adding to or removing from the current list
                // raises no change.
                if (object.Equals(ListItem, value))
                {
                    return;
                }
                listItem = value;
                RaisePropertyChanged("ListItem");
            }
        }
    }
}
