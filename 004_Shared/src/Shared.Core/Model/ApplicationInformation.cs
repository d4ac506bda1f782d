namespace Shared.Core.Model
{
    /// <summary>
    /// An app installed on the device (the apps allowed to mock the location).
    /// </summary>
    public class ApplicationInformation
    {
        public string PackageName { get; set; }
    }
}
