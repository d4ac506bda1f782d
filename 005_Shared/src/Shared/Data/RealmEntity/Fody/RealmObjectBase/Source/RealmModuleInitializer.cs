/*
 * Registers 23 Realm entity classes, including VehicleTypeRealm and VersionDataRealm, with Realm's
 * default schema through one static method, and keeps two version string constants in a separate
 * class.
 */
using System;
using System.Runtime.CompilerServices;
using Realms;
using Realms.Schema;

/// <summary>
/// No namespace and no access modifier, so this class is internal to its assembly and sits in the
/// global namespace.
/// </summary>
class RealmModuleInitializer
{
    /// <summary>
    /// Must run before the first realm is opened with the default schema for these classes to be
    /// part of it.
    /// </summary>
    public static void Initialize()
    {
        // Adding an entity class means adding its typeof entry here; a class absent from this list
        // is not in the default schema.
        RealmSchema.AddDefaultTypes(new Type[]
        {
            typeof(global::Shared.Data.RealmEntity.AddressHistoryRealm),
            typeof(global::Shared.Data.RealmEntity.AppSettingRealm),
            typeof(global::Shared.Data.RealmEntity.BookedHistoryRealm),
            typeof(global::Shared.Data.RealmEntity.CompanyRealm),
            typeof(global::Shared.Data.RealmEntity.CustConfigRealm),
            typeof(global::Shared.Data.RealmEntity.FeedbackTypeRealm),
            typeof(global::Shared.Data.RealmEntity.HighlightAddressRealm),
            typeof(global::Shared.Data.RealmEntity.HistoryOnlineRealm),
            typeof(global::Shared.Data.RealmEntity.HostRealm),
            typeof(global::Shared.Data.RealmEntity.LandmarkRealm),
            typeof(global::Shared.Data.RealmEntity.NotifyRealm),
            typeof(global::Shared.Data.RealmEntity.OrderTripRealm),
            typeof(global::Shared.Data.RealmEntity.PriceRealm),
            typeof(global::Shared.Data.RealmEntity.RateNoteRealm),
            typeof(global::Shared.Data.RealmEntity.RouteRealm),
            typeof(global::Shared.Data.RealmEntity.RouteVehicleRealm),
            typeof(global::Shared.Data.RealmEntity.ScheduleOrderRealm),
            typeof(global::Shared.Data.RealmEntity.ScheduleRealm),
            typeof(global::Shared.Data.RealmEntity.SettingRealm),
            typeof(global::Shared.Data.RealmEntity.UserRealm),
            typeof(global::Shared.Data.RealmEntity.UtilitiesServiceRealm),
            typeof(global::Shared.Data.RealmEntity.VehicleTypeRealm),
            typeof(global::Shared.Data.RealmEntity.VersionDataRealm),
        });
    }
}
/// <summary>
/// Holds only two internal constant strings.
/// </summary>
class ProcessedByFody
{
    internal const string FodyVersion = "6.0.0.0";
    internal const string Realm = "4.2.0.0";
}
