using System;
using System.CodeDom.Compiler;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("PartnerComponents/GalteTix/Book/ViewCar/DriverInfoFragmentGalteTix.xaml")]
    public partial class DriverInfoFragmentGalteTix : MainGrid
    {
        #region Fields

        private readonly double _heightPage;

        #endregion Fields

        #region Constructors

        public DriverInfoFragmentGalteTix()
        {
            InitializeComponent();

            _heightPage = SessionStore.Current.HeightPage;
        }

        #endregion Constructors

        #region Layout

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private JFrame ContainerLocation;

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Grid Container;

        #endregion Layout

        private void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            var frame = sender.CastObject<global::Xamarin.Forms.View>();

            if (frame == null) return;

            ViewModel.OnSizeChanged(frame.Width, frame.Height);

            ContainerLocation.Margin = new global::Xamarin.Forms.Thickness(0, _heightPage - frame.Height - 70, 0, 0);
        }
    }
}
