// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BelroZo.Server
{
    /// <summary>Distances on the earth, Google's encoded polyline (the app decodes route lines with it), and text
    /// folded for search (no case, no Vietnamese marks).</summary>
    public static class Geo
    {
        /// <summary>Great-circle distance in metres.</summary>
        public static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            const double radius = 6371000;
            double Rad(double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2)
                    + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lng2 - lng1) / 2), 2);
            return 2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        public static string Polyline(params (double Lat, double Lng)[] points)
        {
            var text = new StringBuilder();
            long lastLat = 0, lastLng = 0;
            foreach (var (lat, lng) in points)
            {
                long la = (long)Math.Round(lat * 1e5), ln = (long)Math.Round(lng * 1e5);
                Encode(la - lastLat, text);
                Encode(ln - lastLng, text);
                lastLat = la;
                lastLng = ln;
            }

            return text.ToString();
        }

        private static void Encode(long value, StringBuilder text)
        {
            value = value < 0 ? ~(value << 1) : value << 1;
            while (value >= 0x20)
            {
                text.Append((char)((0x20 | (value & 0x1f)) + 63));
                value >>= 5;
            }

            text.Append((char)(value + 63));
        }

        public static string Fold(string text)
        {
            var plain = new string((text ?? "").Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return plain.Replace('đ', 'd').Replace('Đ', 'D').ToLowerInvariant();
        }
    }
}
