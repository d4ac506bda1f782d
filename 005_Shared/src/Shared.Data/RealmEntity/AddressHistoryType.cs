namespace Shared.Data.RealmEntity
{
    /// <summary>The kind of a stored address (AddressHistoryRealm.AddressType).</summary>
    public enum AddressHistoryType
    {
        Default = 0,

        /// <summary>A searched address the user starred.</summary>
        Current = 1,

        /// <summary>A searched address.</summary>
        History = 2,

        Home = 3,
        Work = 4,
        School = 5,
        Favourite = 6,

        /// <summary>Addresses of a delivery order.</summary>
        Deliver = 7,
        Pickup = 8,

        Working = Work,
        Office = Work,
        Company = Work,
        Favorite = Favourite
    }
}
