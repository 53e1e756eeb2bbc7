/*
 * Registers every bindable property of the AppFrame title bar in a static constructor, which the
 * runtime runs once before the type is first used, so bindings and styles can target these
 * properties on any instance. Each property gets its default here: empty strings for text and
 * image paths, false for visibility switches, transparent for the new background colour, zero for
 * the height request and null for commands and the background image. Two nested enums are declared
 * alongside.
 */
using Prism.Commands;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Controls.MainTitlebar
{
    public partial class AppFrame : ContentView
    {
        #region Properties As Bindable Properties
        static AppFrame()
        {
            // Text and image path properties default to string.Empty rather than null, so an
            // unbound value reads as an empty string.
            AvatarUrlProperty = BindableProperty.Create(nameof(AvatarUrl), typeof(string), typeof(AppFrame), string.Empty);

            IsRoundAvatarProperty = BindableProperty.Create(nameof(IsRoundAvatar), typeof(bool), typeof(AppFrame), false);

            TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(AppFrame), string.Empty);

            TitleSpanProperty = BindableProperty.Create(nameof(TitleSpan), typeof(string), typeof(AppFrame), string.Empty);

            ShowMainTitleOnlyProperty = BindableProperty.Create(nameof(ShowMainTitleOnly), typeof(bool), typeof(AppFrame), false);

            ShowMainProfileProperty = BindableProperty.Create(nameof(ShowMainProfile), typeof(bool), typeof(AppFrame), false);

            SecondTitleProperty = BindableProperty.Create(nameof(SecondTitle), typeof(string), typeof(AppFrame), string.Empty);

            ShowSecondTitleProperty = BindableProperty.Create(nameof(ShowSecondTitle), typeof(bool), typeof(AppFrame), false);

            ShowChildProfileProperty = BindableProperty.Create(nameof(ShowChildProfile), typeof(bool), typeof(AppFrame), false);

            ChildAvatarUrlProperty = BindableProperty.Create(nameof(ChildAvatarUrl), typeof(string), typeof(AppFrame), string.Empty);

            ChildTitleProperty = BindableProperty.Create(nameof(ChildTitle), typeof(string), typeof(AppFrame), string.Empty);

            ChildStageProperty = BindableProperty.Create(nameof(ChildStage), typeof(string), typeof(AppFrame), string.Empty);

            NotificationIconSourceProperty = BindableProperty.Create(nameof(NotificationIconSource), typeof(string), typeof(AppFrame), string.Empty);

            ShowNotificationProperty = BindableProperty.Create(nameof(ShowNotification), typeof(bool), typeof(AppFrame), false);

            ShowLogoutButtonProperty = BindableProperty.Create(nameof(ShowLogoutButton), typeof(bool), typeof(AppFrame), false);

            ShowBackButtonProperty = BindableProperty.Create(nameof(ShowBackButton), typeof(bool), typeof(AppFrame), false);

            ShowPrizeIconProperty = BindableProperty.Create(nameof(ShowPrizeIcon), typeof(bool), typeof(AppFrame), false);

            IsSubscribedProperty = BindableProperty.Create(nameof(IsSubscribed), typeof(bool), typeof(AppFrame), false);

            ShowAvtarEditIconProperty = BindableProperty.Create(nameof(ShowAvtarEditIcon), typeof(bool), typeof(AppFrame), false);

            ShowMenuButtonProperty = BindableProperty.Create(nameof(ShowMenuButton), typeof(bool), typeof(AppFrame), false);

            // No default value is given, so the command is null until bound, and anything
            // executing it must allow for that.
            AccountCommandProperty = BindableProperty.Create(nameof(AccountCommand), typeof(ICommand), typeof(AppFrame));
            // Typed as Prism's DelegateCommand rather than ICommand, so a value that is only an
            // ICommand is not accepted for this property, unlike the other commands.
            OpenMenuCommandProperty = BindableProperty.Create(nameof(OpenMenuCommand), typeof(DelegateCommand), typeof(AppFrame));

            BackCommandProperty = BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(AppFrame));

            // Unlike the other commands, this one binds TwoWay by default, so a value set on the
            // control is written back to the bound source.
            PrizeCommandProperty = BindableProperty.Create(nameof(PrizeCommand), typeof(ICommand), typeof(AppFrame), defaultBindingMode: BindingMode.TwoWay);

            ExitCommandProperty = BindableProperty.Create(nameof(ExitCommand), typeof(ICommand), typeof(AppFrame));


            ShowStatisticsIconProperty = BindableProperty.Create(nameof(ShowStatisticsIcon), typeof(bool), typeof(AppFrame), false);

            StatisticsCommandProperty = BindableProperty.Create(nameof(StatisticsCommand), typeof(ICommand), typeof(AppFrame));

            IsNewBackgroundProperty = BindableProperty.Create(nameof(IsNewBackground), typeof(bool), typeof(AppFrame), false);

            // Transparent by default, so no colour shows until a value is set.
            NewBackgroundProperty = BindableProperty.Create(nameof(NewBackground), typeof(Color), typeof(AppFrame), Color.Transparent);

            ShowBackgroundImageProperty = BindableProperty.Create(nameof(ShowBackgroundImage), typeof(bool), typeof(AppFrame), false);
            // No default is given, so the image source is null until bound.
            BackgroundImageProperty = BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(AppFrame));

            // Defaults to 0 and is typed int, not double like HeightRequest.
            NewHeightRequestProperty = BindableProperty.Create(nameof(NewHeightRequest), typeof(int), typeof(AppFrame), 0);
        }

        #endregion

        /// <summary>
        /// Members take the implicit values 0 and 1, so reordering them changes any stored or
        /// compared numeric value.
        /// </summary>
        public enum HeaderIcon
        {
            Notification,
            Invitation
        }
        /// <summary>
        /// Implicit values are Parent 0, Teacher 1 and Student 2, so the same ordering caution
        /// applies.
        /// </summary>
        public enum UserRole
        {
            Parent,
            Teacher,
            Student
        }
    }
}
