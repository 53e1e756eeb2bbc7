// Stand-in for Xamarin.CommunityToolkit.UI.Views.Expander.
// Real work: shows a header and, only while expanded, the content; tapping the header toggles.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// A header with content below it that is shown only while <see cref="IsExpanded"/> is true.
    /// The content is <see cref="Content"/>, or else a view made once from
    /// <see cref="ContentTemplate"/> on the first expand. The header gets a tap gesture whose
    /// command toggles <see cref="IsExpanded"/>.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander),
                propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnHeaderChanged((View)oldValue, (View)newValue));

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander),
                propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnContentSourceChanged());

        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander),
                propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnContentSourceChanged());

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).UpdateContent());

        private readonly TapGestureRecognizer _headerTap;
        private View _templatedContent;
        private View _shownContent;

        public Expander()
        {
            Spacing = 0;
            _headerTap = new TapGestureRecognizer { Command = new Command(() => IsExpanded = !IsExpanded) };
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public DataTemplate ContentTemplate
        {
            get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        private void OnHeaderChanged(View oldHeader, View newHeader)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(_headerTap);
                Children.Remove(oldHeader);
            }

            if (newHeader != null)
            {
                newHeader.GestureRecognizers.Add(_headerTap);
                Children.Insert(0, newHeader);
            }
        }

        private void OnContentSourceChanged()
        {
            _templatedContent = null;
            UpdateContent();
        }

        /// <summary>
        /// Content is added or removed at once, with no animation, unlike the toolkit's Expander,
        /// which animates expanding and collapsing.
        /// </summary>
        private void UpdateContent()
        {
            if (_shownContent != null)
            {
                Children.Remove(_shownContent);
                _shownContent = null;
            }

            if (!IsExpanded)
            {
                return;
            }

            var content = Content;
            if (content == null && ContentTemplate != null)
            {
                if (_templatedContent == null)
                {
                    _templatedContent = ContentTemplate.CreateContent() as View;
                }

                content = _templatedContent;
            }

            if (content != null)
            {
                _shownContent = content;
                Children.Add(content);
            }
        }
    }
}
