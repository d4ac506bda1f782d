/*
 * Shows a one-button message popup, configured through chained setters that store values on the
 * base popup and return the instance. Both platform overrides build the title and message with
 * CreateContent, add a single accept control whose tap goes to TapGestureRecognizer_OnTapped,
 * frame the result and push the popup. The handler may dismiss the popup first and then runs
 * AcceptAction, and Display wraps the whole chain for a plain message.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class UnitDialog : AbstractPopup
    {
        /// <summary>
        /// Unlike TripleDialog.Get, this turns on closing by background tap, so a plain message can
        /// be dismissed without pressing its button.
        /// </summary>
        public static UnitDialog Get()
        {
            return new UnitDialog().SetCloseWhenBackgroundIsClicked(true);
        }

        public UnitDialog SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public UnitDialog SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public UnitDialog IsTitle(bool isTitle)
        {
            VisibleTitle = isTitle;
            return this;
        }

        public UnitDialog SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        public UnitDialog SetCloseWhenActionIsClicked(bool close)
        {
            CloseWhenActionIsClicked = close;
            return this;
        }

        public UnitDialog SetAcceptStyle(Style acceptStyle)
        {
            AcceptStyle = acceptStyle;
            return this;
        }

        public UnitDialog SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        public UnitDialog SetAcceptAction(Action<AbstractPopup> acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }

        /// <summary>
        /// This only stores the flag on the base popup; this class does not read it.
        /// </summary>
        public UnitDialog SetAndroidOs(bool isAncroid)
        {
            IsAndroid = isAncroid;
            return this;
        }

        /// <summary>
        /// When CloseWhenActionIsClicked is set, the dismissal is awaited before AcceptAction runs;
        /// with a null action the tap does nothing beyond that optional dismissal.
        /// </summary>
        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }
            AcceptAction?.Invoke(this);
        }

        /// <summary>
        /// The Android layout places the accept button, built by CreateAcceptButton, in a container
        /// from CreateStackLayoutAndroid below the content, without the divider used on iOS.
        /// </summary>
        protected override async Task ShowAndroid()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += new ClickHandler(TapGestureRecognizer_OnTapped).Click;
            var stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message),
                    CreateStackLayoutAndroid(new System.Collections.Generic.List<View>
                    {
                        CreateAcceptButton(AcceptLabel, tap),
                    })
                }
            };

            Content = CreateFrame(stContent);

            await PushAsync(this);
        }

        protected override async Task ShowIos()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += new ClickHandler(TapGestureRecognizer_OnTapped).Click;
            var stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message),
                    new HDivider(),
                    CreateStackLayoutIos(new System.Collections.Generic.List<View>
                    {
                        new Label
                        {
                            // TextColor is set directly as well as through Style; in Xamarin.Forms
                            // a value set on the element wins over a style setter, so the label
                            // keeps Colors.Primary whatever colour the style names.
                            TextColor = Colors.Primary,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HorizontalTextAlignment = TextAlignment.Center,
                            Style = AcceptStyle ?? Styles.StDialogAcceptButtonIos,
                            Text = AcceptLabel,
                            Margin = new Thickness(0, 10, 0, 10),
                            GestureRecognizers = { tap }
                        }
                    })
                }
            };

            Content = CreateFrame(stContent);

            await PushAsync(this);
        }

        /// <summary>
        /// Builds the popup with Get's defaults and sets only the message; no accept action is
        /// attached, so a button tap runs no callback.
        /// </summary>
        public static async Task Display(string msg)
        {
            await Get().SetMessage(msg).Show();
        }
    }
}
