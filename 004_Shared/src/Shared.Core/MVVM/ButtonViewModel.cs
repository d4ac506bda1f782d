/*
 * Bindable state for a button: its name, visibility, colours and text size each notify on change
 * through SetProperty. The constructor stores an optional action and wraps ActionCommandExecute in
 * a DelegateCommand, so running the command invokes the action only while EnableCommand is true
 * and an action is set. Command and CommandExecute are excluded from Json.NET serialization.
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    public class ButtonViewModel : BindableBase
    {
        private bool _isVisible = true;
        private string _name = string.Empty;
        private Color _bgColor;
        private Color _borderColor;
        private Color _textColor;
        private double _textSize;
        /// <summary>
        /// A plain auto-property, so toggling it raises no change notification; it is only checked
        /// at the moment the command runs.
        /// </summary>
        public bool EnableCommand { get; set; } = true;
        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
        public Color BgColor { get => _bgColor; set => SetProperty(ref _bgColor, value); }
        public Color BorderColor { get => _borderColor; set => SetProperty(ref _borderColor, value); }
        public Color TextColor { get => _textColor; set => SetProperty(ref _textColor, value); }
        public double TextSize { get => _textSize; set => SetProperty(ref _textSize, value); }

        [JsonIgnore]
        public DelegateCommand Command { get; set; }
        [JsonIgnore]
        public Action CommandExecute { get; set; }

        public ButtonViewModel(Action action = null)
        {
            this.CommandExecute = action;
            this.Command = new DelegateCommand(ActionCommandExecute, 500);
        }

        private void ActionCommandExecute()
        {
            if (!EnableCommand) return;
            this.CommandExecute?.Invoke();
        }
    }
}
