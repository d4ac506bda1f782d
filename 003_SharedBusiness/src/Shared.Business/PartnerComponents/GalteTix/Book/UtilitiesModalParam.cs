using System;
using System.Collections.ObjectModel;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    /// <summary>
    /// The utilities offered for a booking, and what to do with them once the customer confirms.
    /// </summary>
    public class UtilitiesModalParam
    {
        public ObservableCollection<UtilityItemViewModel> List { get; set; }

        public Action<ObservableCollection<UtilityItemViewModel>> Callback { get; set; }
    }
}
