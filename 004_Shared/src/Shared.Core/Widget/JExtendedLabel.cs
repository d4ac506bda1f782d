/*
 * A label with a placeholder, built as a Grid that holds two Labels in the same cell: one shows
 * Text, the other PlaceHolder. Bindable values arrive through the BindableProperty fields, and
 * OnPropertyChanged copies each change onto the inner label it belongs to. It also switches which
 * of the two is visible when Text or PlaceHolder changes. The constructor creates both labels
 * before any change is handled, since the switch writes to both of them.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
  public class JExtendedLabel : Grid, INotifyPropertyChanged
  {
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
      typeof(JExtendedLabel),
      "", BindingMode.OneWay);

    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor),
      typeof(Color), typeof(JExtendedLabel),
      Color.Black, BindingMode.OneWay);

    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double),
      typeof(JExtendedLabel),
      16.0, BindingMode.OneWay);

    public static readonly BindableProperty PlaceHolderProperty = BindableProperty.Create(nameof(PlaceHolder),
      typeof(string), typeof(JExtendedLabel),
      "", BindingMode.OneWay);

    public static readonly BindableProperty PlaceHolderColorProperty = BindableProperty.Create(
      nameof(PlaceHolderColor), typeof(Color), typeof(JExtendedLabel),
      Color.Gray, BindingMode.OneWay);

    private Label _label;
    private Label _placeHolder;


    public string Text
    {
      get => (string)GetValue(TextProperty);
      set => SetValue(TextProperty, value);
    }

    public Color TextColor
    {
      get => (Color)GetValue(TextColorProperty);
      set => SetValue(TextColorProperty, value);
    }

    public double FontSize
    {
      get => (double)GetValue(FontSizeProperty);
      set => SetValue(FontSizeProperty, value);
    }

    public string PlaceHolder
    {
      get => (string)GetValue(PlaceHolderProperty);
      set => SetValue(PlaceHolderProperty, value);
    }

    public Color PlaceHolderColor
    {
      get => (Color)GetValue(PlaceHolderColorProperty);
      set => SetValue(PlaceHolderColorProperty, value);
    }

    public JExtendedLabel()
    {
      RowSpacing = 0;
      ColumnSpacing = 0;
      AddText();
      AddPlaceHolder();
    }

    /// <summary>
    /// Added after the text label, so it is drawn on top of it when both are visible. It starts
    /// with the property defaults, because no bound value has arrived yet.
    /// </summary>
    private void AddPlaceHolder()
    {
      _placeHolder = new Label
      {
        FontSize = FontSize,
        Text = PlaceHolder,
        TextColor = PlaceHolderColor
      };
      this.Children.Add(_placeHolder);
    }

    private void AddText()
    {
      _label = new Label
      {
        Text = Text,
        FontSize = FontSize,
        TextColor = TextColor
      };
      this.Children.Add(_label);
    }

    protected override void OnPropertyChanged(string propertyName = null)
    {
      base.OnPropertyChanged(propertyName);
      switch (propertyName)
      {
        case nameof(Text):
          _label.Text = Text;
          // Visibility compares with the empty string, not with null: Text "" shows the
          // placeholder, while "abc" or null shows the text label and hides the placeholder. Until
          // Text or PlaceHolder first changes, both labels stay visible.
          _label.IsVisible = Text != "";
          _placeHolder.IsVisible = Text == "";
          break;
        case nameof(FontSize):
          _label.FontSize = FontSize;
          _placeHolder.FontSize = FontSize;
          break;
        case nameof(PlaceHolder):
          _placeHolder.Text = PlaceHolder;
          _label.IsVisible = Text != "";
          _placeHolder.IsVisible = Text == "";
          break;
        case nameof(PlaceHolderColor):
          _placeHolder.TextColor = PlaceHolderColor;
          break;
        case nameof(TextColor):
          _label.TextColor = TextColor;
          break;
      }
    }

    private void HandlePropertyChanged(string prop)
    {
      OnPropertyChanged(prop);
    }
  }
}
