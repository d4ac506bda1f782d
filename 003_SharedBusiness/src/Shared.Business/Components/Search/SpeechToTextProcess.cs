/*
 * Connects a speech-to-text service to an autocomplete view model's search box.
 * SpeechToTextProcess picks one of two result handlers at construction. On each start it resolves
 * ISpeechToText through DependencyService, points the service's Callback at the handler's
 * delegate, and starts recognition. The handler turns each CallbackStatus into changes on
 * ViewModel.SearchText and MicrophoneIcon: red border and tint while listening, with primary
 * styling restored on finish or error. The subclass also shows a popup with live partial text and
 * takes the final text from the popup's state, whereas the base handler writes the final string
 * straight into the search text.
 */
using Shared.Business.Popups;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
	public class SpeechToTextProcess
    {
        /// <summary>
        /// Resolved on the first start and reused for every later start on this instance.
        /// </summary>
        private ISpeechToText _speechRecognitionInstance;
        private AutoCompleteViewModel ViewModel { get; set; }
        /// <summary>
        /// Chosen once per instance: the base handler when AndroidVersion.Android is true,
        /// otherwise the popup-showing subclass. Callers only read its SpeechRecognitionCallback.
        /// </summary>
        private readonly SpeechRecognizerProcessAndroid _speechRecognizerProcess;

        public SpeechToTextProcess(AutoCompleteViewModel viewModel)
        {
            ViewModel = viewModel;
            _speechRecognizerProcess = AndroidVersion.Android
                ? (SpeechRecognizerProcessAndroid)new SpeechRecognizerProcessAndroid(viewModel)
                : new SpeechRecognizerProcessIos(viewModel);
        }

        public void StartSpeechToText()
        {
            try
            {
                if (_speechRecognitionInstance == null)
                {
                    _speechRecognitionInstance = DependencyService.Get<ISpeechToText>();
                }

                // DependencyService.Get returns a global instance by default, so the callback is
                // set again before every start to route results to this instance's handler.
                _speechRecognitionInstance.Callback = _speechRecognizerProcess.SpeechRecognitionCallback;
                _speechRecognitionInstance.StartSpeechToText();
            }
            catch (Exception ex)
            {
                // If resolving or starting fails, including a null service that makes the Callback
                // assignment throw, the error is only logged and the search box styling is left
                // unchanged.
                Logger.Debug("Speech:OpenSpeechRecognizeDialog", ex.Message);
            }
        }
    }

    public class SpeechRecognizerProcessAndroid
    {
        /// <summary>
        /// Bound in the constructor to the virtual dispatcher, so overrides in a subclass are what
        /// the speech service ends up calling.
        /// </summary>
        public Action<CallbackStatus, string> SpeechRecognitionCallback;
        protected AutoCompleteViewModel ViewModel;
        
        public SpeechRecognizerProcessAndroid(AutoCompleteViewModel vm)
        {
            ViewModel = vm;
            SpeechRecognitionCallback = SpeechToTextFinalResultRecieved;
        }

        /// <summary>
        /// Only the three listed statuses are handled. SpeechTextUpdated and any other value are
        /// ignored here.
        /// </summary>
        protected virtual void SpeechToTextFinalResultRecieved(CallbackStatus status, string recognizedStr)
        {
            switch (status)
            {
                case CallbackStatus.SpeechStart:
                    OnSpeechStart();
                    break;
                case CallbackStatus.SpeechFinish:
                    Logger.Debug("Speech: case CallbackStatus.SpeechFinish:");
                    // The recognized text is stored before OnSpeechFinish restores the normal
                    // styling.
                    ViewModel.SearchText.Text = recognizedStr;
                    OnSpeechFinish();
                    break;
                case CallbackStatus.SpeechError:
                    OnSpeechError();
                    break;
            }
        }

        protected virtual async void OnSpeechStart()
        {
            Logger.Debug("Speech:OnSpeechStart");

            ViewModel.SearchText.BorderColor = Color.Red;
            ViewModel.SearchText.TinColor = Color.Red;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            
        }

        protected virtual async void OnSpeechFinish()
        {
            Logger.Debug("Speech:OnSpeechFinish");
            
            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;
        }

        protected virtual async void OnSpeechError()
        {
            Logger.Debug("Speech:OnSpeechError");
            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;

            await LfPopupPage.DismissAsync();
        }
    }

    public class SpeechRecognizerProcessIos : SpeechRecognizerProcessAndroid
    {
        /// <summary>
        /// Popup state for the current session. It is created in OnSpeechStart and read by
        /// SpeechToTextUpdate and OnSpeechFinish, so those need a prior start.
        /// </summary>
        private LabelViewModel _speechPopupVm;
        public SpeechRecognizerProcessIos(AutoCompleteViewModel vm) : base(vm)
        {
        }

        /// <summary>
        /// Adds SpeechTextUpdated handling for partial results. On SpeechFinish the final string is
        /// stored in the popup state first, so OnSpeechFinish can copy it into the search text.
        /// </summary>
        protected override void SpeechToTextFinalResultRecieved(CallbackStatus status, string recognizedStr)
        {
            switch (status)
            {
                case CallbackStatus.SpeechStart:
                    OnSpeechStart();
                    break;
                case CallbackStatus.SpeechFinish:
                    SpeechToTextUpdate(recognizedStr);
                    Logger.Debug("Speech: case CallbackStatus.SpeechFinish:");
                    OnSpeechFinish();
                    break;
                case CallbackStatus.SpeechError:
                    OnSpeechError();
                    break;
                case CallbackStatus.SpeechTextUpdated:
                    Logger.Debug("Speech: case  CallbackStatus.TextUpdated:");
                    SpeechToTextUpdate(recognizedStr);
                    break;
            }
        }

        protected override async void OnSpeechStart()
        {
            Logger.Debug("Speech:OnSpeechStart");

            ViewModel.SearchText.BorderColor = Color.Red;
            ViewModel.SearchText.TinColor = Color.Red;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            // Fresh state on each start, with placeholder text "...". Its command also runs
            // OnSpeechFinish, so invoking the popup's command ends the session the same way a
            // final result does.
            _speechPopupVm = new LabelViewModel(timeout: 500)
            {
                Text = "...",
                Command = new DelegateCommand(OnSpeechFinish, 500)
            };
            var popup = new VoiceRecognizerPopupPage(_speechPopupVm);
            await LfPopupPage.Show(popup);
        }

        protected override async void OnSpeechFinish()
        {
            Logger.Debug("Speech:OnSpeechFinish");

            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;
            // Model stays null until SpeechToTextUpdate has run. For example, if the popup command
            // fires before any text arrives, the search text is left untouched.
            if (_speechPopupVm.Model != null)
            {
                ViewModel.SearchText.Text = _speechPopupVm.Text;
            }
            
            await LfPopupPage.DismissAsync();
        }

        protected override async void OnSpeechError()
        {
            Logger.Debug("Speech:OnSpeechError");
            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;

            await LfPopupPage.DismissAsync();
        }

        /// <summary>
        /// Sets Model as well as Text, because Model is the marker OnSpeechFinish checks before
        /// copying Text into the search box.
        /// </summary>
        protected void SpeechToTextUpdate(string args)
        {
            Logger.Debug("Speech:text changed");
            _speechPopupVm.Model = args;
            _speechPopupVm.Text = args;
        }

    }

}
