using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class CustomEntry : Entry
    {

        public CustomEntry()
        {

        }

        #region  BorderColor Property

        /// <summary>
        /// Defaults to grey. No validation is given, so any Color, including transparent, is
        /// stored.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(propertyName: nameof(BorderColor),
             returnType: typeof(Color),
             declaringType: typeof(CustomEntry),
             defaultValue: Color.Gray);

        #endregion     BorderColor Property

        #region  BorderWidth Property

        /// <summary>
        /// Defaults to 0, and negative widths are not rejected.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(propertyName: nameof(BorderWidth),
             returnType: typeof(int),
             declaringType: typeof(CustomEntry),
             defaultValue: default(int));

        #endregion     BorderWidth Property

        #region  CornerRadius Property

        /// <summary>
        /// Defaults to 0.0, and negative values are not rejected.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(propertyName: nameof(CornerRadius),
             returnType: typeof(double),
             declaringType: typeof(CustomEntry),
             defaultValue: default(double));

        #endregion     CornerRadius Property

        #region  IsCurvedCornersEnabled Property

        /// <summary>
        /// Defaults to true even though CornerRadius starts at 0.
        /// </summary>
        public static readonly BindableProperty IsCurvedCornersEnabledProperty = BindableProperty.Create(propertyName: nameof(IsCurvedCornersEnabled),
             returnType: typeof(bool),
             declaringType: typeof(CustomEntry),
             defaultValue: true);

        #endregion     IsCurvedCornersEnabled Property

        /// <summary>
        /// Gets or sets the border color.
        /// This property is backed by a <see cref="BindableProperty"/>.
        /// </summary>
        /// <value>Color of border.</value>
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set
            {
                // Color compares by its components, so assigning an equal colour raises no
                // notification.
                if (BorderColor == value)
                {
                    return;
                }

                SetValue(BorderColorProperty, value);
                // With no argument, the caller's member name is used, so this raises
                // "BorderColor".
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Gets or sets the border width.
        /// This property is backed by a <see cref="BindableProperty"/>.
        /// </summary>
        /// <value>Border width of Border.</value>
        public int BorderWidth
        {
            get { return (int)GetValue(BorderWidthProperty); }
            set
            {
                // An equal width returns early, so bindings see no change event.
                if (BorderWidth == value)
                {
                    return;
                }

                SetValue(BorderWidthProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// This property is backed by a <see cref="BindableProperty"/>.
        /// </summary>
        /// <value>Corner radius of border.</value>
        public double CornerRadius
        {
            get { return (double)GetValue(CornerRadiusProperty); }
            set
            {
                // NaN never equals itself, so assigning NaN always reaches SetValue.
                if (CornerRadius == value)
                {
                    return;
                }

                SetValue(CornerRadiusProperty, value);
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Gets or sets the value indicating whether curved corners are enabled.
        /// This property is backed by a <see cref="BindableProperty"/>.
        /// </summary>
        /// <value><c>true</c> if is curved corners is enabled; otherwise, <c>false</c>.</value>
        public bool IsCurvedCornersEnabled
        {
            get { return (bool)GetValue(IsCurvedCornersEnabledProperty); }
            set
            {
                if (IsCurvedCornersEnabled == value)
                {
                    return;
                }

                SetValue(IsCurvedCornersEnabledProperty, value);
                OnPropertyChanged();
            }
        }

    }
}
