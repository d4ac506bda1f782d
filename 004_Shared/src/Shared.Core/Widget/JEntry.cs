/*
 * An Entry that carries extra bindable settings for a border, a left and a right icon, the icon
 * size and an inner padding. The class itself only stores these values, so whatever draws them
 * must read them from these properties.
 */
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
  public class JEntry : Entry
  {
    public Color BorderColor
    {
      get => (Color)this.GetValue(BorderColorProperty);

      set => this.SetValue(BorderColorProperty, value);
    }

    public int BorderWidth
    {
      get => (int)this.GetValue(BorderWidthProperty);

      set => this.SetValue(BorderWidthProperty, value);
    }

    public string LeftIcon
    {
      get => (string)this.GetValue(LeftImageProperty);
      set => this.SetValue(LeftImageProperty, value);
    }

    public string RightIcon
    {
      get => (string)this.GetValue(RightImageProperty);
      set => this.SetValue(RightImageProperty, value);
    }

    public int IconWidth
    {
      get => (int)this.GetValue(IconWidthProperty);

      set => this.SetValue(IconWidthProperty, value);
    }

    public int IconHeight
    {
      get => (int)this.GetValue(IconHeightProperty);

      set => this.SetValue(IconHeightProperty, value);
    }

    public Thickness Padding
    {
      get => (Thickness)this.GetValue(PaddingProperty);

      set => this.SetValue(PaddingProperty, value);
    }


    /// <summary>
    /// Defaults give a white border of width 0, so no border shows until BorderWidth is set.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor),
      typeof(Color), typeof(JEntry),
      Color.White, BindingMode.OneWay);

    public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth),
      typeof(int), typeof(JEntry),
      0, BindingMode.OneWay);

    /// <summary>
    /// Both icons default to an empty string; the fields keep the Image names, while the properties
    /// are registered under LeftIcon and RightIcon.
    /// </summary>
    public static readonly BindableProperty LeftImageProperty = BindableProperty.Create(nameof(LeftIcon),
      typeof(string), typeof(JEntry), string.Empty,
      BindingMode.OneWay);

    public static readonly BindableProperty RightImageProperty = BindableProperty.Create(nameof(RightIcon), typeof(string),
      typeof(JEntry), string.Empty,
      BindingMode.OneWay);

    /// <summary>
    /// Icons default to 20 by 20.
    /// </summary>
    public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(nameof(IconWidth),
      typeof(int), typeof(JEntry), 20,
      BindingMode.OneWay);

    public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(nameof(IconHeight),
      typeof(int), typeof(JEntry), 20,
      BindingMode.OneWay);

    /// <summary>
    /// Padding defaults to 10 on each of the four sides, given in left, top, right, bottom order.
    /// </summary>
    public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness),
      typeof(JEntry), new Thickness(10, 10, 10, 10),
      BindingMode.OneWay);

    public JEntry()
    {
    }
  }
}
