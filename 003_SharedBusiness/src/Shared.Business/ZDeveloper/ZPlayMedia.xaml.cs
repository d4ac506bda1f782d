/*
 * Developer page that calls each parameterless static method on Raws, getters included, shows each
 * result as text in a list, and plays the tapped entry on a loop. Playback stops when the back
 * button is pressed.
 */
using System;
using System.Linq;
using System.Reflection;
using Shared.Business.Components.General;
using Shared.Core.Resources;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZPlayMedia {
        public ZPlayMedia() {
            InitializeComponent();

            var methods = typeof(Raws).GetMethods(BindingFlags.Static
                                                 | BindingFlags.Public
                                                 | BindingFlags.NonPublic
                                                 | BindingFlags.FlattenHierarchy);
            // Each method is invoked with no instance. A void or null result becomes a Tuple
            // holding null, and the list shows its string through Item1.
            var list = methods.Where(info => info.GetParameters().Length == 0)
                              .Select(info => info.Invoke(null, null))
                              .Select(o => new Tuple<string>(o?.ToString())).ToList();
            SfListViewName.ItemsSource      = list;
            SfListViewName.ItemTapped += (sender, args) => {
                if (!(args.ItemData is Tuple<string> item)) return;
                // Stopping first keeps a single looped track playing at a time.
                MediaManager.Current.Stop();
                MediaManager.Current.Play(data: item.Item1, volume: 10, radio: 10, isLoop: true);
            };
        }
        
        protected override bool OnBackButtonPressed() {
            Core.Log.Logger.Debug("OnBackButtonPressed =======");
            // The looped playback would otherwise keep going after the page is left.
            MediaManager.Current.Stop();
            return base.OnBackButtonPressed();
        }
    }
}
