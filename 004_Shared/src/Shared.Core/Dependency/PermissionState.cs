namespace Shared.Core.Dependency
{
    /// <summary>
    /// Answer to a permission request: granted, denied this time, or denied for good.
    /// </summary>
    public enum PermissionState
    {
        Granted,
        Denied,
        Never
    }
}
