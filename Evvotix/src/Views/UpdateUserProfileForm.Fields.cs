using Evvotix.Controls.Forms;
using Xamarin.Forms;

namespace Evvotix.Views
{
    /// <summary>
    /// The named elements that InitializeComponent creates and the template loaders it hands to
    /// the avatar list (af, in UpdateUserProfileForm.AvatarTemplate) and the gender list (ag, over
    /// LoadItemTemplate in UpdateUserProfileForm.GenderTemplate).
    /// </summary>
    public partial class UpdateUserProfileForm
    {
        private ContentPage updateForm;
        private CollectionView MyCollectionView;
        private PickerInputView picker;
        private CheckBox country;
        private PickerInputView pickerGonernorate;
        private FlexLayout genderList;

        private sealed partial class af
        {
            internal object[] parentValues;
            internal UpdateUserProfileForm root;
        }

        private sealed class ag
        {
            internal object[] parentValues;
            internal UpdateUserProfileForm root;

            internal object LoadDataTemplate()
            {
                return root.LoadItemTemplate();
            }
        }
    }
}
