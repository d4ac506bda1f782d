/*
 * Two-button confirm dialog configured with chained setters that fill the AbstractPopup fields and
 * its own cancel settings, then shown with Show. ShowAndroid and ShowIos each build fresh tap
 * recognizers, wrap the title, message and two buttons in a frame, and push the page; IsAndroid,
 * set through SetAndroidOs, decides which of them runs. Both tap handlers follow one rule: dismiss
 * first when CloseWhenActionIsClicked is set, then run the matching action with this dialog.
 */
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class PairDialog : AbstractPopup
    {
        /// <summary>
        /// Cancel text defaults to Strings.BtnDismiss; style and action stay null until set, and a
        /// null action leaves only the dismiss step.
        /// </summary>
        private string _cancel = Strings.BtnDismiss;
        private Action<AbstractPopup> _cancelAction;
        private Style _cancelStyle;

        public static PairDialog Get()
        {
            // Each call returns a new dialog, so settings never carry over between prompts.
            return new PairDialog();
        }

        public PairDialog SetTitle(string title)
        {
            // Sets the inherited page Title, which CreateContent shows when it is non-empty or
            // when IsTitle(true) was called.
            Title = title;
            return this;
        }

        public PairDialog SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public PairDialog IsTitle(bool isTitle)
        {
            VisibleTitle = isTitle;
            return this;
        }

        public PairDialog SetTitleAction(Action<AbstractPopup> action)
        {
            TitleAction = action;
            return this;
        }

        public PairDialog SetCloseWhenBackgroundIsClicked(bool close)
        {
            // Sets the PopupPage property that lets a tap outside the frame close the popup.
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        public PairDialog SetCloseWhenActionIsClicked(bool close)
        {
            CloseWhenActionIsClicked = close;
            return this;
        }

        public PairDialog SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        public PairDialog SetAcceptStyle(Style acceptStyle)
        {
            AcceptStyle = acceptStyle;
            return this;
        }

        public PairDialog SetAcceptAction(Action<AbstractPopup> acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }

        public PairDialog SetCancelLabel(string cancel)
        {
            _cancel = cancel;
            return this;
        }

        public PairDialog SetCancelStyle(Style cancelStyle)
        {
            _cancelStyle = cancelStyle;
            return this;
        }

        public PairDialog SetCancelAction(Action<AbstractPopup> cancelAction)
        {
            _cancelAction = cancelAction;
            return this;
        }
              /// <summary>
              /// false switches Show to the iOS layout; the default is Android.
              /// </summary>
              public PairDialog SetAndroidOs(bool isAndroid)
        {
            IsAndroid = isAndroid;
            return this;
        }



        protected override async Task ShowAndroid()
        {
            var cancelRecognizer = new TapGestureRecognizer();
            // Recognizers are created on every show, so each call wires its own handlers through
            // ClickHandler.
            cancelRecognizer.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
            var acceptRecognizer = new TapGestureRecognizer();
            acceptRecognizer.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
            StackLayout stContent;
            // Android order is cancel, then accept, aligned to the trailing edge; the Android
            // button builders ignore _cancelStyle and AcceptStyle.
            stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message),
                    CreateStackLayoutAndroid(new List<Xamarin.Forms.View>
                    {
                        CreateCancelButton(_cancel, cancelRecognizer),
                        CreateAcceptButton(AcceptLabel, acceptRecognizer)
                    })
                }
            };
            // Content is replaced on every show before the page is pushed.
            Content = CreateFrame(stContent);
            await PushAsync(this);
        }

        protected override async Task ShowIos()
        {
            var cancelRecognizer = new TapGestureRecognizer();
            cancelRecognizer.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
            var acceptRecognizer = new TapGestureRecognizer();
            acceptRecognizer.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
            StackLayout stContent;
            // iOS layout: a horizontal divider under the text, then two equal-width centred
            // buttons split by a vertical divider, each using its custom style or the iOS default.
            stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message),
                    new HDivider(),
                    CreateStackLayoutIos(new List<Xamarin.Forms.View>
                    {
                        new Label
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HorizontalTextAlignment = TextAlignment.Center,
                            Style = _cancelStyle ?? Styles.StDialogCancelButtonIos,
                            Margin = new Thickness(0, 10, 0, 10),
                            Text = _cancel,
                            GestureRecognizers = {cancelRecognizer}
                        },
                        new VDivider(),
                        new Label
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HorizontalTextAlignment = TextAlignment.Center,
                            Style = AcceptStyle ?? Styles.StDialogAcceptButtonIos,
                            Margin = new Thickness(0, 10, 0, 10),
                            Text = AcceptLabel,
                            GestureRecognizers = {acceptRecognizer}
                        }
                    })
                }
            };
            Content = CreateFrame(stContent);
            await PushAsync(this);
        }

        private async void TapGestureRecognizer_OnCancel(object sender, EventArgs e)
        {
            // When false the dialog stays open and _cancelAction may close it itself; when true
            // the action runs only after the dismissal has finished.
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }

            _cancelAction?.Invoke(this);
        }

        private async void TapGestureRecognizer_OnAccept(object sender, EventArgs e)
        {
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }

            // Runs after the optional dismiss, with this dialog as its argument.
            AcceptAction?.Invoke(this);
        }
    }
}
