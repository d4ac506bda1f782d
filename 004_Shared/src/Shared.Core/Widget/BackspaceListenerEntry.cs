/*
 * Extends the auto-focus entry with a bindable command, which OnBackspacePressed runs with
 * BackspaceCommandParameter as its argument.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class BackspaceListenerEntry : AutoFocusEntry
    {
        /// <summary>
        /// Defaults to null and binds one way, so the command is supplied from the binding source.
        /// </summary>
        public static readonly BindableProperty BackspaceCommandProperty = BindableProperty.Create(nameof(BackspaceCommand), typeof(ICommand), typeof(JEntry), default(ICommand), BindingMode.OneWay);

        public ICommand BackspaceCommand
        {
            get { return (ICommand)GetValue(BackspaceCommandProperty); }
            set { SetValue(BackspaceCommandProperty, value); }
        }

        public static readonly BindableProperty BackspaceCommandParameterProperty = BindableProperty.Create(nameof(BackspaceCommandParameter), typeof(object), typeof(JEntry), default(object), BindingMode.OneWay);

        public object BackspaceCommandParameter
        {
            get { return GetValue(BackspaceCommandParameterProperty); }
            set { SetValue(BackspaceCommandParameterProperty, value); }
        }
        public bool DisableTextChange { get; set; }
        public BackspaceListenerEntry()
        {
        }

        public void OnBackspacePressed()
        {
            // Nothing happens when no command is bound, and CanExecute is not checked before
            // Execute.
            if (BackspaceCommand != null)
            {
                BackspaceCommand.Execute(BackspaceCommandParameter);
            }
        }
    }
}
