// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color : IEquatable<Color>
    {
        readonly bool _isDefault;

        /// <summary>
        /// Stores only the clamped RGBA channels, while Xamarin.Forms also works out Hue,
        /// Saturation and Luminosity from them, which this stub does not have.
        /// </summary>
        public Color(double r, double g, double b, double a)
        {
            R = Clamp(r);
            G = Clamp(g);
            B = Clamp(b);
            A = Clamp(a);
            _isDefault = false;
        }

        Color(bool isDefault)
        {
            R = G = B = A = -1;
            _isDefault = isDefault;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        public static Color Default => new Color(true);

        static double Clamp(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

        public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);

        static Color FromBytes(int r, int g, int b, int a = 255) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        // "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB" (the leading '#' may be left out)
        public static Color FromHex(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex))
            {
                return Default;
            }
            hex = hex.Trim().TrimStart('#');
            int Part(int start, int length)
            {
                var s = hex.Substring(start, length);
                if (length == 1)
                {
                    s += s;
                }
                return int.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            switch (hex.Length)
            {
                case 3:
                    return FromBytes(Part(0, 1), Part(1, 1), Part(2, 1));
                case 4:
                    return FromBytes(Part(1, 1), Part(2, 1), Part(3, 1), Part(0, 1));
                case 6:
                    return FromBytes(Part(0, 2), Part(2, 2), Part(4, 2));
                case 8:
                    return FromBytes(Part(2, 2), Part(4, 2), Part(6, 2), Part(0, 2));
                default:
                    return Default;
            }
        }

        public bool Equals(Color other) => _isDefault == other._isDefault && R == other.R && G == other.G && B == other.B && A == other.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(_isDefault, R, G, B, A);
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);

        public static implicit operator System.Drawing.Color(Color color)
        {
            if (color._isDefault)
            {
                return System.Drawing.Color.Empty;
            }
            return System.Drawing.Color.FromArgb((int)Math.Round(color.A * 255), (int)Math.Round(color.R * 255),
                (int)Math.Round(color.G * 255), (int)Math.Round(color.B * 255));
        }

        /// <summary>
        /// Gives "Default" or an "#AARRGGBB" string in this stub, unlike Xamarin.Forms, whose
        /// ToString lists the A, R, G, B, Hue, Saturation and Luminosity values in square brackets.
        /// </summary>
        public override string ToString() => _isDefault ? "Default"
            : string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", (int)Math.Round(A * 255),
                (int)Math.Round(R * 255), (int)Math.Round(G * 255), (int)Math.Round(B * 255));

        // the named colours the code and the XAML use
        public static readonly Color Transparent = FromBytes(255, 255, 255, 0);
        public static readonly Color Black = FromBytes(0, 0, 0);
        public static readonly Color White = FromBytes(255, 255, 255);
        public static readonly Color Red = FromBytes(255, 0, 0);
        public static readonly Color Gray = FromBytes(128, 128, 128);
        public static readonly Color DarkGray = FromBytes(169, 169, 169);
        public static readonly Color LightGray = FromBytes(211, 211, 211);
        public static readonly Color DimGray = FromBytes(105, 105, 105);
        public static readonly Color Silver = FromBytes(192, 192, 192);
        public static readonly Color Gainsboro = FromBytes(220, 220, 220);
        public static readonly Color WhiteSmoke = FromBytes(245, 245, 245);
        public static readonly Color LightSlateGray = FromBytes(119, 136, 153);
        public static readonly Color CadetBlue = FromBytes(95, 158, 160);
        public static readonly Color Orange = FromBytes(255, 165, 0);
        public static readonly Color Brown = FromBytes(165, 42, 42);
        public static readonly Color Chocolate = FromBytes(210, 105, 30);
        public static readonly Color Crimson = FromBytes(220, 20, 60);
        public static readonly Color Firebrick = FromBytes(178, 34, 34);
        public static readonly Color Gold = FromBytes(255, 215, 0);
        public static readonly Color Goldenrod = FromBytes(218, 165, 32);
        public static readonly Color DarkGoldenrod = FromBytes(184, 134, 11);
        public static readonly Color PaleGoldenrod = FromBytes(238, 232, 170);
        public static readonly Color Yellow = FromBytes(255, 255, 0);
    }
}
