/*
 * Plain data holder for list sizing numbers: item count, item size, padding and span count.
 */
using System;

namespace Shared.Core.Converter
{
    public class SfListViewModel
    {
        public int CountList { get; set; }
        public int SizeItem { get; set; }
        public int Padding { get; set; }
        public int SpanCount { get; set; }
    }
}
