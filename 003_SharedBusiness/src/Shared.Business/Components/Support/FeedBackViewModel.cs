/*
 * Backs a feedback form: a send command checks the network and both text fields, then posts the
 * title and content with the signed-in user's phone and password through AppFeedbackController. It
 * reports the outcome with a toast and goes back a page on success. A hotline number is read from
 * config when the view is created. That number decides whether the hotline option shows and is
 * what the hotline command dials.
 */
using System;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.Components.Support
{
    public class FeedBackViewModel : ViewModel
    {
        #region ACTION
        public DelegateCommand SendFeedbackCommand { get; set; }
        public DelegateCommand HotLineCommand { get; set; }
        #endregion
        #region DATA
        private string _feedBackTitle;
        private string _fbContent;
        private bool _isVisibleHotLine;
        private string _hotLineNumber;

        public string FeedBackTitle
        {
            get => _feedBackTitle;
            set => SetProperty(ref _feedBackTitle, value);
        }

        public string FbContent
        {
            get => _fbContent;
            set => SetProperty(ref _fbContent, value);
        }

        public bool IsVisibleHotLine
        {
            get => _isVisibleHotLine;
            set => SetProperty(ref _isVisibleHotLine, value);
        }

        public string HotLineNumber
        {
            get => _hotLineNumber;
            set
            {
                SetProperty(ref _hotLineNumber, value);
                // The visibility flag is derived only here, so a blank or whitespace-only number
                // such as "  " hides the hotline.
                IsVisibleHotLine = !string.IsNullOrWhiteSpace(value);
            }
        } 
        #endregion
        public FeedBackViewModel()
        {
            SendFeedbackCommand = new DelegateCommand(SendFeedbackExecute, 500);
            HotLineCommand = new DelegateCommand(HotLineExecute, 500);
        }
        public override void OnCreateView()
        {
            base.OnCreateView();
            // Until this runs, HotLineNumber is null and IsVisibleHotLine stays false.
            HotLineNumber = ConfigParam.GetString("FEEDBACK_HOTLINE");
        }
        private async void SendFeedbackExecute()
        {
            // Checks run in order: network, then title, then content. The first failure returns,
            // so a form with both fields empty reports only the title.
            if (!IsShowConnectedNetwork()) return;
            if (string.IsNullOrWhiteSpace(FeedBackTitle))
            {
                Toast.Show(Strings.SFeedbackValidateTitle, ToastDuration.LONG);
                return;
            }
            if (string.IsNullOrWhiteSpace(FbContent))
            {
                Toast.Show(Strings.SFeedbackValidateContent, ToastDuration.LONG);
                return;
            }
            // Both OnError and a response with Status false show the same failure toast. Nothing
            // clears the fields, so the user can resend as typed.
            await new AppFeedbackController().IsWaiting(true).OnSubscribe(new AppFeedbackRequest()
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Title = FeedBackTitle,
                Content = FbContent,
            }).OnError((i, res) =>
            {
                Toast.Show(Strings.SFeedbackSendFail, ToastDuration.LONG);
            }).OnComplete(response =>
            {
                if (response.Status)
                {
                    Toast.Show(Strings.SFeedbackSendSuccess, ToastDuration.LONG);
                    PageMap.Back();
                }
                else
                {
                    Toast.Show(Strings.SFeedbackSendFail, ToastDuration.LONG);
                }
            });
        }

        private void HotLineExecute()
        {
            Utils.CallPhone(HotLineNumber);
        }
        public override bool OnBackButtonPressed()
        {
            // Dismisses the soft keyboard whenever back is pressed.
            NativeHelperService.Current.CloseKeyboard();
            return false;
        }
    }
}
