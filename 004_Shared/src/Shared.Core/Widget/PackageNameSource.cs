namespace Shared.Core.Widget
{
    /// <summary>
    /// A source named by an app package name; XAML gives it as a string (PackageNameSourceConverter).
    /// </summary>
    public sealed class PackageNameSource
    {
        private PackageNameSource(string packageName)
        {
            PackageName = packageName;
        }

        public string PackageName { get; }

        public static PackageNameSource FromPackageName(string packageName)
        {
            return new PackageNameSource(packageName);
        }
    }
}
