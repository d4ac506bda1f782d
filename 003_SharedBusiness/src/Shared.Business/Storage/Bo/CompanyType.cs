namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Whether the customer marked a company as favourite (CompanyRealm.CompanyType)
    /// </summary>
    public enum CompanyType
    {
        Normal = 0,
        Default = Normal,
        Favorite = 1
    }
}
