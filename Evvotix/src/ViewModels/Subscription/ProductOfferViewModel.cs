using Evvotix.DTO;
using Prism.Mvvm;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Evvotix.ViewModels.Subscription
{
    /// <summary>
    /// The product offers of the subscription form; exactly one is selected at a time.
    /// </summary>
    public class ProductOfferViewModel : BindableBase
    {
        public ProductOfferViewModel()
        {
            ProductOffers = new ObservableRangeCollection<ProductOffer>();
        }
        private ObservableRangeCollection<ProductOffer> productOffers;
        public ObservableRangeCollection<ProductOffer> ProductOffers
        {
            get => productOffers;
            set
            {
                if (Equals(productOffers, value))
                    return;
                productOffers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replaces the offers, so a promo code's answer takes the place of the normal offers. A
        /// null list leaves them empty.
        /// </summary>
        public void InitializeList(List<ProductOffer> items)
        {
            ProductOffers.Clear();
            if (items != null)
                ProductOffers.AddRange(items);
        }

        /// <summary>
        /// Selects the given offer (matched by reference) and clears the others.
        /// </summary>
        public void SelectChoiceItem(ProductOffer item)
        {
            foreach (var offer in ProductOffers)
            {
                offer.IsSelected = offer == item;
            }
        }
    }
}
