/*
 * Quiz page code-behind that sets the list item templates, passes the back button to the bound
 * quiz view model and fits each loaded image to the page width.
 */
using Evvotix.ViewModels.Student;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizFormPage : ContentPage
    {
        public QuizFormPage()
        {
            InitializeComponent();
            // The templates are set after InitializeComponent because the named lists exist only
            // once the XAML has loaded.
            questionList.ItemTemplate = new DataTemplate(CreateChoiceBullet);
            choiceList.ItemTemplate = new DataTemplate(CreateChoiceItem);
        }

        /// <summary>
        /// If the binding context is not a BaseQuizViewModel, the default back handling applies.
        /// </summary>
        protected override bool OnBackButtonPressed()
           => (this.BindingContext as BaseQuizViewModel)?.OnBackButtonPressed() ?? base.OnBackButtonPressed();

        void SvgCachedImage_Success(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            var image = sender as FFImageLoading.Forms.CachedImage;
            double originalWidth = e.ImageInformation.OriginalWidth;
            double originalHeight = e.ImageInformation.OriginalHeight;
            var ratio = originalWidth / originalHeight;
            // Both the requested width and the decode width follow the main page width, whatever
            // the size of the source image.
            var width = Application.Current.MainPage.Width;
            image.WidthRequest = width;
            image.DownsampleWidth = width;
        }
    }
}
