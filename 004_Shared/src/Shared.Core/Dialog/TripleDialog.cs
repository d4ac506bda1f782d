/*
 * Builds a three-button popup with Accept, Cancel and Ask buttons, using chained setters that each
 * store one value and return the same instance. The label, style and callback for Accept live on
 * the base popup, while those for Cancel and Ask are kept in private fields here. ShowAndroid and
 * ShowIos each put the title and message from CreateContent above a row or column of buttons,
 * chosen by _isHorizontal, then wrap it with CreateFrame and push the popup. Every tap goes to one
 * of three handlers, which may dismiss the popup first and then run the matching callback with the
 * popup as its argument.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Constant;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class TripleDialog : AbstractPopup
    {
        /// <summary>
        /// The Cancel and Ask labels start from shared resource strings, so a dialog built without
        /// SetCancelLabel or SetAskLabel still shows text on those buttons.
        /// </summary>
        private string _cancelLabel = Strings.BtnDismiss;
        private string _askLabel = Strings.BtnAsk;
        /// <summary>
        /// The buttons are laid out side by side unless SetHorizontal(false) is called before the
        /// dialog is shown.
        /// </summary>
        private bool _isHorizontal = true;
        /// <summary>
        /// A null callback is allowed because the handlers invoke it with ?. so a tap then only
        /// dismisses, or does nothing when CloseWhenActionIsClicked is false.
        /// </summary>
        private Action<AbstractPopup> _cancelAction;
        /// <summary>
        /// Only the iOS builders read this, and they fall back to Styles.StDialogCancelButtonIos
        /// when it is null; the Android Cancel button is built without it.
        /// </summary>
        private Style _cancelStyle;
        private Action<AbstractPopup> _askAction;
        /// <summary>
        /// Like _cancelStyle, this is read only on iOS; the Android Ask button always takes
        /// Styles.StDialogAskButton from CreateAskButton.
        /// </summary>
        private Style _askStyle;

        /// <summary>
        /// Each call returns a new instance, so every setter chain starts from the field defaults
        /// above.
        /// </summary>
        public static TripleDialog Get()
        {
            return new TripleDialog();
        }

        public TripleDialog SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public TripleDialog SetMessage(string message)
        {
            Message = message;
            return this;
        }

        /// <summary>
        /// The flag is passed to CreateContent together with the title; the title text set by
        /// SetTitle is stored either way.
        /// </summary>
        public TripleDialog IsTitle(bool isTitle)
        {
            VisibleTitle = isTitle;
            return this;
        }

        public TripleDialog SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        public TripleDialog SetCloseWhenActionIsClicked(bool close)
        {
            CloseWhenActionIsClicked = close;
            return this;
        }

        /// <summary>
        /// The Accept settings are stored on the base popup: the builders read AcceptLabel and
        /// AcceptStyle from there and the accept handler reads AcceptAction.
        /// </summary>
        public TripleDialog SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        public TripleDialog SetAcceptStyle(Style acceptStyle)
        {
            AcceptStyle = acceptStyle;
            return this;
        }

        public TripleDialog SetAcceptAction(Action<AbstractPopup> acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }


        public TripleDialog SetCancelLabel(string cancel)
        {
            _cancelLabel = cancel;
            return this;
        }

        public TripleDialog SetCancelStyle(Style cancelStyle)
        {
            _cancelStyle = cancelStyle;
            return this;
        }

        public TripleDialog SetCancelAction(Action<AbstractPopup> cancelAction)
        {
            _cancelAction = cancelAction;
            return this;
        }

        public TripleDialog SetAskLabel(string text)
        {
            _askLabel = text;
            return this;
        }

        public TripleDialog SetAskStyle(Style style)
        {
            _askStyle = style;
            return this;
        }

        public TripleDialog SetAskAction(Action<AbstractPopup> action)
        {
            _askAction = action;
            return this;
        }

        /// <summary>
        /// This only stores the flag in the base popup's IsAndroid; nothing in this class reads it.
        /// </summary>
        public TripleDialog SetAndroidOs(bool isAndroid)
        {
            IsAndroid = isAndroid;
            return this;
        }

        /// <summary>
        /// Call this before the dialog is shown, because ShowAndroid and ShowIos read _isHorizontal
        /// once, while they build the layout.
        /// </summary>
        public TripleDialog SetHorizontal(bool isHorizontal)
        {
            _isHorizontal = isHorizontal;
            return this;
        }

        /// <summary>
        /// Builds the whole view tree fresh on each call: the title and message from CreateContent
        /// go first, and one button block is appended below them.
        /// </summary>
        protected override async Task ShowAndroid()
        {
            var cancelTap = new TapGestureRecognizer();
            cancelTap.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;

            var acceptTap = new TapGestureRecognizer();
            acceptTap.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;

            var askTap = new TapGestureRecognizer();
            askTap.Tapped += new ClickHandler(TapGestureRecognizer_OnAsk).Click;

            var stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message)
                }
            };

            // With the default _isHorizontal of true this adds a single row; false gives a
            // right-aligned column instead.
            stContent.Children.Add(_isHorizontal ? CreateHorizontalAndroidButton() : CreateVerticalAndroidButton());

            // Content is assigned before PushAsync, so the view tree is complete when the popup is
            // pushed.
            Content = CreateFrame(stContent);

            await PushAsync(this);
        }

        /// <summary>
        /// Ask sits alone at the start of the row, while Cancel and Accept share an inner stack
        /// whose EndAndExpand pushes the pair to the far end, which keeps Ask apart from the other
        /// two.
        /// </summary>
        private StackLayout CreateHorizontalAndroidButton()
        {
            // A margin of 20 on the left, right and bottom keeps the row off the frame edges;
            // there is no top margin because the content sits directly above.
            var stButton = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0, 20, 20),
                Children =
                {
                    CreateAskButton(_askLabel, GetAskTap()),
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            CreateCancelButton(_cancelLabel, GetCancelTap()),
                            CreateAcceptButton(AcceptLabel, GetAcceptTap())
                        }
                    }
                }
            };

            return stButton;
        }

        /// <summary>
        /// Stacks Accept, Cancel and Ask from top to bottom, each forced to 40 high, with Spacing 0
        /// so the rows touch.
        /// </summary>
        private StackLayout CreateVerticalAndroidButton()
        {
            var labellBtnAsk = CreateAskButton(_askLabel, GetAskTap());
            // CreateAskButton gives the label Start alignment, which suits the row layout; here it
            // is moved to the end so it lines up with the right-aligned column.
            labellBtnAsk.HorizontalOptions = LayoutOptions.EndAndExpand;
            labellBtnAsk.VerticalOptions = LayoutOptions.EndAndExpand;
            labellBtnAsk.HeightRequest = 40;

            var labelBtnCancel = CreateCancelButton(_cancelLabel, GetCancelTap());
            // Clears whatever margin CreateCancelButton applied, so this row adds no margin of its
            // own between Accept and Ask.
            labelBtnCancel.Margin = 0;
            labelBtnCancel.HeightRequest = 40;

            var labelBtnAccept = CreateAcceptButton(AcceptLabel, GetAcceptTap());
            labelBtnAccept.HeightRequest = 40;

            // EndAndExpand puts the column at the right edge; the bottom margin is 0 here, unlike
            // the 20 used by the horizontal row.
            var stButton = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(20, 0, 20, 0),
                Spacing = 0,
                Children =
                {
                    labelBtnAccept,
                    labelBtnCancel,
                    labellBtnAsk,
                }
            };

            return stButton;
        }

        /// <summary>
        /// Three labels run Ask, Cancel, Accept from left to right, separated by VDivider;
        /// FillAndExpand on each lets them share the row width, and a null style falls back to the
        /// iOS default for that button.
        /// </summary>
        private StackLayout CreateHorizontalIosButton()
        {
            var listButton = new System.Collections.Generic.List<View>
            {
                new Label
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = _askStyle ?? Styles.StDialogAskButtonIos,
                    Margin = new Thickness(0, 10, 0, 10),
                    Text = _askLabel,
                    GestureRecognizers = { GetAskTap() }
                },
                new VDivider(),
                new Label
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = _cancelStyle ?? Styles.StDialogCancelButtonIos,
                    Margin = new Thickness(0, 10, 0, 10),
                    Text = _cancelLabel,
                    GestureRecognizers = { GetCancelTap() }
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
                    GestureRecognizers = { GetAcceptTap() }
                }
            };

            // CreateStackLayoutIos from the base popup turns the list into the final row.
            return CreateStackLayoutIos(listButton);
        }

        /// <summary>
        /// The order is the reverse of the horizontal layout: Accept on top, then Cancel, then Ask,
        /// split by HDivider lines, each 40 high with its text centred both ways.
        /// </summary>
        private StackLayout CreateVerticalIosButton()
        {
            var stButton = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = 0,
                Spacing = 0,

                Children =
                {
                    new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        Style = AcceptStyle ?? Styles.StDialogAcceptButtonIos,
                        VerticalTextAlignment = TextAlignment.Center,
                        Text = AcceptLabel,
                        HeightRequest = 40,
                        GestureRecognizers = { GetAcceptTap() }
                    },
                    new HDivider(),
                    new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        Style = _cancelStyle ?? Styles.StDialogCancelButtonIos,
                        VerticalTextAlignment = TextAlignment.Center,
                        Text = _cancelLabel,
                        HeightRequest = 40,
                        GestureRecognizers = { GetCancelTap() }
                    },
                    new HDivider(),
                    new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        Style = _askStyle ?? Styles.StDialogAskButtonIos,
                        Text = _askLabel,
                        HeightRequest = 40,
                        GestureRecognizers = { GetAskTap() }
                    }
                }
            };

            return stButton;
        }

        /// <summary>
        /// This helper and the two after it return a new recognizer on every call, so each label
        /// built by the layout methods gets its own instance, wired to its handler through
        /// ClickHandler.Click.
        /// </summary>
        private TapGestureRecognizer GetCancelTap()
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
            return tapGesture;
        }

        private TapGestureRecognizer GetAcceptTap()
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
            return tapGesture;
        }

        private TapGestureRecognizer GetAskTap()
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += new ClickHandler(TapGestureRecognizer_OnAsk).Click;
            return tapGesture;
        }

        /// <summary>
        /// Unlike ShowAndroid, this uses Spacing 0 and puts an HDivider between the message and the
        /// buttons, so the divider sits directly against both.
        /// </summary>
        protected override async Task ShowIos()
        {
            var stContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Children =
                {
                    CreateContent(Title, VisibleTitle, Message),
                    new HDivider(),
                }
            };

            stContent.Children.Add(_isHorizontal ? CreateHorizontalIosButton() : CreateVerticalIosButton());

            Content = CreateFrame(stContent);
            await PushAsync(this);
        }

        /// <summary>
        /// The Ask text is upper-cased, and a null label stays null through ?. instead of throwing;
        /// one line with tail truncation keeps a long label from wrapping inside the row.
        /// </summary>
        protected static Label CreateAskButton(string text, IGestureRecognizer recognizer)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = Styles.StDialogAskButton,
                Text = text?.ToUpper(),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                GestureRecognizers = { recognizer }
            };

            return label;
        }

        /// <summary>
        /// This is async void because it is an event handler, so the tap returns before dismissal
        /// finishes. When CloseWhenActionIsClicked is true, the dismissal is awaited first and the
        /// callback runs after the popup is gone; when false, the popup stays up and the callback
        /// receives it so it can close it.
        /// </summary>
        private async void TapGestureRecognizer_OnCancel(object sender, EventArgs e)
        {
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }
            _cancelAction?.Invoke(this);
        }

        /// <summary>
        /// Same order as the cancel handler, but it runs the Ask callback.
        /// </summary>
        private async void TapGestureRecognizer_OnAsk(object sender, EventArgs e)
        {
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }
            _askAction?.Invoke(this);
        }

        /// <summary>
        /// Same order again; the Accept callback comes from the base popup's AcceptAction.
        /// </summary>
        private async void TapGestureRecognizer_OnAccept(object sender, EventArgs e)
        {
            if (CloseWhenActionIsClicked)
            {
                await DismissAsync();
            }
            AcceptAction?.Invoke(this);
        }
    }
}
