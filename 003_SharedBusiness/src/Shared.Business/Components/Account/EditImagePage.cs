using System.IO;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// Shows the picked image; confirming hands its path and bytes to the opener (EditImageParam.Callback).
    /// PageMap.ShowEditImagePage shows the busy popup before opening it: it goes once the page is shown.
    /// </summary>
    public class EditImagePage : LfContentPage
    {
        private readonly EditImageParam _param;

        public EditImagePage(EditImageParam param)
        {
            _param = param;

            var confirm = new Button { Text = Strings.BtnConfirm };
            confirm.Clicked += (sender, args) => Confirm();

            Content = new StackLayout
            {
                Children =
                {
                    new Image { Source = param.ImagePath, Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand },
                    confirm
                }
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await WaitCircle.Dismiss();
        }

        private void Confirm()
        {
            var bytes = File.Exists(_param.ImagePath) ? File.ReadAllBytes(_param.ImagePath) : null;
            _param.Callback?.Invoke(_param.ImagePath, bytes);
        }
    }
}
