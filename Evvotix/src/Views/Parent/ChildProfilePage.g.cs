#pragma warning disable 1591

namespace Evvotix.Views.Parent {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Parent\\ChildProfilePage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ChildProfilePage : global::Xamarin.Forms.ContentPage {
    }
}

#pragma warning restore 1591
