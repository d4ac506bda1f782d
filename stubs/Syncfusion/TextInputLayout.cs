// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType
    {
        Filled,
        Outlined
    }

    public enum ViewPosition
    {
        Inside
    }

    public class LabelStyle
    {
        public Color Color { get; set; }

        public double FontSize { get; set; }

        public FontAttributes FontAttributes { get; set; }
    }

    /// <summary>
    /// A field around its InputView: in the element tree it holds a label with the Hint, the leading view, the input
    /// view, the trailing view, and a label with ErrorText while HasError.
    /// </summary>
    [ContentProperty("InputView")]
    public class SfTextInputLayout : Layout
    {
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), null,
            propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false,
            propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        private readonly List<Element> _shown = new List<Element>();
        private readonly Label _hintLabel = new Label();
        private readonly Label _errorLabel = new Label();
        private View _leadingView;
        private View _inputView;
        private View _trailingView;
        private string _errorText;

        public string Hint
        {
            get => (string)GetValue(HintProperty);
            set => SetValue(HintProperty, value);
        }

        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                _errorText = value;
                Arrange();
            }
        }

        public View LeadingView
        {
            get => _leadingView;
            set
            {
                _leadingView = value;
                Arrange();
            }
        }

        public View InputView
        {
            get => _inputView;
            set
            {
                _inputView = value;
                Arrange();
            }
        }

        public View TrailingView
        {
            get => _trailingView;
            set
            {
                _trailingView = value;
                Arrange();
            }
        }

        /// <summary>
        /// The settings from HelperText down to HintLabelStyle are stored but never read in this
        /// stub, so no helper text, outline, colours or character count appear, unlike
        /// SfTextInputLayout, which draws the field with them.
        /// </summary>
        public string HelperText { get; set; }

        public ContainerType ContainerType { get; set; }

        public ViewPosition LeadingViewPosition { get; set; }

        public Color ErrorColor { get; set; }

        public Color FocusedColor { get; set; }

        public Color UnfocusedColor { get; set; }

        public double OutlineCornerRadius { get; set; }

        public Thickness InputViewPadding { get; set; }

        public int CharMaxLength { get; set; }

        public bool ShowCharCount { get; set; }

        public LabelStyle HintLabelStyle { get; set; }

        private void Arrange()
        {
            _hintLabel.Text = Hint;
            _errorLabel.Text = ErrorText;
            var wanted = new List<Element>();
            if (Hint != null) wanted.Add(_hintLabel);
            wanted.AddRange(new Element[] { _leadingView, _inputView, _trailingView }.Where(view => view != null));
            if (HasError && ErrorText != null) wanted.Add(_errorLabel);
            if (wanted.SequenceEqual(_shown)) return;
            foreach (var element in _shown) RemoveLogicalChild(element);
            _shown.Clear();
            foreach (var element in wanted)
            {
                _shown.Add(element);
                AddLogicalChild(element);
            }
        }
    }
}
