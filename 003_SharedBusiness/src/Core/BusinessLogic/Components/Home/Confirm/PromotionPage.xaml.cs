/*
 * Sets up the promotion page by creating its view model as the binding context and loading the
 * compiled markup. It also offers BrandTemplate, which builds a compact rounded tag holding one
 * bold, single-line label.
 */
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PromotionPage : LfContentPage
	{
        public PromotionPage()
        {
            // Assigned before InitializeComponent so that bindings in the markup already have
            // their source when they are created.
            BindingContext = new PromotionPageViewModel ();
			InitializeComponent ();
		}

        /// <summary>
        /// Because this is an expression-bodied property, each read returns a new DataTemplate, and
        /// each item the template is applied to gets its own frame and label.
        /// </summary>
        DataTemplate BrandTemplate => new DataTemplate(() =>
        {
            var label = new Label
            {
                HeightRequest = 25,
                Padding = new Thickness(0),
                MaxLines = 1,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The path "." binds Text to the item itself, so each item is shown as its own text.
            label.SetBinding(Label.TextProperty, ".");

            var frame = new JFrame
            {
                Opacity = 0.8,
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 8,
                WidthRequest = 120,
                HeightRequest = 25,
                Padding = new Thickness(0)
            };
            frame.SetValue(JFrame.BorderWidthProperty, 0);
            frame.Content = label;
            return frame;
        });
	}
}
