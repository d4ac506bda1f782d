/*
 * Tracks which of the waiting layout's states is shown and the message for the error and no-result
 * states. Subclasses override RetryErrorExecute to react to RetryErrorCommand.
 */
using Newtonsoft.Json;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// View model of a WaitLayout: waiting, content, no result or error (with its message and a retry command).
    /// </summary>
    public class WaitViewViewModel : ViewModel
    {
        /// <summary>
        /// Starts in Wait, so a new page shows the waiting state until one of the Set methods runs.
        /// </summary>
        private WaitViewState _waitState = WaitViewState.Wait;
        private string _errorAlert = Strings.ErrorViewDescription;

        public WaitViewViewModel()
        {
            RetryErrorCommand = new DelegateCommand(RetryErrorExecute, 500);
        }

        public WaitViewState WaitState
        {
            get => _waitState;
            set => SetProperty(ref _waitState, value);
        }

        public string ErrorAlert
        {
            get => _errorAlert;
            set => SetProperty(ref _errorAlert, value);
        }

        [JsonIgnore]
        public DelegateCommand RetryErrorCommand { get; }

        protected virtual void RetryErrorExecute()
        {
        }

        public void SetWaiting()
        {
            WaitState = WaitViewState.Wait;
        }

        public void SetSuccess()
        {
            WaitState = WaitViewState.Success;
        }

        public void SetError(string message = null)
        {
            // A null or blank message falls back to the default error text.
            ErrorAlert = string.IsNullOrWhiteSpace(message) ? Strings.ErrorViewDescription : message;
            WaitState = WaitViewState.Error;
        }

        public void SetNoResult(string message = null)
        {
            // A blank message leaves ErrorAlert as it was: after SetError("Timeout"),
            // SetNoResult() still shows "Timeout".
            if (!string.IsNullOrWhiteSpace(message))
            {
                ErrorAlert = message;
            }

            WaitState = WaitViewState.NoResult;
        }

        public void SetNotNetwork()
        {
            // Reuses the error state with the no-network text.
            SetError(Strings.SyncNotNetwork);
        }
    }
}
