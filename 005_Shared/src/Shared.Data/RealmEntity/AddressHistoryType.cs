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

        Working = Work,
        Office = Work,
        Company = Work,
        Favorite = Favourite,

        /// <summary>The booked addresses that AddressHistoryDao keeps are the search page's history.</summary>
        Deliver = History,
        Pickup = Current
    }
}
