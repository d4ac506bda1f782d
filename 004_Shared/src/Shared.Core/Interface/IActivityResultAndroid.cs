using System.Collections.Generic;

namespace Shared.Core.Interface
{
    /// <summary>
    /// Receives the result of an activity started for a result (Android).
    /// </summary>
    public interface IActivityResultAndroid
    {
        void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null);
    }
}
