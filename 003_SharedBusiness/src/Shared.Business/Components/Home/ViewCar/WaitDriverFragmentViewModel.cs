/*
 * View model for the screen shown while waiting for a driver, bound to a ripple animation, a
 * cancel button and the trip addresses. SetContent makes sure the booking page holds a
 * ViewCarTcpProcess, resets it, fills the address texts and starts it. UpdateChangeData lets other
 * code toggle the ripple and the button by index. The cancel command hands off to
 * ViewCarTcpProcess.AskUserForCancel.
 */
using System;
using Lottie.Forms;
using Shared.Core.Constant;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Shared.Core.Widget;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Utilities;

namespace Shared.Business.Components.Home.ViewCar
{
    public class WaitDriverFragmentViewModel : ViewCarFragmentViewModel
    {
        private bool _isVisibleRipple;
        private bool _isVisibleButton;
        private View _rippleView;

        #region Properties

        /// <summary>
        /// Ripple visibility, changed through UpdateChangeData with WaitCarVisibleRipple.
        /// </summary>
        public bool IsVisibleRipple
        {
            get => _isVisibleRipple;
            set => SetProperty(ref _isVisibleRipple, value);
        }

        public DelegateCommand CancelBookCommand { get; set; }

        public bool IsVisibleButton
        {
            get => _isVisibleButton;
            set => SetProperty(ref _isVisibleButton, value);
        }

        /// <summary>
        /// Set once in the constructor, with a different view type per platform.
        /// </summary>
        public View RippleView
        {
            get => _rippleView;
            set => SetProperty(ref _rippleView, value);
        }
        #endregion
        public WaitDriverFragmentViewModel()
        {
            CancelBookCommand = new DelegateCommand(CancelBookExecute, 500);
            // On iOS a Lottie AnimationView plays rippleBackground.json, repeating 1000 times in
            // reverse mode; elsewhere a RippleBackground widget is started at once and left
            // disabled.
            if (Utils.iOS)
            {
                RippleView = new AnimationView()
                {
                    Animation = "rippleBackground.json",
                    AutoPlay = true,
                    RepeatCount = 1000,
                    RepeatMode = RepeatMode.Reverse,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
            }
            else
            {
                RippleView = new RippleBackground
                {
                    IsStart = true,
                    IsVisible = true,
                    InputTransparent = false,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    IsEnabled = false,
                    Color = Colors.RippleColor
                };
            }
        }

        protected override void SetContent()
        {
            MapManager.CompassEnabled = true;
            Logger.Debug("BookingPageViewModel.ViewCarTcpProcess ==", BookingPageViewModel.ViewCarTcpProcess != null);
            var parent = BookingPageViewModel;
            // Created only when the parent booking page has none, so the page keeps one shared
            // process.
            if (parent.ViewCarTcpProcess == null)
            {
                parent.ViewCarTcpProcess = NextFragment.CreateViewCarTcpProcess(BookingPageViewModel);
            }

            // Reset runs before the content is filled and Start runs last, so the process starts
            // from a reset state with the screen set up.
            BookingPageViewModel.ViewCarTcpProcess.Reset();
            // Only the source address is wrapped in the SrcAddressDisplay format; destinations
            // show the UiUtils.UpdateAddress text as is.
            FromAddress = string.Format(Strings.SrcAddressDisplay, UiUtils.UpdateAddress(ActiveBooked.SrcAddress));
            ToAddress = UiUtils.UpdateAddress(ActiveBooked.DstAddress);
            ToAddress2 = UiUtils.UpdateAddress(ActiveBooked.DstAddress2);
            // The cancel button shows at once only when the booking is at its start; otherwise
            // UpdateChangeData with WaitCarVisibleButton reveals it.
            IsVisibleButton = ActiveBooked.IsStart();
            Logger.Debug("ViewCarFragmentViewModel SetContent >>>");
            ViewCarTcpProcess.Start();
        }

        protected override async void SizeChanged(double width, double height)
        {
            base.SizeChanged(width, height);
            // Bottom map padding is the panel height plus 8, e.g. 308 for a 300-high panel, so the
            // camera move to the source address targets the map area not covered by the panel.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 8));
            await MapManager.MoveCameraAsync(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
        }
        
        /// <summary>
        /// Returning true marks the back press as handled, so the page stays open during the wait.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            // do nothing
            return true;
        }

        private void CancelBookExecute()
        {
            ViewCarTcpProcess.AskUserForCancel();
        }

        public override void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {
            switch (index)
            {
                case UpdateChangeIndex.WaitCarVisibleRipple:
                    // o must be a boxed bool; a null or other type throws at this cast.
                    IsVisibleRipple = (bool)o;
                    break;
                case UpdateChangeIndex.WaitCarVisibleButton:
                    // Ignores o and only ever shows the button; indexes not listed here are
                    // ignored.
                    IsVisibleButton = true;
                    break;
            }
        }
    }
}
