/*
 * Builds the visual tree for one recent-lesson row and returns it. The row is a three-column Grid
 * holding a cached icon, the lesson name, and a horizontal stack with a percentage label and a
 * gradient progress bar. LoadDataTemplate first creates every element and markup extension. It
 * then sets fixed properties, resolves static resources through providers from
 * CreateServiceProvider, binds values against the row's BindingContext, and adds children before
 * returning the Grid. Resource keys and binding paths are plain strings, so renaming a resource or
 * a model property is not caught when compiling.
 */
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    public partial class StudentHomePageRefac : ContentPage
    {
        private sealed partial class DataTemplateLoader
        {
            /// <summary>
            /// Each call creates brand-new element instances, so no two rows share a view; the Grid
            /// is returned as object so the caller can use it as a template's content.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The column definitions are only created here; their widths are set and they are
                // attached to the Grid further down, after the Grid itself exists.
                var qml0 = new ColumnDefinition();
                // RegisterSourceInfo ties the object to its position in StudentHomePageRefac.xaml
                // for diagnostic tools; it has no effect on layout or behaviour, and the same
                // pattern repeats for every object below.
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qml0, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 182, 42);
                var qml1 = new ColumnDefinition();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qml1, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 183, 42);
                var qml2 = new ColumnDefinition();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qml2, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 184, 42);
                var qmi0 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi0, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 187, 118);
                var qmi1 = new BindingExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi1, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 187, 169);
                // The icon image for column 0; its height comes from a static resource and its
                // source from the row item.
                var qmi6 = new FFImageLoading.Forms.CachedImage();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi6, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 187, 38);
                var qmi2 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi2, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 191, 41);
                var qmi3 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi3, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 192, 41);
                var qmi4 = new BindingExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi4, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 193, 41);
                var qmi7 = new Label();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi7, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 188, 38);
                var qmi8 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi8, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 197, 48);
                var qmi9 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi9, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 197, 86);
                var qmi10 = new BindingExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi10, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 197, 128);
                var qmi11 = new Label();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi11, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 197, 42);
                var qmi12 = new StaticResourceExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi12, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 206, 45);
                var qmi13 = new BindingExtension();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi13, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 206, 45);
                // The progress bar sits beside the percentage label inside the stack in the third
                // column.
                var qmi14 = new Evvotix.Controls.GradientProgressBar();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi14, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 198, 42);
                var qmi15 = new StackLayout();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi15, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 196, 38);
                var qmi5 = new Grid();
                Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(qmi5, new System.Uri("Views\\Student\\StudentHomePageRefac.xaml;assembly=Evvotix", System.UriKind.RelativeOrAbsolute), 180, 34);
                // The row Grid gets its own name scope, and this same scope is passed to every
                // resource lookup below, so lookups made for one row do not reach into another
                // row's scope.
                var qnameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(qmi5, qnameScope);
                // Margin, padding and row spacing are all zero, so any gap in the row comes only
                // from the children's own margins and the stack's spacing.
                qmi5.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(0.0));
                qmi5.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0.0));
                qmi5.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, Xamarin.Forms.LayoutOptions.FillAndExpand);
                qmi5.SetValue(Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
                qmi5.SetValue(Xamarin.Forms.View.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.StartAndExpand);
                // A tap on the row opens the lesson (the home's RecentLessonCommand with the row's lesson).
                var qtap = new TapGestureRecognizer();
                // Because the source is root, the path BindingContext.RecentLessonCommand is read
                // from root's BindingContext rather than from the row item. The parameter binding
                // "." hands the row's own BindingContext to the command.
                qtap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RecentLessonCommand", source: root));
                qtap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                qmi5.GestureRecognizers.Add(qtap);
                // Star widths share the width in proportion: 0.8 + 2.5 + 2 = 5.3 stars. The icon
                // column gets about 15%, the name about 47% and the progress column about 38%.
                qml0.SetValue(Xamarin.Forms.ColumnDefinition.WidthProperty, new Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.8*"));
                qmi5.ColumnDefinitions.Add(qml0);
                qml1.SetValue(Xamarin.Forms.ColumnDefinition.WidthProperty, new Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("2.5*"));
                qmi5.ColumnDefinitions.Add(qml1);
                qml2.SetValue(Xamarin.Forms.ColumnDefinition.WidthProperty, new Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("2*"));
                qmi5.ColumnDefinitions.Add(qml2);
                qmi6.SetValue(Xamarin.Forms.Grid.ColumnProperty, 0);
                qmi6.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(5.0, 5.0, 5.0, 0.0));
                qmi6.SetValue(FFImageLoading.Forms.CachedImage.AspectProperty, Xamarin.Forms.Aspect.AspectFit);
                qmi0.Key = "smalliconheight";
                // The targets list the element being set first, then its Grid, then parentValues,
                // so the static resource is searched for outward along that chain of objects.
                var qvp0 = qmi0.ProvideValue(CreateServiceProvider(new object[] { qmi6, qmi5 }.Concat(parentValues).ToArray(), VisualElement.HeightRequestProperty, qnameScope, 187, 118));
                // The unboxing cast requires the resource to hold a double; a resource stored as
                // another numeric type would throw InvalidCastException here.
                qmi6.HeightRequest = (double)qvp0;
                qmi1.Path = "IconOfList";
                // A BindingExtension builds its Binding without a service provider, so null is
                // passed; the binding then resolves IconOfList against the row item set as
                // BindingContext.
                var qvp1 = ((IMarkupExtension<BindingBase>)qmi1).ProvideValue(null);
                qmi6.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, qvp1);
                qmi5.Children.Add(qmi6);
                qmi7.SetValue(Xamarin.Forms.Grid.ColumnProperty, 1);
                qmi7.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(0.0));
                qmi2.Key = "TTFFont";
                var qvp2 = qmi2.ProvideValue(CreateServiceProvider(new object[] { qmi7, qmi5 }.Concat(parentValues).ToArray(), Label.FontFamilyProperty, qnameScope, 191, 41));
                // The cast means the TTFFont resource must be a string (or null); any other type
                // throws here.
                qmi7.FontFamily = (string)qvp2;
                qmi3.Key = "contentfont";
                var qvp3 = qmi3.ProvideValue(CreateServiceProvider(new object[] { qmi7, qmi5 }.Concat(parentValues).ToArray(), Label.FontSizeProperty, qnameScope, 192, 41));
                qmi7.FontSize = (double)qvp3;
                qmi4.Path = "LessonName";
                var qvp4 = ((IMarkupExtension<BindingBase>)qmi4).ProvideValue(null);
                qmi7.SetBinding(Label.TextProperty, qvp4);
                // The name label and the percentage label use the same fixed text colour, written
                // out separately for each.
                qmi7.SetValue(Label.TextColorProperty, new Xamarin.Forms.Color(0.3019607961177826, 0.25882354378700256, 0.4274509847164154, 1.0));
                qmi7.SetValue(Xamarin.Forms.View.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                qmi5.Children.Add(qmi7);
                qmi15.SetValue(Xamarin.Forms.Grid.ColumnProperty, 2);
                qmi15.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(0.0));
                qmi15.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0.0));
                qmi15.SetValue(Xamarin.Forms.StackLayout.OrientationProperty, Xamarin.Forms.StackOrientation.Horizontal);
                qmi15.SetValue(Xamarin.Forms.StackLayout.SpacingProperty, 5.0);
                qmi8.Key = "TTFFont";
                // The targets now include the stack between the label and the Grid, which matches
                // the label's nesting, so resources on the stack would be found before those on
                // the Grid.
                var qvp5 = qmi8.ProvideValue(CreateServiceProvider(new object[] { qmi11, qmi15, qmi5 }.Concat(parentValues).ToArray(), Label.FontFamilyProperty, qnameScope, 197, 48));
                qmi11.FontFamily = (string)qvp5;
                qmi9.Key = "contentfont";
                var qvp6 = qmi9.ProvideValue(CreateServiceProvider(new object[] { qmi11, qmi15, qmi5 }.Concat(parentValues).ToArray(), Label.FontSizeProperty, qnameScope, 197, 86));
                qmi11.FontSize = (double)qvp6;
                qmi10.Mode = Xamarin.Forms.BindingMode.TwoWay;
                // The label shows ProgressPercentage directly, while the bar is driven by Progress
                // through a converter. The two source properties must be kept in agreement by the
                // item model for label and bar to match.
                qmi10.Path = "ProgressPercentage";
                var qvp7 = ((IMarkupExtension<BindingBase>)qmi10).ProvideValue(null);
                qmi11.SetBinding(Label.TextProperty, qvp7);
                qmi11.SetValue(Label.TextColorProperty, new Xamarin.Forms.Color(0.3019607961177826, 0.25882354378700256, 0.4274509847164154, 1.0));
                qmi11.SetValue(Xamarin.Forms.View.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                qmi15.Children.Add(qmi11);
                // Together with the stack's spacing of 5, this left margin of 15 leaves a 20-unit
                // gap between the percentage text and the bar.
                qmi14.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(15.0, 0.0, 0.0, 0.0));
                qmi14.SetValue(Evvotix.Controls.GradientProgressBar.BarBackgroundColorProperty, Xamarin.Forms.Color.LightGray);
                qmi14.SetValue(Evvotix.Controls.GradientProgressBar.CornerRadiusProperty, 5.0f);
                qmi14.SetValue(Evvotix.Controls.GradientProgressBar.GradientEndColorProperty, new Xamarin.Forms.Color(0.0235294122248888, 0.6745098233222961, 0.9960784316062927, 1.0));
                qmi14.SetValue(Evvotix.Controls.GradientProgressBar.GradientStartColorProperty, new Xamarin.Forms.Color(0.0235294122248888, 0.6745098233222961, 0.9960784316062927, 1.0));
                qmi14.SetValue(VisualElement.HeightRequestProperty, 15.0);
                qmi14.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, Xamarin.Forms.LayoutOptions.FillAndExpand);
                qmi12.Key = "ProgressConverter";
                // The resource here feeds the BindingExtension's Converter rather than a view
                // property. The target is therefore that PropertyInfo, and the extension leads the
                // targets array ahead of the bar and its ancestors.
                var qvp8 = qmi12.ProvideValue(CreateServiceProvider(new object[] { qmi13, qmi14, qmi15, qmi5 }.Concat(parentValues).ToArray(), typeof(BindingExtension).GetRuntimeProperty("Converter"), qnameScope, 206, 45));
                // The resource must implement IValueConverter, or this cast throws.
                qmi13.Converter = (Xamarin.Forms.IValueConverter)qvp8;
                qmi13.Path = "Progress";
                // The converter has to be assigned before this call, since the Binding is produced
                // from the extension's settings at the moment ProvideValue runs.
                var qvp9 = ((IMarkupExtension<BindingBase>)qmi13).ProvideValue(null);
                // Percentage receives Progress after ProgressConverter has transformed it, not the
                // raw value.
                qmi14.SetBinding(Evvotix.Controls.GradientProgressBar.PercentageProperty, qvp9);
                qmi14.SetValue(Xamarin.Forms.View.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                qmi15.Children.Add(qmi14);
                // The stack is added to the Grid only after its own children are in place; column
                // placement comes from Grid.Column, not from the order in which children are
                // added.
                qmi5.Children.Add(qmi15);
                return qmi5;
            }

            /// <summary>
            /// Builds a new provider for each static-resource lookup, carrying three things. The
            /// value target (objects, property and name scope) is registered under both
            /// IProvideValueTarget and IReferenceProvider. A namespace table lets type names be
            /// resolved. The source position is included so a failed lookup can report where in the
            /// XAML it came from.
            /// </summary>
            private static Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider(object[] targets, object targetProperty, Xamarin.Forms.Internals.INameScope nameScope, int lineNumber, int linePosition)
            {
                var serviceProvider = new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                var valueTargetProvider = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(targets, targetProperty, nameScope);
                serviceProvider.Add(typeof(IProvideValueTarget), valueTargetProvider);
                serviceProvider.Add(typeof(IReferenceProvider), valueTargetProvider);
                var namespaceResolver = new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                // The prefix table maps each namespace prefix to its schema or CLR namespace,
                // letting IXamlTypeResolver turn prefixed type names into types.
                namespaceResolver.Add("", "http://xamarin.com/schemas/2014/forms");
                namespaceResolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                namespaceResolver.Add("controls", "clr-namespace:Evvotix.Controls");
                namespaceResolver.Add("converter", "clr-namespace:Evvotix.Converters");
                namespaceResolver.Add("ffimageloadings", "clr-namespace:FFImageLoading.Forms;assembly=FFImageLoading.Forms");
                namespaceResolver.Add("jbb", "clr-namespace:Evvotix.Effects");
                namespaceResolver.Add("prism", "http://prismlibrary.com");
                namespaceResolver.Add("xstrings", "clr-namespace:Evvotix.Constant");
                // Types are resolved relative to the assembly containing DataTemplateLoader, so
                // clr-namespace entries without an assembly part are looked up in that assembly.
                serviceProvider.Add(typeof(IXamlTypeResolver), new Xamarin.Forms.Xaml.Internals.XamlTypeResolver(namespaceResolver, typeof(DataTemplateLoader).GetTypeInfo().Assembly));
                // The line and position given by the caller are what an error raised during the
                // lookup, such as a missing resource key, reports as its location.
                serviceProvider.Add(typeof(IXmlLineInfoProvider), new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new XmlLineInfo(lineNumber, linePosition)));
                return serviceProvider;
            }
        }
    }
}
