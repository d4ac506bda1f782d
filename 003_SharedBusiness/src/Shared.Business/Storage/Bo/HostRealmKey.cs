namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Which server a HostRealmEntity describes (HostRealm.Key: GateWayProcess writes 2, 3 and 4)
    /// </summary>
    public enum HostRealmKey
    {
        CompanyMinor = 2,
        GateWay1 = 3,
        GateWay2 = 4
    }
}
