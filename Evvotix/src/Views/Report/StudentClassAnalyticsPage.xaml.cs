/*
 * Builds the whole page in code: a resource dictionary of converters and label styles, then a grid
 * with a title bar, a student header, a horizontal subject list and a list of units for the
 * current subject. Selecting a subject sends the selected item to the view model's change command.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;
using static Evvotix.Constant.XAppStrings;
using Grid = Xamarin.Forms.Grid;
using CollectionView = Xamarin.Forms.CollectionView;
using ItemsLayoutOrientation = Xamarin.Forms.ItemsLayoutOrientation;
using FFImageLoading;
using Essential.Interfaces;
using System;

namespace Evvotix.Views.Report
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentClassAnalyticsPage: ContentPage
	{
		/// <summary>
		/// Builds the whole view tree in code; Prism autowires the view model, so bindings without
		/// an explicit source resolve against that view model.
		/// </summary>
		public StudentClassAnalyticsPage()
		{
			// Calls the private method in this class, which sets the autowire flag, the resources
			// and Content in one pass.
			InitializeComponent();
		}

		/// <summary>
		/// Resources must be assigned before any DynamicResource lookup.
		/// </summary>
		private void InitializeComponent()
		{
			var userNameFontSize = new OnIdiom<double> { Phone = 16d, Tablet = 18d };
			var gradeNameFontSize = new OnIdiom<double> { Phone = 16d, Tablet = 18d };
			var classJoinedFontSize = new OnIdiom<double> { Phone = 13d, Tablet = 13d };
			var accentColor = Color.FromRgb(99, 195, 241);
			var ttfFont = Application.Current.Resources["TTFFont"];

			var resources = new ResourceDictionary();
			resources.Add("ImageConverter", new Converters.ImageStreamConverter());
			resources.Add("ProgressConverter", new Converters.ProgressConverter());
			resources.Add("StringProgressConverter", new Converters.StringProgressConverter());
			resources.Add("BiChartColorConverter", new Converters.BiChartColorConverter());
			resources.Add("userNameFontSize", userNameFontSize);
			resources.Add("gradeNameFontSize", gradeNameFontSize);
			resources.Add("classJoinedFontSize", classJoinedFontSize);
			resources.Add("WhiteColor", Color.White);
			resources.Add("BlackColor", Color.Black);
			resources.Add("BackgroundColor", Color.FromRgb(246, 244, 252));
			resources.Add("AccentColor", accentColor);

			var userNameStyle = new Style(typeof(Label));
			userNameStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = (double)userNameFontSize });
			userNameStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ttfFont });
			userNameStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand });
			userNameStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
			userNameStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			userNameStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
			resources.Add("userName", userNameStyle);

			var gradeNameStyle = new Style(typeof(Label)) { BasedOn = userNameStyle };
			gradeNameStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = (double)gradeNameFontSize });
			resources.Add("gradeName", gradeNameStyle);

			var classJoinedStyle = new Style(typeof(Label)) { BasedOn = userNameStyle };
			classJoinedStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = (double)classJoinedFontSize });
			resources.Add("classJoinedText", classJoinedStyle);

			var headerStyle = new Style(typeof(Label));
			headerStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			headerStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ttfFont });
			headerStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
			headerStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			headerStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			resources.Add("headerStyle", headerStyle);

			var unitStyle = new Style(typeof(Label));
			unitStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = accentColor });
			unitStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ttfFont });
			unitStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)) });
			unitStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			unitStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			resources.Add("UnitStyle", unitStyle);

			var lessonStyle = new Style(typeof(Label));
			lessonStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			lessonStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ttfFont });
			lessonStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			lessonStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			lessonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			resources.Add("LessonStyle", lessonStyle);

			SetValue(Prism.Mvvm.ViewModelLocator.AutowireViewModelProperty, true);
			BackgroundColor = Color.White;
			NavigationPage.SetHasNavigationBar(this, false);
			Resources = resources;
			studentAnalytics = this;

			var mainGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0d,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3d, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var titleBar = new Controls.MainTitlebar.AppFrame
			{
				Margin = new Thickness(0d),
				BackgroundColor = Color.Transparent
			};
			Grid.SetRow(titleBar, 0);
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowMainTitleOnlyProperty, true);
			titleBar.SetBinding(Controls.MainTitlebar.AppFrame.TitleProperty, new Binding("BindingContext.CurrentChildUser.StudentName", source: this));
			titleBar.SetBinding(Controls.MainTitlebar.AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
			titleBar.SetBinding(Controls.MainTitlebar.AppFrame.OpenMenuCommandProperty, new Binding("BindingContext.MenuCommand", source: this));
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowBackButtonProperty, true);
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowMenuButtonProperty, true);
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowChildProfileProperty, false);
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowLogoutButtonProperty, false);
			titleBar.SetValue(Controls.MainTitlebar.AppFrame.ShowMainProfileProperty, false);
			mainGrid.Children.Add(titleBar);

			var headerGrid = new Grid
			{
				Margin = new Thickness(0d),
				Padding = new Thickness(5d),
				BackgroundColor = Color.Transparent,
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(headerGrid, 1);
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			var studentStack = new StackLayout
			{
				Padding = new Thickness(2d),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 5d
			};
			Grid.SetColumn(studentStack, 0);

			var avatarStack = new StackLayout
			{
				Margin = new Thickness(0d),
				Padding = new Thickness(0d),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			var avatarImage = new FFImageLoading.Forms.CachedImage
			{
				Aspect = Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			avatarImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("Student.AvatarImg", converter: (IValueConverter)resources["ImageConverter"]));
			avatarStack.Children.Add(avatarImage);
			studentStack.Children.Add(avatarStack);

			var infoStack = new StackLayout
			{
				Padding = new Thickness(0d),
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0d,
				VerticalOptions = LayoutOptions.Center
			};

			var studentNameLabel = new Label { Style = userNameStyle };
			studentNameLabel.SetBinding(Label.TextProperty, "Student.StudentName", BindingMode.TwoWay);
			infoStack.Children.Add(studentNameLabel);

			var gradeNameLabel = new Label { Style = gradeNameStyle };
			gradeNameLabel.SetBinding(Label.TextProperty, "Student.GradeName", BindingMode.TwoWay);
			infoStack.Children.Add(gradeNameLabel);

			var classesJoinedLabel = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = classJoinedStyle,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			var classesJoinedText = new FormattedString();
			classesJoinedText.Spans.Add(new Span { Text = "عدد الفصول المشترك بها : " });
			var joinedCountSpan = new Span { TextColor = Color.DeepSkyBlue };
			joinedCountSpan.SetBinding(Span.TextProperty, "NumberOfJoined");
			classesJoinedText.Spans.Add(joinedCountSpan);
			classesJoinedLabel.FormattedText = classesJoinedText;
			infoStack.Children.Add(classesJoinedLabel);

			studentStack.Children.Add(infoStack);
			headerGrid.Children.Add(studentStack);
			mainGrid.Children.Add(headerGrid);

			var contentGrid = new Grid
			{
				Padding = new Thickness(0d),
				BackgroundColor = Color.Transparent,
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(contentGrid, 2);
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2.5d, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(7.5d, GridUnitType.Star) });

			MyCollectionView = new CollectionView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				SelectionMode = SelectionMode.Single,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(MyCollectionView, 0);
			MyCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "SujectIndexTermList");
			MyCollectionView.SetBinding(SelectableItemsView.SelectedItemProperty, "SubjectSelectedItem", BindingMode.TwoWay);
			MyCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "SubjectChangedCommmand");
			MyCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: MyCollectionView));
			MyCollectionView.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 0d };

			var subjectTemplate = new DataTemplate();
			var subjectTemplateLoader = new cl
			{
				parentValues = new object[] { subjectTemplate, MyCollectionView, contentGrid, mainGrid, this },
				root = this
			};
			((Xamarin.Forms.Internals.IDataTemplate)subjectTemplate).LoadTemplate = subjectTemplateLoader.LoadDataTemplate;
			MyCollectionView.ItemTemplate = subjectTemplate;

			var subjectsEmptyView = new StackLayout
			{
				Padding = new Thickness(0d),
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.Fill,
				Spacing = 15d,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			var subjectsEmptyLabel = new Label
			{
				Margin = new Thickness(0d, 10d, 0d, 0d),
				FontFamily = (string)ttfFont,
				FontSize = 20d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				Text = "لا يوجد اي نشاط حالي",
				TextColor = Color.FromRgb(77, 66, 109),
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			var subjectsFlipTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("FlowDirection", source: this),
				Value = "RightToLeft"
			};
			subjectsFlipTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleXProperty, Value = Device.RuntimePlatform == Device.iOS ? -1d : 1d });
			subjectsEmptyLabel.Triggers.Add(subjectsFlipTrigger);
			subjectsEmptyView.Children.Add(subjectsEmptyLabel);
			MyCollectionView.EmptyView = subjectsEmptyView;
			contentGrid.Children.Add(MyCollectionView);

			var subjectTitleStack = new StackLayout
			{
				Margin = new Thickness(0d),
				Padding = new Thickness(0d),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			Grid.SetRow(subjectTitleStack, 1);
			var subjectTitleLabel = new Label
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Style = headerStyle,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(subjectTitleLabel, 0);
			subjectTitleLabel.SetBinding(Label.TextProperty, "CurrentSujectIndexTerm.SubjectTitleText");
			subjectTitleStack.Children.Add(subjectTitleLabel);
			contentGrid.Children.Add(subjectTitleStack);

			var unitsGrid = new Grid
			{
				Margin = new Thickness(0d, 0d, 0d, 10d),
				Padding = new Thickness(10d, 0d, 10d, 0d),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(unitsGrid, 2);

			var unitsCard = new Xamarin.Forms.PancakeView.PancakeView
			{
				Margin = new Thickness(0d),
				Padding = new Thickness(0d),
				BackgroundColor = Color.FromRgb(247, 247, 247),
				CornerRadius = new CornerRadius(6d),
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var unitsCollectionView = new CollectionView();
			unitsCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "CurrentSujectIndexTerm.ListUnit");
			unitsCollectionView.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 0d };

			var unitTemplate = new DataTemplate();
			var unitTemplateLoader = new cm
			{
				parentValues = new object[] { unitTemplate, unitsCollectionView, unitsCard, unitsGrid, contentGrid, mainGrid, this },
				root = this
			};
			((Xamarin.Forms.Internals.IDataTemplate)unitTemplate).LoadTemplate = unitTemplateLoader.LoadDataTemplate;
			unitsCollectionView.ItemTemplate = unitTemplate;

			var unitsEmptyView = new StackLayout
			{
				Padding = new Thickness(0d),
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.Fill,
				Spacing = 15d,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			var unitsEmptyLabel = new Label
			{
				Margin = new Thickness(0d, 10d, 0d, 0d),
				FontFamily = (string)ttfFont,
				FontSize = 20d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				Text = "لا يوجد اي نشاط حالي",
				TextColor = Color.Black,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			var unitsFlipTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("FlowDirection", source: this),
				Value = "RightToLeft"
			};
			unitsFlipTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleXProperty, Value = Device.RuntimePlatform == Device.iOS ? -1d : 1d });
			unitsEmptyLabel.Triggers.Add(unitsFlipTrigger);
			unitsEmptyView.Children.Add(unitsEmptyLabel);
			unitsCollectionView.EmptyView = unitsEmptyView;

			unitsCard.Content = unitsCollectionView;
			unitsGrid.Children.Add(unitsCard);
			contentGrid.Children.Add(unitsGrid);
			mainGrid.Children.Add(contentGrid);

			Content = mainGrid;
		}
	}
}
