// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.XForms.MaskedEdit
{
    public enum MaskType
    {
        RegEx
    }

    public enum ValidationMode
    {
        KeyPress
    }

    public enum MaskFormat
    {
        IncludePrompt
    }

    public enum ClearButtonVisibilityMode
    {
        WhileEditing
    }

    /// <summary>An entry whose typed Text is also its Value (and the reverse).</summary>
    public class SfMaskedEdit : Entry
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(SfMaskedEdit), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfMaskedEdit)b).Text = n?.ToString());

        public SfMaskedEdit()
        {
            TextChanged += (sender, args) => Value = args.NewTextValue;
        }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Mask { get; set; }

        public MaskType MaskType { get; set; }

        public ValidationMode ValidationMode { get; set; }

        public MaskFormat ValueMaskFormat { get; set; }

        public ClearButtonVisibilityMode ClearButtonVisibility { get; set; }

        public Color BorderColor { get; set; }
    }
}
