using Android.App;
using Android.OS;
using Shared.Business.Storage;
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

            var server = AppSettings.Server;
            SessionStore.RegistryDomain(server.IpAddress, server.Port, server.Http, server.Admin);

            LoadApplication(new App());
        }
    }
}
