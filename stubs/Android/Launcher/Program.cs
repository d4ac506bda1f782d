// Stand-in for the phone (Android is not here): starts the app's MainLauncher activity, as a tap on the app's icon
// does, then shows the app on the text screen and takes touches from standard input, one command a line.
using System;
using System.Reflection;
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace Android.Launcher
{
    public static class Program
    {
        const string App = "BelroZo.Android";

        public static void Main()
        {
            try
            {
                ActivityThread.Launch(Assembly.Load(App));
            }
            catch (AggregateException e)
            {
                Console.WriteLine("error: " + e.InnerException);
            }
            Screen.Current.Run(Console.In, Console.Out);
        }
    }
}
