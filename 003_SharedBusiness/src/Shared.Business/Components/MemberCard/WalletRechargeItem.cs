/*
 * Holds one preset top-up amount, keeping the raw value beside its formatted text and choosing its
 * divider lines from the item's position.
 */
using Shared.Core.Utilities;

namespace Shared.Business.Components.MemberCard
{
    public class WalletRechargeItem
    {
        public string MoneyDisplay { get; set; }

        public int Money { get; set; }

        public bool IsVisibleHDivider { get; set; }

        public bool IsVisibleVDivider { get; set; }

        public WalletRechargeItem(int money, int index)
        {
            Money = money;
            MoneyDisplay = Utils.FormatMoney(money);
            IsVisibleHDivider = index == 0 || index == 1 || index == 2;
            // Example: index 4 shows only the vertical divider, and index 2 shows only the
            // horizontal one.
            IsVisibleVDivider = index != 2 && index != 5;
        }
    }
}
