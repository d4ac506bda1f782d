/*
 * Lets XAML set a PackageNameSource from a plain string by calling
 * PackageNameSource.FromPackageName, and throws InvalidOperationException for null.
 */
using System;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Shared.Core.Widget;

namespace Shared.Core.Converter
{
    /// <summary>
    /// Registers the target type this converter produces.
    /// </summary>
    [TypeConversion(typeof(PackageNameSource))]
    public sealed class PackageNameSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (value != null)
            {
                return PackageNameSource.FromPackageName(value);
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Cannot convert \"{0}\" into {1}", value, typeof(PackageNameSource)));
        }
    }
}
