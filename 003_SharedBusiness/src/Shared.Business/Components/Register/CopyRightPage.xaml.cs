using Shared.Business.Base;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Essentials;

namespace Shared.Business.Components.Register
{
    public class CopyRightViewModel : BaseViewModel
    {
        /// <summary>
        /// Built once per instance from the installed app version.
        /// </summary>
        public string TextVersion { get; set; } =
            Strings.VersionName.Formats(VersionTracking.CurrentVersion);
        public DelegateCommand DeveloperCommand { get; set; } = new DelegateCommand(PageMap.ToDeveloper, 500);

        public bool IsVisibleVersion
        {
            get => _isVisibleVersion;
            set => SetProperty(ref _isVisibleVersion, value);
        }

        private bool _isVisibleVersion = true;
    }
}
