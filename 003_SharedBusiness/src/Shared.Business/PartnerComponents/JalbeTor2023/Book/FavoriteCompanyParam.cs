using System;
using System.Collections.Generic;
using Shared.Business.Storage.Bo;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    /// <summary>
    /// The companies offered by FavoriteCompanyPopup, and what to do with the one picked.
    /// </summary>
    public class FavoriteCompanyParam
    {
        public List<Company> Companies { get; set; }

        public Action<Company> CallBack { get; set; }
    }
}
