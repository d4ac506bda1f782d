using System.IO;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// Shows the picked image; confirming hands its path and bytes to the opener (EditImageParam.Callback).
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

        private void Confirm()
        {
            var bytes = File.Exists(_param.ImagePath) ? File.ReadAllBytes(_param.ImagePath) : null;
            _param.Callback?.Invoke(_param.ImagePath, bytes);
        }
    }
}
