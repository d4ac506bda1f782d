/*
 * Wraps a highlighted address as a list item; its search text is the lowercased name and address
 * joined by a space.
 */
using System;
using Shared.Connect.Controller;
using Shared.Core.Interface;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Search
{
    public class HighLightAddressItemModel : ViewViewModel<HighLightAddressItem>, ITextSearched
    {
        public string TextSearched => $"{Model.Name.ToLower()} {Model.Address.ToLower()}";

        public HighLightAddressItemModel() : base(null, 500)
        {
        }
    }
}
