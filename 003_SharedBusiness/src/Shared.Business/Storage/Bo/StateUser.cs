namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Flags of User.State: where the account was migrated from
    /// </summary>
    public enum StateUser
    {
        MigratedReactNative = 1,
        MigratedG7Caro = 2
    }
}
