using System;

namespace Shared.Business.Popups
{
    /// <summary>
    /// What the money entry popup asks for: BeforeDismiss then Accept get the amount confirmed.
    /// </summary>
    public class EntryMoneyParam
    {
        public string Title { get; set; }
        public string PlaceHolder { get; set; }
        public double Value { get; set; }
        public Action<double> Accept { get; set; }
        public Action<double> BeforeDismiss { get; set; }
    }
}
