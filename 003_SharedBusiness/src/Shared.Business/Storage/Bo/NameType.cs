namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Danh xưng (giới tính) của khách
    /// </summary>
    public enum NameType
    {
        Mr = 0,
        Mrs = 1
    }
}
