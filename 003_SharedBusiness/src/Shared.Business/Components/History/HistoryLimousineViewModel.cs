using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;

namespace Shared.Business.Components.History
{
    /// <summary>
    /// View model of the limousine history tab: the limousine site's customer page of the signed-in user.
    /// </summary>
    public class HistoryLimousineViewModel : ViewModel
    {
        private string _url;

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public void Update()
        {
            Url = "http://" + ConfigParam.GetString(ConfigParam.DomainLimousine) + "/customer/search?userName=" +
                  SessionStore.User?.Phone;
        }
    }
}
