namespace Shared.Data
{
    /// <summary>Which app reads the realm.</summary>
    public enum RealmContextType
    {
        AndroidApp
    }
}
