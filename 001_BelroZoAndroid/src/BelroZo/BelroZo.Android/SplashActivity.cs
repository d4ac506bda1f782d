/*
 * Launcher activity that, once resumed, waits briefly, then starts MainActivity with any incoming
 * extras copied over and closes itself.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using System.Threading.Tasks;

namespace BelroZo.Droid
{

	[Activity(Theme = "@style/SplashTheme", MainLauncher = true, NoHistory = true)]
	public class SplashActivity : AppCompatActivity
    {
		protected override async void OnResume()
		{
			base.OnResume();

			var intent = new Intent(this, typeof(MainActivity));
			if (Intent.Extras != null)
			{
				intent.PutExtras(Intent.Extras);
			}
			intent.AddFlags(ActivityFlags.BroughtToFront |
							ActivityFlags.NoAnimation);

			await Task.Delay(100);
			StartActivity(intent);
			// Finishing, together with NoHistory, keeps the splash screen off the back stack.
			Finish();
		}
	}
}
