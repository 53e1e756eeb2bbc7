/*
 * Builds by hand the visual tree for one class entry in the class search list: a rounded card that
 * shows the teacher, class name and class code, plus a round avatar image, all bound to the item's
 * TeacherName, ClassName, ClassId and AvatarImg. The card's action cell holds a join button and a
 * status label in the same spot. Data triggers on Status.StatusId switch that cell between join,
 * pending, cancel and rejoin states. Fonts, colours and sizes come from FindResource, and the join
 * command comes from FindReference. Both helpers search the entries of parentValues in order
 * before falling back, so they must run while parentValues is populated.
 */
namespace Evvotix.Views.TabTemplates
{
    public partial class ClassSearchTabPage : global::Xamarin.Forms.ContentPage
    {
        private sealed partial class ClassItemTemplate
        {
            internal object LoadDataTemplate()
            {
                // The outer grid holds two overlapping pieces: the card, which spans every column,
                // and the avatar, which sits only in column 0.
                var rootGrid = new global::Xamarin.Forms.Grid();
                // Gives each built item its own name scope, so names registered inside one row
                // cannot collide with names in another row or on the page.
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(rootGrid, new global::Xamarin.Forms.Internals.NameScope());
                // Star columns share the width left after spacing. With 280 units of width, two
                // gaps of 15 leave 250, and 0.8/2.8 of that gives column 0 about 71.
                rootGrid.ColumnDefinitions = (global::Xamarin.Forms.ColumnDefinitionCollection)new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("0.8*,*,*");
                rootGrid.ColumnSpacing = 15;

                // The card frame is placed in column 0 with a span of 3, so it stretches under the
                // avatar column as well as the two columns to its right.
                var cardFrame = new global::Xamarin.Forms.Frame
                {
                    Margin = new global::Xamarin.Forms.Thickness(2, 10, 2, 2),
                    Padding = new global::Xamarin.Forms.Thickness(0),
                    BackgroundColor = global::Xamarin.Forms.Color.WhiteSmoke,
                    CornerRadius = 50f,
                    HasShadow = false
                };
                global::Xamarin.Forms.Grid.SetColumn(cardFrame, 0);
                global::Xamarin.Forms.Grid.SetColumnSpan(cardFrame, 3);

                // With RightToLeft flow, column 0 of this grid is laid out at the right edge and
                // column 2 at the left. The 1.2* column takes 1.2/3.2, or 37.5%, of the width left
                // after spacing and padding.
                var cardGrid = new global::Xamarin.Forms.Grid
                {
                    Padding = new global::Xamarin.Forms.Thickness(10, 5, 5, 5),
                    BackgroundColor = global::Xamarin.Forms.Color.Transparent,
                    ColumnSpacing = 10,
                    FlowDirection = global::Xamarin.Forms.FlowDirection.RightToLeft,
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    RowSpacing = 0,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    RowDefinitions = (global::Xamarin.Forms.RowDefinitionCollection)new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("30,30,30"),
                    ColumnDefinitions = (global::Xamarin.Forms.ColumnDefinitionCollection)new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,1.2*")
                };

                // Row 0 holds only the bound teacher name, with no caption span.
                var teacherLabel = CreateInfoLabel(0);
                var teacherText = new global::Xamarin.Forms.FormattedString();
                var teacherNameSpan = CreateSpan(true);
                teacherNameSpan.SetBinding(global::Xamarin.Forms.Span.TextProperty, new global::Xamarin.Forms.Binding("TeacherName"));
                teacherNameSpan.TextColor = global::Xamarin.Forms.Color.Black;
                teacherText.Spans.Add(teacherNameSpan);
                teacherLabel.FormattedText = teacherText;
                cardGrid.Children.Add(teacherLabel);

                // Row 1 is built from three spans: a fixed caption, a single space, then the bound
                // ClassName. All three are bold and black, so they read as one line.
                var classNameLabel = CreateInfoLabel(1);
                var classNameText = new global::Xamarin.Forms.FormattedString();
                var classCaptionSpan = CreateSpan(true);
                classCaptionSpan.Text = "فصل";
                classCaptionSpan.TextColor = global::Xamarin.Forms.Color.Black;
                classNameText.Spans.Add(classCaptionSpan);
                var classNameSeparatorSpan = CreateSpan(true);
                classNameSeparatorSpan.Text = " ";
                classNameSeparatorSpan.TextColor = global::Xamarin.Forms.Color.Black;
                classNameText.Spans.Add(classNameSeparatorSpan);
                var classNameSpan = CreateSpan(true);
                classNameSpan.SetBinding(global::Xamarin.Forms.Span.TextProperty, new global::Xamarin.Forms.Binding("ClassName"));
                classNameSpan.TextColor = global::Xamarin.Forms.Color.Black;
                classNameText.Spans.Add(classNameSpan);
                classNameLabel.FormattedText = classNameText;
                cardGrid.Children.Add(classNameLabel);

                var classIdLabel = CreateInfoLabel(2);
                var classIdText = new global::Xamarin.Forms.FormattedString();
                var codeCaptionSpan = CreateSpan(true);
                codeCaptionSpan.Text = "الكود";
                codeCaptionSpan.TextColor = global::Xamarin.Forms.Color.Black;
                classIdText.Spans.Add(codeCaptionSpan);
                var classIdSeparatorSpan = CreateSpan(true);
                classIdSeparatorSpan.Text = " ";
                classIdSeparatorSpan.TextColor = global::Xamarin.Forms.Color.Black;
                classIdText.Spans.Add(classIdSeparatorSpan);
                // The bound ClassId span is the only one in the card that is not bold. It takes
                // the infoColor resource, so that key must resolve to a Color.
                var classIdSpan = CreateSpan(false);
                classIdSpan.SetBinding(global::Xamarin.Forms.Span.TextProperty, new global::Xamarin.Forms.Binding("ClassId"));
                classIdSpan.TextColor = (global::Xamarin.Forms.Color)FindResource("infoColor");
                classIdText.Spans.Add(classIdSpan);
                classIdLabel.FormattedText = classIdText;
                cardGrid.Children.Add(classIdLabel);

                // The action cell spans all three info rows in column 2 and centres its auto-sized
                // content vertically. Its single star column lets the button and the label fill
                // the full width.
                var actionGrid = new global::Xamarin.Forms.Grid
                {
                    Padding = new global::Xamarin.Forms.Thickness(2, 4, 0, 0),
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    RowDefinitions = (global::Xamarin.Forms.RowDefinitionCollection)new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("auto,auto,auto"),
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
                };
                global::Xamarin.Forms.Grid.SetRow(actionGrid, 0);
                global::Xamarin.Forms.Grid.SetRowSpan(actionGrid, 3);
                global::Xamarin.Forms.Grid.SetColumn(actionGrid, 2);
                actionGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition
                {
                    Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*")
                });

                // The join button and the pending label are both placed in row 1, column 0 of the
                // action grid. The status triggers below make sure that at most one of them is
                // visible for each status handled here.
                var joinButton = new global::Evvotix.Controls.Buttons.SubmitButtonView();
                global::Xamarin.Forms.Grid.SetRow(joinButton, 1);
                global::Xamarin.Forms.Grid.SetColumn(joinButton, 0);
                joinButton.Margin = new global::Xamarin.Forms.Thickness(4);
                joinButton.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
                // The command comes from the BindingContext of whatever element FindReference
                // finds under the name classsearch, not from the row item. If no scope holds that
                // name, the source is null.
                joinButton.SetBinding(global::Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty,
                    new global::Xamarin.Forms.Binding("BindingContext.AskToJoinCommand", source: FindReference("classsearch")));
                // The path "." passes the row item itself as the command parameter, so the command
                // receives the whole class entry.
                joinButton.SetBinding(global::Xamarin.CommunityToolkit.Effects.TouchEffect.CommandParameterProperty, new global::Xamarin.Forms.Binding("."));
                joinButton.SetValue(global::Xamarin.CommunityToolkit.Effects.TouchEffect.NativeAnimationProperty, true);
                joinButton.BackgroundColor = global::Xamarin.Forms.Color.Transparent;
                joinButton.SetValue(global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonFontSizeProperty, 30d);
                joinButton.SetValue(global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonHeightProperty, 140d);
                joinButton.SetValue(global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonWidthProperty, 100d);
                joinButton.SetValue(global::Evvotix.Controls.Buttons.SubmitButtonView.HasBackgroundProperty, false);
                joinButton.HeightRequest = 140;
                joinButton.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
                joinButton.IsEnabled = true;
                joinButton.SetValue(global::Evvotix.Controls.Buttons.SubmitButtonView.ShowFrameProperty, false);
                joinButton.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;

                // Each status trigger applies its setters only while Status.StatusId matches its
                // id. When the status changes, the previous trigger's setters are undone, and the
                // button falls back to the values set above, such as font size 30 and IsEnabled
                // true.
                var joinTrigger = CreateStatusTrigger(typeof(global::Evvotix.Controls.Buttons.SubmitButtonView), "0");
                joinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonTextProperty, Value = "اشترك" });
                joinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsEnabledProperty, Value = true });
                joinButton.Triggers.Add(joinTrigger);

                // Status 1 hides and disables the button and drops its frame and background. In
                // that state the pending label in the same cell is shown in its place.
                var pendingTrigger = CreateStatusTrigger(typeof(global::Evvotix.Controls.Buttons.SubmitButtonView), "1");
                pendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonTextProperty, Value = "في إنتظار الموافقة" });
                pendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsVisibleProperty, Value = false });
                pendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty, Value = global::Xamarin.Forms.Color.Transparent });
                pendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ShowFrameProperty, Value = false });
                pendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsEnabledProperty, Value = false });
                joinButton.Triggers.Add(pendingTrigger);

                // Status 2 shows the cancel text and shrinks the font to 25, because this is the
                // only caption that sets a size other than the base 30. Leaving status 2 restores
                // the size to 30.
                var cancelTrigger = CreateStatusTrigger(typeof(global::Evvotix.Controls.Buttons.SubmitButtonView), "2");
                cancelTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonTextProperty, Value = "إلغاء الاشتراك" });
                cancelTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsEnabledProperty, Value = true });
                cancelTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonFontSizeProperty, Value = 25d });
                joinButton.Triggers.Add(cancelTrigger);

                // Status 3 uses the same caption and enabled state as status 0. It differs from
                // status 0 only in the value that triggers it.
                var rejoinTrigger = CreateStatusTrigger(typeof(global::Evvotix.Controls.Buttons.SubmitButtonView), "3");
                rejoinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Evvotix.Controls.Buttons.SubmitButtonView.ButtonTextProperty, Value = "اشترك" });
                rejoinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsEnabledProperty, Value = true });
                joinButton.Triggers.Add(rejoinTrigger);

                actionGrid.Children.Add(joinButton);

                // The label starts hidden. Only the status 1 trigger makes it visible, and it
                // supplies the text at the same time, so with any other status this cell shows the
                // button alone.
                var pendingLabel = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid.SetRow(pendingLabel, 1);
                global::Xamarin.Forms.Grid.SetColumn(pendingLabel, 0);
                pendingLabel.FontFamily = (string)FindResource("TTFFont");
                pendingLabel.FontSize = 16;
                pendingLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
                pendingLabel.HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;
                pendingLabel.IsVisible = false;
                pendingLabel.TextColor = (global::Xamarin.Forms.Color)FindResource("infoColor");

                // These triggers mirror the button's: status 1 shows the label, while statuses 0,
                // 2 and 3 set it hidden explicitly, matching its base value.
                var labelJoinTrigger = CreateStatusTrigger(typeof(global::Xamarin.Forms.Label), "0");
                labelJoinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsVisibleProperty, Value = false });
                pendingLabel.Triggers.Add(labelJoinTrigger);

                var labelPendingTrigger = CreateStatusTrigger(typeof(global::Xamarin.Forms.Label), "1");
                labelPendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.Label.TextProperty, Value = "في إنتظار الموافقة" });
                labelPendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty, Value = global::Xamarin.Forms.Color.Transparent });
                labelPendingTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsVisibleProperty, Value = true });
                pendingLabel.Triggers.Add(labelPendingTrigger);

                var labelCancelTrigger = CreateStatusTrigger(typeof(global::Xamarin.Forms.Label), "2");
                labelCancelTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsVisibleProperty, Value = false });
                pendingLabel.Triggers.Add(labelCancelTrigger);

                var labelRejoinTrigger = CreateStatusTrigger(typeof(global::Xamarin.Forms.Label), "3");
                labelRejoinTrigger.Setters.Add(new global::Xamarin.Forms.Setter { Property = global::Xamarin.Forms.VisualElement.IsVisibleProperty, Value = false });
                pendingLabel.Triggers.Add(labelRejoinTrigger);

                // Children are attached from the inside out: the action grid into the card grid,
                // the card grid into the frame, then the frame into the root.
                actionGrid.Children.Add(pendingLabel);
                cardGrid.Children.Add(actionGrid);
                cardFrame.Content = cardGrid;
                rootGrid.Children.Add(cardFrame);

                // The avatar frame is added to the root after the card, so it is drawn on top of
                // the card's left part within column 0. It is disabled, so it does not react to
                // input.
                var avatarFrame = new global::Xamarin.Forms.Frame
                {
                    Padding = new global::Xamarin.Forms.Thickness(0),
                    CornerRadius = 45f,
                    IsEnabled = false
                };
                global::Xamarin.Forms.Grid.SetColumn(avatarFrame, 0);

                var avatarImage = new global::FFImageLoading.Forms.CachedImage
                {
                    Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand
                };
                // The image source binds straight to the item's AvatarImg. The AspectFit setting
                // keeps the whole picture inside the rounded frame.
                avatarImage.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding("AvatarImg"));
                avatarFrame.Content = avatarImage;
                rootGrid.Children.Add(avatarFrame);

                return rootGrid;
            }

            /// <summary>
            /// Every info label goes in column 1 of the card grid, and the caller picks the row.
            /// The label is anchored to the start of its cell, so in the right-to-left grid a short
            /// text hugs the starting edge.
            /// </summary>
            private static global::Xamarin.Forms.Label CreateInfoLabel(int row)
            {
                var label = new global::Xamarin.Forms.Label
                {
                    Margin = new global::Xamarin.Forms.Thickness(0),
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                    VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Start
                };
                global::Xamarin.Forms.Grid.SetRow(label, row);
                global::Xamarin.Forms.Grid.SetColumn(label, 1);
                return label;
            }

            /// <summary>
            /// This helper is an instance method because it reads the TTFFont and TablabelSize
            /// resources through FindResource. TablabelSize must resolve to a boxed double, since
            /// unboxing null or another type throws.
            /// </summary>
            private global::Xamarin.Forms.Span CreateSpan(bool bold)
            {
                var span = new global::Xamarin.Forms.Span();
                if (bold)
                {
                    span.FontAttributes = global::Xamarin.Forms.FontAttributes.Bold;
                }
                span.FontFamily = (string)FindResource("TTFFont");
                span.FontSize = (double)FindResource("TablabelSize");
                return span;
            }

            /// <summary>
            /// Builds a trigger for one StatusId value on the given element type. The caller adds
            /// the setters, and each call returns a new instance, because a trigger cannot be
            /// shared between elements.
            /// </summary>
            private static global::Xamarin.Forms.DataTrigger CreateStatusTrigger(global::System.Type targetType, string statusId)
            {
                return new global::Xamarin.Forms.DataTrigger(targetType)
                {
                    Binding = new global::Xamarin.Forms.Binding("Status.StatusId", global::Xamarin.Forms.BindingMode.TwoWay),
                    Value = statusId
                };
            }

            /// <summary>
            /// Returns the first match found, searching each VisualElement among parentValues in
            /// order, so a key defined on an earlier entry hides the same key defined further on.
            /// Entries that are not visual elements, or that have no resources, are skipped.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is global::Xamarin.Forms.VisualElement element
                        && element.Resources != null
                        && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // Falls back to the application-wide resources only when no entry in parentValues
                // defines the key. If there is no running Application, this step is skipped.
                var application = global::Xamarin.Forms.Application.Current;
                if (application?.Resources != null && application.Resources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                // Callers cast the result directly. A missing string key gives a null font family,
                // but a missing Color or double key throws when the null is unboxed.
                return null;
            }

            /// <summary>
            /// Searches the name scope attached to each bindable entry of parentValues in order and
            /// returns the first non-null match. Entries without a name scope are skipped.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is global::Xamarin.Forms.BindableObject bindable
                        && global::Xamarin.Forms.Internals.NameScope.GetNameScope(bindable) is global::Xamarin.Forms.Internals.INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }

                // A null result leaves the join command binding without an explicit source.
                return null;
            }
        }
    }
}
