using System;
using System.Collections.ObjectModel;

namespace Shared.Business.Popups
{
    /// <summary>
    /// What the number entry popup asks for: a value between MinValue and MaxValue, in Unit.
    /// </summary>
    public class EntryNumberParam
    {
        public string Title { get; set; }
        public string PlaceHolder { get; set; }
        public string Icon { get; set; }
        public string Unit { get; set; }
        public double Value { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public ObservableCollection<EntryNumberItem> DataSource { get; set; }
        public Action<double> Accept { get; set; }
    }
}
