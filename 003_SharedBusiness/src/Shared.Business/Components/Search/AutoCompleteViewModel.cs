/*
 * Drives an address search box. On each text change it does one of three things: resets the view,
 * reuses a cached result for the same trimmed text, or sends a request to an autocomplete back
 * end. The back end is picked once from the configured search type. Requests go through a helper
 * chosen in the constructor: it either searches at once or, when TimerRequest is 500 or more,
 * keeps only the latest text and sends it on a repeating timer tick. Results land in DataSet and
 * are reported through AutoCompleteParam.OnTextChangeFinished. Param must be set before
 * OnCreateView, which seeds the text and starts the helper; OnAppearView and OnDisappearView
 * restart and stop it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using System.Threading.Tasks;
using System.Windows.Input;
using Shared.Business.Config;
using Shared.Business.Components.Search.ValneFen;
using Shared.Business.Components.Search.ValneFenV2;
using Shared.Business.Components.Search.Google;
using Shared.Business.Components.Search.VietMap;
using Shared.Business.Models;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public class AutoCompleteViewModel : ListViewViewModel<BaAddress>
    {
        /// <summary>
        /// Results are keyed by the trimmed search text; only non-empty cached lists are reused, so
        /// an empty result is requested again next time.
        /// </summary>
        private readonly Dictionary<string, AutoCompleteCache> _addressCaches;
        private IconTextViewModel _searchText;
        private bool _visibilitySearchIcon;
        private bool _visibilityListView;
        private readonly AutoCompleteProcessDefault _process;
        /// <summary>
        /// Ticks stamp of the newest request; responses carrying an older stamp are cached but not
        /// shown.
        /// </summary>
        private long _requestId;
        public ICommand TextChangeCommand { get; set; }
        public ViewViewModel DeleteAddressViewModel { get; set; }
        public IconTextViewModel SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        public bool VisibilitySearchIcon
        {
            get => _visibilitySearchIcon;
            set => SetProperty(ref _visibilitySearchIcon, value);
        }

        public SpeechToTextProcess SpeechToTextProcess{ get; }
        public LabelViewModel MicrophoneIcon { get; }
        
        public bool VisibilityListView
        {
            get => _visibilityListView;
            set => SetProperty(ref _visibilityListView, value);
        }
        public IAutoComplete ApiProcess { get; }
        private AutoSearchType AutoSearchType => AutoCompleteParam.AutoSearchType;
        public SearchAddressPageParams Param { get; set; }
        public AutoCompleteParam AutoCompleteParam { get; set; }

        public AutoCompleteViewModel(AutoCompleteParam param)
        {
            _visibilitySearchIcon = true;
            AutoCompleteParam = param;
            // A missing search type falls back to the app config, because it is read below to pick
            // both the back end and the request helper.
            if (AutoCompleteParam.AutoSearchType == null)
            {
                AutoCompleteParam.AutoSearchType = ConfigParam.GetAutoSearchType();
            }
            _addressCaches = new Dictionary<string, AutoCompleteCache>();
            TextChangeCommand = new Command<string>(OnTextChange);
            DeleteAddressViewModel = new ViewViewModel(OnDeleteSearchAddress, 500)
            {
                IsVisible = false
            };
            SearchText = new IconTextViewModel()
            {
                BorderColor = Color.Transparent,
                TinColor = Colors.Primary
            };
            SpeechToTextProcess = new SpeechToTextProcess(this);
            MicrophoneIcon = new LabelViewModel(null, 500)
            {
                Command = new DelegateCommand(() =>
                {
                    // The icon is disabled first, so taps during recognition do nothing until it
                    // is enabled again.
                    MicrophoneIcon.IsEnable = false;
                    SpeechToTextProcess.StartSpeechToText();
                }, 500)
            };
            // Any state other than GoogleApi, VietMap or ValneFenV2 uses the ValneFen back end.
            if (AutoSearchType.State == SearchAutoCompleteType.GoogleApi)
            {
                ApiProcess = new GoogleAutoCompleteImpl();
            }
            else if (AutoSearchType.State == SearchAutoCompleteType.VietMap)
            {
                ApiProcess = new VietMapAutoCompleteImpl();
            }
            else if (AutoSearchType.State == SearchAutoCompleteType.ValneFenV2)
            {
                ApiProcess = new ValneFenV2AutoCompleteImpl();
            }
            else
            {
                // default ValneFen
                ApiProcess = new ValneFenAutoCompleteImpl();
            }
            // Below 500 a request goes out on every qualifying change. For example, TimerRequest
            // 800 picks the timer helper, which sends at most one request every 800 ms.
            _process = AutoSearchType.TimerRequest < 500 ? new AutoCompleteProcessDefault(this) : new AutoCompleteProcessByTimer(this);
        }

        public void OnTextChange(string text)
        {
            Logger.Debug("OnTextChange text: ", text);
            // Blank or whitespace input clears the list, shows the search icon again and reports
            // null with the flag false.
            if (string.IsNullOrWhiteSpace(text))
            {
                DeleteAddressViewModel.IsVisible = false;
                DataSet?.Clear();
                VisibilitySearchIcon = true;
                VisibilityListView = false;
                AutoCompleteParam.OnTextChangeFinished?.Invoke(null, false);
                return;
            }
            text = text.Trim();
            VisibilitySearchIcon = false;
            DeleteAddressViewModel.IsVisible = true;
            // Text shorter than the back end's minimum keeps the delete button visible but leaves
            // the current list untouched and sends nothing.
            if (text.Length < ApiProcess.GetRequestMinLength())
            {
                return;
            }
            // A cached hit with at least one address is shown straight away without a request.
            var acc = _addressCaches.TryGet(text);
            if (acc != null && acc.DataSet != null && acc.DataSet.Count > 0)
            {
                SetSuccess(acc.DataSet);
            }
            else
            {
                _process.Request(text);
            }
        }

        private void OnDeleteSearchAddress()
        {
            DataSet?.Clear();
            SearchText.Text = string.Empty;
            // The true flag tells the listener the text was cleared by the delete button rather
            // than by typing.
            AutoCompleteParam.OnTextChangeFinished?.Invoke(null, true);
        }

        private async void SearchAddress(string text)
        {
            await Task.Run(async () =>
            {
                // The stamp is taken right before the request, so a later search overwrites it and
                // makes this reply stale. For example, with requests stamped 100 then 200, the
                // reply for 100 is only cached.
                _requestId = DateTime.Now.Ticks;
                try
                {
                    var cache = await ApiProcess.GetPlaceAutocomplete(text, AutoSearchType, Param, _requestId);
                    if (cache != null)
                    {
                        // Stored even when stale, so typing this text again is served from the
                        // cache.
                        _addressCaches.Put(text, cache);
                        if (_requestId == cache.RequestId)
                        {
                            SetSuccess(cache.DataSet);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("BACHK_SearchAddress_Error: ", e);
                }
            });
        }

        private void SetSuccess(ObservableCollection<BaAddress> addresses)
        {
            // Replaces the list instance rather than filling the old one, so later clears act on
            // this collection.
            DataSet = addresses;
            VisibilityListView = true;
            AutoCompleteParam.OnTextChangeFinished?.Invoke(addresses, false);
        }

        public override void OnCreateView()
        {
            // Param must be set by now; its text goes through the normal change path so a
            // prefilled query searches at once.
            SearchText.Text = Param.SearchText;
            OnTextChange(SearchText.Text);
            _process.OnAppearView();
        }

        public override void OnAppearView()
        {
            _process.OnAppearView();
        }

        public override void OnDisappearView()
        {
            _process.OnDisappearView();
        }

        private class AutoCompleteProcessDefault: IOnAppearView, IOnDisappearView
        {
            protected AutoCompleteViewModel ViewModel;

            public AutoCompleteProcessDefault(AutoCompleteViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void Request(string text)
            {
                ViewModel.SearchAddress(text);
            }

            public virtual void OnAppearView()
            {
                
            }

            public virtual void OnDisappearView()
            {
                
            }
        }

        private class AutoCompleteProcessByTimer : AutoCompleteProcessDefault
        {
            /// <summary>
            /// Latest text waiting to be sent; cleared once a tick takes it.
            /// </summary>
            private string _lastText;
            /// <summary>
            /// Last text sent, so a tick skips pending text equal to it.
            /// </summary>
            private string _lastTextRequest;
            private Timer _timer;

            public AutoCompleteProcessByTimer(AutoCompleteViewModel viewModel) : base(viewModel)
            {
                
            }

            private void TimerOnElapsed(object sender, ElapsedEventArgs e)
            {
                // Runs on a timer thread each interval; if nothing is pending, or the text matches
                // the last one sent, no request is made.
                if (_lastText == null || _lastTextRequest == _lastText) return;
                _lastTextRequest = _lastText;
                _lastText = null;
                ViewModel.SearchAddress(_lastTextRequest);
            }

            public override void Request(string text)
            {
                // Only the newest text is kept; earlier changes between ticks are dropped.
                _lastText = text;
            }

            public override void OnAppearView()
            {
                // Stopping first keeps an earlier timer from firing alongside the new one when the
                // view appears again.
                StopTimer();
                StartTimer();
            }

            public override void OnDisappearView()
            {
                StopTimer();
            }
            
            private void StartTimer()
            {
                _timer = new Timer
                {
                    Interval = ViewModel.AutoSearchType.TimerRequest,
                    AutoReset = true,
                };
                _timer.Elapsed += TimerOnElapsed;
                _timer.Start();
            }
            
            private void StopTimer()
            {
                if (_timer == null) return;
                // With the handler unhooked, this timer no longer triggers searches once stopped.
                _timer.Elapsed -= TimerOnElapsed;
                _timer.Stop();
                _timer.Close();
            }
        }
    }

    public class AutoCompleteParam
    {
        /// <summary>
        /// Receives the addresses shown (or null when the text was blanked) and a flag that is true
        /// only after the delete button cleared the text.
        /// </summary>
        public Action<ObservableCollection<BaAddress>, bool> OnTextChangeFinished { get; set; }
        public AutoSearchType AutoSearchType { get; set; }
    }
}
