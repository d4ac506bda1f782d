namespace Shared.Core.Interface
{
    /// <summary>
    /// Receives the answer to a permission request (Android).
    /// </summary>
    public interface IPermissionsResultAndroid
    {
        void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults);
    }
}
