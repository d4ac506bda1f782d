/*
 * Starts the Android app. It initializes Xamarin.Forms and registers the device services, then
 * stores the package id and the push token. Next it points the session and both gateways at the
 * server addresses, and last it loads the shared App.
 */
using Android.App;
using Android.OS;
using Shared.Business.GetWay;
using Shared.Business.Storage;
using Shared.Core;
using Shared.Core.Interface;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelroZo.Droid
{
    [Activity(Label = "BelroZo", Theme = "@style/MainTheme")]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            DeviceServices.Register();
            CoreStore.Current.ApplicationId = AppInfo.PackageName;
            PushService.Start();

            // The first read parses Assets/appsettings.json. An empty Gateway1 falls back to Http,
            // and an empty Gateway2 falls back to Gateway1.
            var server = AppSettings.Server;
            SessionStore.RegistryDomain(server.IpAddress, server.Port, server.Http, server.Admin);
            GateWayProcess.HttpGw1 = server.Gateway1;
            GateWayProcess.HttpGw2 = server.Gateway2;

            LoadApplication(new App());
        }

        /// <summary>
        /// Settings pages opened with a request code report back here, and the result is passed on
        /// to the Forms application as an int.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ((IActivityResultAndroid)Xamarin.Forms.Application.Current).OnActivityResult(requestCode, (int)resultCode);
        }
    }
}
