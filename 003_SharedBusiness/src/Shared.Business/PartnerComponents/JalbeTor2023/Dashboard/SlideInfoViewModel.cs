/*
 * Advances the banners with Device.StartTimer, and each RunTimer call takes a new generation
 * number from _timerId. Stop and OnDisappearView only increment _timerId, so any running timer
 * sees a mismatch on its next tick and returns false, which ends it. Pausing and resuming have no
 * effect until Start has been called. Position is changed both by the timer and by the carousel
 * through OnPositionChangedCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Form;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    /// <summary>
    /// A carousel of banners that moves to the next banner every <c>seconds</c> while started and shown
    /// (it stops while its page is hidden); a tap on a banner opens its link.
    /// </summary>
    public class SlideInfoViewModel : BindableBase
    {
        private readonly int _seconds;
        private ObservableCollection<DashboardBonusViewModel> _dataSet;
        private double _carouselWidth;
        private double _carouselHeight;
        private bool _isVisible;
        private int _position;
        private bool _isStarted;
        private bool _isPaused;
        private int _timerId;

        public SlideInfoViewModel(int seconds)
        {
            // Clamps the interval, so 0 or a negative value becomes 1 second and the timer never
            // runs with a zero period.
            _seconds = Math.Max(1, seconds);
            OnPositionChangedCommand = new DelegateCommand<object>(position =>
            {
                // The carousel hands the position over as object; any value that is not an int is
                // ignored.
                if (position is int value)
                {
                    Position = value;
                }
            });
            OnTapCommand = new DelegateCommand<DashboardBonusViewModel>(Open, 500);
            // ElementAtOrDefault gives null when DataSet is null or Position is out of range, and
            // Open ignores null.
            Command = new DelegateCommand(() => Open(DataSet?.ElementAtOrDefault(Position)), 500);
        }

        public DelegateCommand<object> OnPositionChangedCommand { get; }

        /// <summary>A tap on the banner given.</summary>
        public DelegateCommand<DashboardBonusViewModel> OnTapCommand { get; }

        /// <summary>A tap on the carousel: the banner shown (Position).</summary>
        public DelegateCommand Command { get; }

        public CarouselView CarouselView { get; set; }

        public ObservableCollection<DashboardBonusViewModel> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public double CarouselWidth
        {
            get => _carouselWidth;
            set => SetProperty(ref _carouselWidth, value);
        }

        public double CarouselHeight
        {
            get => _carouselHeight;
            set => SetProperty(ref _carouselHeight, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        public void Start()
        {
            // Calling Start twice is harmless: RunTimer takes a new id, so the earlier timer ends
            // on its next tick and only one timer keeps advancing.
            _isStarted = true;
            _isPaused = false;
            RunTimer();
        }

        public void Stop()
        {
            _isStarted = false;
            // Bumping the id is enough to end the running timer; no handle is kept.
            _timerId++;
        }

        public void OnAppearView()
        {
            // Resumes only a carousel that OnDisappearView paused, so a stopped carousel stays
            // stopped when its page reappears.
            if (_isStarted && _isPaused)
            {
                _isPaused = false;
                RunTimer();
            }
        }

        public void OnDisappearView()
        {
            if (_isStarted)
            {
                _isPaused = true;
                // _isStarted stays true, so OnAppearView can resume later.
                _timerId++;
            }
        }

        private static void Open(DashboardBonusViewModel item)
        {
            // A banner with no link, or a blank one, does nothing when tapped.
            if (!string.IsNullOrWhiteSpace(item?.LinkAdvertise))
            {
                PageMap.Next(new WebViewPage(new WebViewPageParams { Title = item.Name, WebUrl = item.LinkAdvertise }));
            }
        }

        private void RunTimer()
        {
            // The captured id ties this timer to the current generation.
            var id = ++_timerId;
            Device.StartTimer(TimeSpan.FromSeconds(_seconds), () =>
            {
                if (id != _timerId)
                {
                    return false;
                }

                // For example, with 3 banners at Position 2, the next position is (2+1)%3 = 0,
                // wrapping to the first. With 0 or 1 banners, Position stays the same but the
                // timer keeps ticking.
                var count = DataSet?.Count ?? 0;
                if (count > 1)
                {
                    Position = (Position + 1) % count;
                }

                return true;
            });
        }
    }
}
