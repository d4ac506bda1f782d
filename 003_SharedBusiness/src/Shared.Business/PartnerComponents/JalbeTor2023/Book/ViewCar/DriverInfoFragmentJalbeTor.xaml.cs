/*
 * Reacts to a child view's size changes by passing the new size to the view model and setting
 * ContainerLocation's top margin from the page height captured at construction.
 */
using System;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragmentJalbeTor : MainGrid
    {
        private readonly double _heightPage;

        public DriverInfoFragmentJalbeTor()
        {
            InitializeComponent();
            // Page height is read only once, so later changes in SessionStore are not picked up.
            _heightPage = SessionStore.Current.HeightPage;
        }

        private void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            var visualElement = sender.CastObject<View>();

            if (visualElement != null)
            {
                ViewModel.OnSizeChanged(visualElement.Width, visualElement.Height);
                // Top margin is page height minus view height minus 70. For example, an 800-high
                // page and a 200-high view give 530.
                ContainerLocation.Margin = new Thickness(0, _heightPage - visualElement.Height - 70, 0, 0);
            }
        }
    }
}
