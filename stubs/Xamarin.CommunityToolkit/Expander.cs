// Stand-in for Xamarin.CommunityToolkit (not served here): only the members this project calls, written from its callers.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// The Header is always in the element tree, the Content only while IsExpanded. A tap on the expander (the device
    /// taps it through its TapGestureRecognizer) toggles IsExpanded, then runs Command with CommandParameter.
    /// </summary>
    [ContentProperty("Content")]
    public class Expander : View
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Expander)b).Arrange());

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Expander), null);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Expander), null);

        private View _header;
        private View _content;
        private bool _contentShown;

        public Expander()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, args) =>
            {
                if (!IsEnabled) return;
                IsExpanded = !IsExpanded;
                var command = Command;
                if (command != null && command.CanExecute(CommandParameter)) command.Execute(CommandParameter);
            };
            GestureRecognizers.Add(tap);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public View Header
        {
            get => _header;
            set
            {
                RemoveLogicalChild(_header);
                _header = value;
                AddLogicalChild(value, _contentShown ? _content : null);
            }
        }

        public View Content
        {
            get => _content;
            set
            {
                if (_contentShown) RemoveLogicalChild(_content);
                _contentShown = false;
                _content = value;
                Arrange();
            }
        }

        private void Arrange()
        {
            var show = IsExpanded && _content != null;
            if (show == _contentShown) return;
            _contentShown = show;
            if (show)
            {
                AddLogicalChild(_content);
            }
            else
            {
                RemoveLogicalChild(_content);
            }
        }
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        /// <summary>Nothing to set up here.</summary>
        public static void Init()
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
