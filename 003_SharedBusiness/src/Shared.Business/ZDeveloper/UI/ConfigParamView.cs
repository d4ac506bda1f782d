using System.Linq;
using Shared.Business.Config;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page: every configuration setting the app loaded (ConfigParam), by key.
    /// </summary>
    public class ConfigParamView : ZRealDataDetail
    {
        public ConfigParamView() : base("Kiểm tra thông số cấu hình",
            ConfigParam.GetMaps().ToDictionary(pair => pair.Key, pair => (object)pair.Value))
        {
        }
    }
}
