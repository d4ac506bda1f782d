/*
 * Holds the bindable state of one view: visibility, background colour and horizontal layout. It
 * also holds a Command, built once in the constructor, that calls whatever action CommandExecute
 * holds at tap time.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// State of a view bound from XAML: visibility, background, layout and a tap command that runs CommandExecute.
    /// </summary>
    public class ViewViewModel : BindableBase
    {
        private bool _isVisible = true;
        private Color _bgColor = Color.Default;
        private LayoutOptions _horizontalOptions = LayoutOptions.Fill;

        public ViewViewModel(Action action = null, long timeout = 500)
        {
            CommandExecute = action;
            // Command wraps ActionCommandExecute rather than the action itself, so assigning
            // CommandExecute later changes what a tap runs without rebuilding Command.
            Command = new DelegateCommand(ActionCommandExecute, timeout);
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

        public LayoutOptions HorizontalOptions
        {
            get => _horizontalOptions;
            set => SetProperty(ref _horizontalOptions, value);
        }

        [JsonIgnore]
        public DelegateCommand Command { get; set; }

        [JsonIgnore]
        public Action CommandExecute { get; set; }

        private void ActionCommandExecute()
        {
            // With no action set, a tap does nothing.
            CommandExecute?.Invoke();
        }
    }
}
