/*
 * Bundles what the promotion view model receives: a preselected code, companies whose first entry
 * picks the lookup's company, and the callback that reports each result.
 */
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using System;
using System.Collections.Generic;

namespace Shared.Business.Components.Home.Confirm
{
    public class PromotionPageParam
    {
        public string CurrentCode { get; set; }

        public List<Company> Companies { get; set; }
        
        public Action<PromotionActionType, string, string> CallbackAction { get; set; }

    }
    
}
