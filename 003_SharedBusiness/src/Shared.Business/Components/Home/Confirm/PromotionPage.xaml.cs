/*
 * Builds the promotion-code page in code: a header with a description, a code entry, cancel and
 * confirm buttons and a message, above a pull-to-refresh, multi-select list inside a wait layout.
 * Every control binds by property path to the PromotionPageViewModel that InitializeComponent sets
 * as the binding context.
 */
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Syncfusion.XForms.Border;
using Syncfusion.ListView.XForms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PromotionPage : LfContentPage
	{
		public PromotionPage()
		{
			InitializeComponent();
		}

		public PromotionPage(PromotionPageParam param)
		{
			this.InitializeComponent ();
			// InitializeComponent is what creates and assigns the view model, so it must run
			// before the params are handed over.
			this.BindingContext.CastObject<PromotionPageViewModel>().UpdateParams(param);
		}

		private void InitializeComponent()
		{
			var primary = Shared.Core.Resources.Colors.Primary;
			var grayLight = Shared.Business.Resources.Colors.ColorGrayLight;
			var mediumFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

			Resources = new ResourceDictionary
			{
				{ "VisibilityGridStarConverter", new VisibilityGridStarConverter() },
				{ "StringNotEmptyConverter", new StringNotEmptyConverter() },
				{ "ListNotEmptyConverter", new ListNotEmptyConverter() },
				{ "ListHeightRequestConverter", new ListHeightRequestConverter { ItemSpan = 3, RowHeight = 35 } },
				{ "ActivePrimaryColorConverter", new ActiveColorConverter { Active = primary, InActive = grayLight } },
				{ "ActiveRedColorConverter", new ActiveColorConverter { Active = Color.Red, InActive = grayLight } },
				{ "ActiveRedWhiteColorConverter", new ActiveColorConverter { Active = Color.Red, InActive = Color.White } }
			};

			BackgroundColor = Color.Transparent;
			Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, true);
			Title = Shared.Business.Resources.Strings.HistoryBookPromotion;
			BindingContext = new PromotionPageViewModel();

			var descriptionLabel = new Label
			{
				Padding = new Thickness(10, 0),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = primary,
				FontSize = mediumFontSize,
				Text = Shared.Business.Resources.Strings.BookTaxiPromotionDescription
			};

			var promotionIcon = CreateIcon("\uF81D", primary);
			promotionIcon.Margin = new Thickness(10, 0, 0, 0);
			promotionIcon.HorizontalOptions = LayoutOptions.Start;
			promotionIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
			Grid.SetColumn(promotionIcon, 0);

			var promotionEntry = new JEntry
			{
				VerticalOptions = LayoutOptions.Fill,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Fill,
				Placeholder = Shared.Business.Resources.Strings.UserPromotion
			};
			promotionEntry.SetValue(JEntry.PaddingProperty, new Thickness(5));
			promotionEntry.SetBinding(Xamarin.Forms.Entry.TextProperty, "PromotionCode");
			Grid.SetColumn(promotionEntry, 1);

			var codeGrid = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Star }
				},
				Children = { promotionIcon, promotionEntry }
			};

			var codeFrame = new JFrame
			{
				CornerRadius = 10,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Content = codeGrid
			};
			codeFrame.SetValue(JFrame.BorderWidthProperty, 1);
			codeFrame.SetValue(JFrame.BorderColorProperty, primary);

			var cancelFrame = CreateActionFrame(1, new Thickness(10, 5), Shared.Business.Resources.Colors.ConfirmPromotionCancel, "CancelCommand", "\uF00D");
			var confirmFrame = CreateActionFrame(2, new Thickness(5), Shared.Business.Resources.Colors.ConfirmPromotionAccept, "ConfirmCommand", "\uF00C");

			var actionGrid = new Grid
			{
				Margin = new Thickness(0, 10, 0, 0),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 0,
				MinimumHeightRequest = 50,
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Auto }
				},
				Children = { codeFrame, cancelFrame, confirmFrame }
			};

			var messageLabel = new Label
			{
				Margin = new Thickness(0, 10, 0, 0),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = Shared.Business.Resources.Colors.ColorBlackFull,
				FontSize = mediumFontSize
			};
			messageLabel.SetBinding(Label.IsVisibleProperty, "ShowMessage");
			messageLabel.SetBinding(Label.TextProperty, "PromotionMessage");

			var promotionLayout = new StackLayout
			{
				Margin = new Thickness(10),
				Spacing = 0,
				Children = { descriptionLabel, actionGrid, messageLabel }
			};

			var headerLayout = new StackLayout
			{
				BackgroundColor = Color.White,
				Spacing = 0,
				Children = { promotionLayout }
			};

			var listView = new SfListView
			{
				AutoFitMode = AutoFitMode.Height,
				SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
				SelectionBackgroundColor = primary,
				ItemTemplate = new DataTemplate(CreatePromotionItemView)
			};
			listView.SetBinding(SfListView.ItemsSourceProperty, "DataSet");
			listView.SetBinding(SfListView.TapCommandProperty, "ListViewTapCommand");

			var refreshView = new RefreshView
			{
				RefreshColor = primary,
				Content = listView
			};
			refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
			refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

			var waitLayout = new WaitLayout
			{
				BackgroundColor = Shared.Business.Resources.Colors.BgLight,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			waitLayout.SetBinding(WaitLayout.StateProperty, "WaitState");
			waitLayout.SetBinding(WaitLayout.ErrorRetryCommandProperty, "RetryErrorCommand");
			waitLayout.SetBinding(WaitLayout.ErrorAlertProperty, "ErrorAlert");
			waitLayout.ContentView = refreshView;

			var listGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = { waitLayout }
			};

			Content = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					new StackLayout
					{
						VerticalOptions = LayoutOptions.FillAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						Children = { headerLayout, listGrid }
					}
				}
			};
		}

		private static JIcon CreateIcon(string glyph, Color color)
		{
			var icon = new JIcon
			{
				TextIcon = glyph,
				Color = color,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			icon.SetValue(Label.FontFamilyProperty, Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight);
			icon.SetValue(Label.FontSizeProperty, 30d);
			return icon;
		}

		private static JFrame CreateActionFrame(int column, Thickness padding, Color backgroundColor, string commandPath, string glyph)
		{
			var frame = new JFrame
			{
				Margin = new Thickness(5, 5, 0, 5),
				CornerRadius = 5,
				Padding = padding,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = backgroundColor,
				Content = CreateIcon(glyph, Color.White)
			};
			var tapGesture = new TapGestureRecognizer();
			// The path, such as "CancelCommand", resolves against the page's view model through
			// the inherited binding context.
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
			frame.GestureRecognizers.Add(tapGesture);
			// Cancel takes column 1 and confirm column 2, both auto-width beside the star-width
			// code frame in column 0.
			Grid.SetColumn(frame, column);
			return frame;
		}
	}
}
