/*
 * Page whose constructor loads its XAML, then stores the caller's callback on the view model held
 * as its binding context.
 */
using System;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookScheduleDetail : LfContentPage
    {
        public BookScheduleDetail(Action callback)
        {
            InitializeComponent();

            // The binding context is read only after InitializeComponent, so the view model it
            // holds must be in place by then.
            ObjectExtender.CastObject<BookScheduleDetailViewModel>(BindingContext).Callback = callback;
        }
    }
}
