// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
namespace Syncfusion.Licensing
{
    /// <summary>Keeps the key it is given. It validates nothing and nothing here reads it or reports a licence.</summary>
    public static class SyncfusionLicenseProvider
    {
        private static string _key;

        public static void RegisterLicense(string licenseKey)
        {
            _key = licenseKey;
        }
    }
}
