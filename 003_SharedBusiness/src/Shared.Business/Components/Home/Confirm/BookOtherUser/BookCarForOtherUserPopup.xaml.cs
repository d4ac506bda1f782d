/*
 * Creates the popup from its XAML, then stores the caller's accept action on its
 * BookCarForOtherUserPopupViewModel, which is read from BindingContext only after
 * InitializeComponent has run.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Shared.Connect;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    public partial class BookCarForOtherUserPopup : LfPopupPage
    {
        public BookCarForOtherUserPopup(Action accept)
        {
            InitializeComponent();
            this.BindingContext.CastObject<BookCarForOtherUserPopupViewModel>().AcceptCallback = accept;
        }
    }
}
