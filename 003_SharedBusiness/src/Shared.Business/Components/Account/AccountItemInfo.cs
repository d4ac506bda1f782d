/*
 * Holds one account menu row: display texts, icon glyph, optional image, list position, and the
 * delegate run when the row is tapped.
 */
using System;

namespace Shared.Business.Components.Account
{
    public class AccountItemInfo
    {
        public Action Action { get; set; }
        public string TitleName { get; set; }
        public string IconName { get; set; }
        public string ImageSource { get; set; }
        public string RightText { get; set; }
        public int Index { get; set; }
    }
}
