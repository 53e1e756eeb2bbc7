/*
 * Resource dictionary whose entries come from its paired XAML markup.
 */
namespace Evvotix.Styles
{
    using Xamarin.Forms;

    public partial class SubjectProgressStyle : global::Xamarin.Forms.ResourceDictionary
    {
        
        public SubjectProgressStyle()
        {
            // Without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
