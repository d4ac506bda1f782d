/*
 * Drives a single alert banner. Show passes an AlertModel to an AlertViewModelManager, which picks
 * the active model by priority. The active model's message and colours are then copied into
 * bindable properties, and IsVisible is set. Hiding a priority removes it from the manager, then
 * either shows the message the manager returns or hides the banner. A tap goes through Command to
 * the active model's own callback.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Shared.Core.MVVM;

namespace Shared.Core.Widget
{
    public class AlertViewModel : BindableBase
    {
        private bool _isVisible = true;
        private string _msg = string.Empty;
        /// <summary>
        /// These defaults stay until a shown model supplies a colour other than Default, and
        /// ShowText never resets them, so a later model without colours keeps the earlier ones.
        /// </summary>
        private Color _bgColor = Color.Red;
        private Color _textColor = Color.Default;

        public string Msg
        {
            get => _msg;
            set => SetProperty(ref _msg, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public Color BgColor
        {
            get => _bgColor;
            set => SetProperty(ref _bgColor, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        [JsonIgnore]
        public DelegateCommand Command { get; set; }

        public bool EnableCommand { get; set; } = true;

        public int Priority { get; set; }

        public AlertViewModelManager AlertViewModelManager { get; set; }

        public AlertViewModel()
        {
            // The command forwards to ActionCommandExecute, so the tap action belongs to whichever
            // model is active at tap time.
            Command = new DelegateCommand(ActionCommandExecute, 500L);
            AlertViewModelManager = new AlertViewModelManager();
        }

        private void ActionCommandExecute()
        {
            if (!EnableCommand)
            {
                return;
            }

            AlertViewModelManager.Active?.CommandExecute?.Invoke();
        }

        public void Show(AlertModel alertModel, bool isLogMessage = true)
        {
            // Models without a message are dropped before they reach the manager, and the current
            // banner state is left as it was.
            if (alertModel == null || string.IsNullOrWhiteSpace(alertModel.Msg))
            {
                return;
            }

            var active = AlertViewModelManager?.SetAlertModel(alertModel);
            ShowText(active, isLogMessage);
        }

        public void Show(bool isLogMessage = true)
        {
            // Redisplays the active model, or, when none is active, the first queued model after
            // sorting.
            var active = AlertViewModelManager?.GetActiveHightPriority();
            ShowText(active, isLogMessage);
        }

        public AlertModel GetActiveHightPriority()
        {
            return AlertViewModelManager?.GetActiveHightPriority();
        }

        private void ShowText(AlertModel active, bool isLogMessage)
        {
            // An empty result hides the banner instead of showing a blank one.
            if (active == null || string.IsNullOrWhiteSpace(active.Msg))
            {
                IsVisible = false;
                return;
            }

            Msg = active.Msg;

            if (isLogMessage)
            {
                Log.Logger.WriteFile($"AlertLayout: {Msg}");
            }

            if (active.TextColor != Color.Default)
            {
                TextColor = active.TextColor;
            }

            if (active.BgColor != Color.Default)
            {
                BgColor = active.BgColor;
            }

            IsVisible = true;
        }

        public AlertModel Get(System.Enum priority)
        {
            return AlertViewModelManager?.Get(priority);
        }

        public void SetText(string msg)
        {
            // Replaces the text directly and drops every stored model, so later Show calls cannot
            // fall back to earlier alerts; visibility and colours are left as they are.
            Msg = msg;
            AlertViewModelManager?.Clear();
        }

        private void Hide()
        {
            if (!IsVisible)
            {
                return;
            }

            AlertViewModelManager?.Deactive();
            IsVisible = false;
        }

        public void Hide(System.Enum priority)
        {
            // Remove returns the model that should now be displayed, and only its message is
            // copied here, not its colours.
            var model = AlertViewModelManager?.Remove(priority);
            if (model == null)
            {
                Hide();
                return;
            }

            Msg = model.Msg;
        }

        public void Clear()
        {
            Hide();
            AlertViewModelManager?.Clear();
        }
    }
}
