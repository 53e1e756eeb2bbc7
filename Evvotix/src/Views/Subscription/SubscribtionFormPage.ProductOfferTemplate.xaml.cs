/*
 * Builds, in code, one row of a product-offer list: a horizontal StackLayout holding a radio-style
 * label and a bold statement label, with a tap recognizer on the row. The tap's command is
 * resolved against the BindingContext of the element named productOfferList, while its parameter
 * is the row's own data item. Named elements and resources are looked up through parentValues, and
 * resources then fall back to application-wide ones. parentValues must be assigned before
 * LoadDataTemplate runs, because both lookups iterate it.
 */
namespace Evvotix.Views.Subscription {
    using System.Collections.Generic;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    
    
    public partial class SubscribtionFormPage {
        
        private sealed partial class ProductOfferTemplateLoader {
            // The page and the elements around the list, searched by FindReference and FindResource.
            internal SubscribtionFormPage root;
            /// <summary>
            /// Searched in array order and the first match wins; if it is null, the foreach loops
            /// in both lookups throw NullReferenceException.
            /// </summary>
            internal object[] parentValues;

            
            /// <summary>
            /// Each call builds a new tree with its own name scope, so registering "Item" in every
            /// row does not collide.
            /// </summary>
            internal object LoadDataTemplate() {
                StackLayout item = new StackLayout();
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(item, nameScope);
                nameScope.RegisterName("Item", item);
                // The StyleId is set to the registered name only when none is set yet.
                if (item.StyleId == null) {
                    item.StyleId = "Item";
                }
                item.Margin = new Thickness(0);
                item.Padding = new Thickness(0);
                item.HorizontalOptions = LayoutOptions.FillAndExpand;
                item.Orientation = StackOrientation.Horizontal;
                item.Spacing = 10;
                item.VerticalOptions = LayoutOptions.CenterAndExpand;

                TapGestureRecognizer tap = new TapGestureRecognizer();
                // Rebinding the recognizer's own BindingContext makes the command binding below
                // resolve on the list's context instead of the row item; FindReference throws if
                // productOfferList is not found.
                tap.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: FindReference("productOfferList")));
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectProductOfferOptionCommand"));
                // Passes the row's data item, so the command learns which offer was tapped.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
                item.GestureRecognizers.Add(tap);

                Label radio = new Label();
                radio.Margin = new Thickness(5);
                radio.FontFamily = "version2";
                radio.FontSize = 16;
                radio.HorizontalTextAlignment = TextAlignment.Start;
                radio.Style = (Style)FindResource("radioButton");
                radio.Text = "\uEA56";
                radio.SetDynamicResource(Label.TextColorProperty, "infoColor");
                radio.VerticalOptions = LayoutOptions.Start;
                radio.VerticalTextAlignment = TextAlignment.Start;
                radio.WidthRequest = 25;

                // The two triggers swap glyph and colour on IsSelected; if neither value matches,
                // the base glyph and infoColor set above stay in effect.
                DataTrigger selectedTrigger = new DataTrigger(typeof(Label));
                selectedTrigger.Binding = new Binding("IsSelected");
                selectedTrigger.Value = "True";
                selectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA54" });
                selectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("infoColor") });
                radio.Triggers.Add(selectedTrigger);

                DataTrigger unselectedTrigger = new DataTrigger(typeof(Label));
                unselectedTrigger.Binding = new Binding("IsSelected");
                unselectedTrigger.Value = "False";
                unselectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA56" });
                unselectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("LightSecondaryColor") });
                radio.Triggers.Add(unselectedTrigger);

                item.Children.Add(radio);

                Label statement = new Label();
                statement.Margin = new Thickness(0);
                statement.FontAttributes = FontAttributes.Bold;
                // Throws KeyNotFoundException if the key is missing, or InvalidCastException if
                // the resource is not a string.
                statement.FontFamily = (string)FindResource("TTFFont");
                statement.FontSize = 16;
                statement.SetBinding(Label.TextProperty, new Binding("ProductStatement"));
                statement.SetDynamicResource(Label.TextColorProperty, "LightSecondaryColor");
                statement.VerticalOptions = LayoutOptions.Start;
                statement.VerticalTextAlignment = TextAlignment.Start;

                item.Children.Add(statement);
                return item;
            }
            
            private object FindReference(string name) {
                // Elements with no name scope are skipped, and the first scope that knows the name
                // supplies the result.
                foreach (object value in parentValues) {
                    if (value is BindableObject bindable) {
                        INameScope scope = NameScope.GetNameScope(bindable);
                        object found = scope?.FindByName(name);
                        if (found != null) {
                            return found;
                        }
                    }
                }
                // Reached when no element in parentValues resolves the name.
                throw new KeyNotFoundException("Can not find the object referenced by `" + name + "`");
            }
            
            private object FindResource(string key) {
                foreach (object value in parentValues) {
                    // Local resource dictionaries are checked in parentValues order, so a nearer
                    // element's resource shadows the same key further along or at application
                    // level.
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object resource)) {
                        return resource;
                    }
                }
                // Application resources are consulted only after every element in parentValues has
                // been checked.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appResource)) {
                    return appResource;
                }
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
