/*
 * A Frame with no padding, no shadow and a white background that republishes its rendered height
 * through the two-way bindable CHeight, so a view model can bind to the size the layout actually
 * gave it; BorderColor and BorderWidth are only stored here.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JFrame : Frame
    {
        public JFrame()
        {
            Padding = new Thickness(0,0,0,0);
            HasShadow = false;
            BackgroundColor = Color.White;
            
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Runs after each size change, and CHeight follows Height: a frame laid out 120 tall
        /// pushes 120 back to a two-way binding source.
        /// </summary>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            var frame = (JFrame)sender;
            if (frame != null)
            {
                CHeight = frame.Height;
            }
        }

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor),
            typeof(Color), typeof(JFrame),
            Color.White, BindingMode.OneWay);

        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth),
            typeof(int), typeof(JFrame),
            0, BindingMode.OneWay);
        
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
        
        
        public static readonly BindableProperty CHeightProperty = BindableProperty.Create(nameof(CHeight), typeof(double),
            typeof(JFrame),
            0.0, BindingMode.TwoWay);

        public double CHeight
        {
            get => (double)GetValue(CHeightProperty);
            set => SetValue(CHeightProperty, value);
        }
    }
}
