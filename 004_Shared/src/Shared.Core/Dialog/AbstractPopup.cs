/*
 * Base for popup pages built on Rg.Plugins.Popup: subclasses fill Message, labels and actions, and
 * override ShowAndroid or ShowIos to build Content and push the page. Show applies a time gate
 * kept in the static PopupConfig.TimeShowDialog, shared by every popup, and then picks the layout
 * from IsAndroid; ShowAsync skips that gate. Static builders supply the frame, title, message and
 * button labels. The title tap and OnDisappearing hand this popup to callbacks set by callers.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public abstract class AbstractPopup : PopupPage
    {
        protected string Message;

        protected string AcceptLabel = Strings.BtnOk;

        /// <summary>
        /// Read by the subclass tap handlers: when true they dismiss the popup before running the
        /// button's action.
        /// </summary>
        protected bool CloseWhenActionIsClicked = true;

        /// <summary>
        /// The Android layout is the default; only a false value sends ShowInMain and ShowAsync to
        /// ShowIos.
        /// </summary>
        protected bool IsAndroid = true;

        protected bool VisibleTitle = false;

        protected Action<AbstractPopup> AcceptAction;

        protected Action<AbstractPopup> TitleAction;

        protected Action<AbstractPopup> DisappearingAction;

        /// <summary>
        /// Null means the default style; in PairDialog only the iOS layout reads it, falling back
        /// to StDialogAcceptButtonIos.
        /// </summary>
        protected Style AcceptStyle = null;
        protected static async Task DismissAsync() => await LfPopupPage.DismissAsync();
        protected static async Task PushAsync(PopupPage page) => await LfPopupPage.PushAsync(page);

        public async Task ShowOnly()
        {
            // When LfPopupPage reports this page as already showing, a second call does nothing.
            if (LfPopupPage.IsShowing(this)) return;
            await Show();
        }

        protected static Frame CreateFrame(Xamarin.Forms.View content)
        {
            // Centred card with rounded corners; Padding is zero, so the content's own padding
            // sets the inner spacing.
            var result = new Frame
            {
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 10,
                Margin = 16,
                VerticalOptions = LayoutOptions.Center,
                Padding = 0,
                HasShadow = false,
                Content = content
            };
            return result;
        }

        public static Label CreateTitle(string text, bool isVisible)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                Style = Styles.StDialogTitle,
                Text = text,
                IsVisible = isVisible
            };

            return label;
        }

        public static Label CreateMessage(string text)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = Styles.StDialogMessage,
                Margin = new Thickness(0, 10, 0, 20),
                Text = text
            };

            return label;
        }

        protected StackLayout CreateContent(string title, bool isTitle, string message)
        {
            var TapTitle = new TapGestureRecognizer();
            // The tap goes through ClickHandler to TapGestureRecognizer_Title, which closes the
            // popup before TitleAction runs.
            TapTitle.Tapped += new ClickHandler(TapGestureRecognizer_Title).Click;
            // The title row shows when isTitle is true or the title text is non-empty, so a null
            // title with isTitle false hides it.
            var content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = 20,
                Spacing = 0,
                Children =
                {
                    new Label
                    {
                        VerticalOptions = LayoutOptions.Start,
                        Style = Styles.StDialogTitle,
                        Text = title,
                        IsVisible = isTitle || !string.IsNullOrEmpty(title),
                        GestureRecognizers = { TapTitle}
                    },
                    new Label
                    {
                        VerticalOptions = LayoutOptions.Center,
                        Style = Styles.StDialogMessage,
                        Margin = new Thickness(0, 10, 0, 0),
                        Text = message
                    }
                }
            };

            return content;
        }

        protected static Label CreateAcceptButton(string text, IGestureRecognizer recognizer)
        {
            // Text is upper-cased and kept to one line with a trailing ellipsis; null text stays
            // null through ?.
            var label = new Label
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Style = Styles.StDialogAcceptButton,
                Text = text?.ToUpper(),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                GestureRecognizers = { recognizer }
            };

            return label;
        }

        protected static Label CreateCancelButton(string text, IGestureRecognizer recognizer)
        {
            // Same as the accept label but with a 16 right margin, which keeps it apart from the
            // accept label placed after it in the Android row.
            var label = new Label
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Style = Styles.StDialogCancelButton,
                Text = text?.ToUpper(),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                GestureRecognizers = { recognizer },
                Margin = new Thickness(0, 0, 16, 0)
            };

            return label;
        }

        protected static StackLayout CreateStackLayoutIos(IEnumerable<Xamarin.Forms.View> views)
        {
            // Fills the width with no spacing, so the iOS buttons and dividers sit edge to edge.
            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = 0,
                Spacing = 0
            };
            foreach (var t in views)
            {
                stackLayout.Children.Add(t);
            }

            return stackLayout;
        }

        protected static StackLayout CreateStackLayoutAndroid(IEnumerable<Xamarin.Forms.View> views)
        {
            // EndAndExpand pushes the buttons to the trailing edge, with a 20 margin on the sides
            // and bottom.
            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0, 20, 20)
            };
            foreach (var t in views)
            {
                stackLayout.Children.Add(t);
            }

            return stackLayout;
        }

        public virtual async Task Show(int popupId = 0)
        {
            // If the stored value is within 10 of DateTimeExtender.CurrentSeconds for now, nothing
            // is shown. Example: stored 1000 and now 1008 give 8, so the call returns; at 1011 the
            // popup is shown.
            if (DateTimeExtender.CurrentSeconds(DateTime.Now) - PopupConfig.TimeShowDialog <= 10)
            {
                return;
            }

            // Only the login-fail id refreshes the stored value, so after such a popup, later Show
            // calls that reach this check are skipped for the next 10, whatever their id.
            if (popupId == PopupConfig.PopupLoginFail)
            {
                PopupConfig.TimeShowDialog = DateTimeExtender.CurrentSeconds(DateTime.Now);
            }

            await ShowInMain();
        }

        private async Task ShowInMain()
        {
            if (!IsAndroid)
            {
                await ShowIos();
            }
            else
            {
                await ShowAndroid();
            }
        }

        public Task ShowAsync()
        {
            // Runs the platform method inside Task.Run and skips the time gate in Show.
            return Task.Run(async () =>
            {
                if (!IsAndroid)
                {
                    await ShowIos();
                }
                else
                {
                    await ShowAndroid();
                }
            });
        }

        /// <summary>
        /// Subclasses override this to build Content and push the page; the base has no layout of
        /// its own.
        /// </summary>
        protected virtual Task ShowAndroid() => null;

        /// <summary>
        /// Without an override, iOS reuses the Android layout.
        /// </summary>
        protected virtual async Task ShowIos() => await ShowAndroid();

        private async void TapGestureRecognizer_Title(object sender, EventArgs e)
        {
            // Dismisses first, so TitleAction runs after the popup has closed.
            await DismissAsync();
            TitleAction?.Invoke(this);
        }

        protected override void OnDisappearing()
        {
            // Runs the callback set with SetDisappearing each time the page disappears.
            DisappearingAction?.Invoke(this);
        }

        public AbstractPopup SetDisappearing(Action<AbstractPopup> disappearingAction)
        {
            DisappearingAction = disappearingAction;
            return this;
        }
    }
}
