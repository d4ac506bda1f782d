/*
 * Keeps the shared session store's page height in step with this loading page, logging width and
 * height on each size change.
 */
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.LoadApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadScreenPage : LfContentPage
    {
        public LoadScreenPage()
        {
            // Builds the page from its compiled XAML layout.
            InitializeComponent();
        }

        private void LoadScreenPage_OnSizeChanged(object sender, EventArgs e)
        {
            var page = sender.CastObject<Page>();
            // When the sender can't be used as a Page, nothing is stored or logged.
            if (page == null)
            {
                return;
            }

            // Overwrites the earlier value, so the store holds the height from the latest size
            // change.
            SessionStore.Current.HeightPage = page.Height;
            Logger.Debug("LfContentPage =>>", $"Width = {page.Width} ; Height = {page.Height};");
        }
    }
}
