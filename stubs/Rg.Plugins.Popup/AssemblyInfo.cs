// Stand-in for Rg.Plugins.Popup: maps the XAML namespace URI the app's popups use.
// Plain stand-in.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://rotorgames.com", "Rg.Plugins.Popup.Pages")]
