namespace Evvotix.Views.TabTemplates
{
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// The named elements InitializeComponent (ClassSearchTabPage.Layout) sets, and the fields its
    /// result-card loader (ClassItemTemplate, ClassSearchTabPage.ClassItemTemplate) is given.
    /// </summary>
    public partial class ClassSearchTabPage : ContentPage
    {
        private Button selahtab;
        private Button nametab;
        private Button codeapp;
        private StackLayout templateone;
        private StackLayout templatetwo;
        private StackLayout templatethree;

        /// <summary>
        /// The page itself. Setting it registers the page in its name scope as "classsearch", as
        /// x:Name does, so the cards' join buttons find the page's view model by that name.
        /// </summary>
        private ClassSearchTabPage classsearch
        {
            get => (NameScope.GetNameScope(this) as INameScope)?.FindByName("classsearch") as ClassSearchTabPage;
            set
            {
                var scope = new NameScope();
                NameScope.SetNameScope(value, scope);
                ((INameScope)scope).RegisterName("classsearch", value);
            }
        }

        private sealed partial class ClassItemTemplate
        {
            internal object[] parentValues;
            internal ClassSearchTabPage root;
        }
    }
}
