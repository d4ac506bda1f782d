using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    public sealed partial class Colors : Shared.Core.Resources.Colors
    {
        /// <summary>
        /// Runs once, before any static member of Colors is first read. The properties below are
        /// expression-bodied, so every read goes back to ResValue with its key, and the second
        /// argument is passed as the fallback. A partner value added for a key, such as
        /// BookingButton or FlagBorder, is therefore picked up without changing this class. Entries
        /// that fall back to Primary follow the partner brand colour. TextColorDarkLight, TextHint,
        /// TextColorGray, MenuIconActive and the GalteTix and JalbeTor entries skip ResValue, so no
        /// partner key changes them.
        /// </summary>
        static Colors()
        {
            // A fixed colour, not read from ResValue, so partners cannot override it through a
            // key. Its setter is private to Colors.
            OrderSelectAll = Color.Firebrick;
        }

        #region Color UI

        /// <summary> #444444 </summary>
        public static new Color ColorDarkLight => ResValue.Get<Color>("ColorDarkLight", Color.FromHex("#444444"));

        /// <summary> #898989 </summary>
        public static Color ColorGray => ResValue.Get<Color>("ColorGray", Color.FromHex("#898989"));

        /// <summary> #CCCCCC </summary>
        public static Color ColorGrayLight => ResValue.Get<Color>("ColorGrayLight", Color.FromHex("#CCCCCC"));

        /// <summary> #F2F2F2 Trắng nhạt </summary>
        public static Color ColorWhiteMedium => ResValue.Get<Color>("ColorWhiteMedium", Color.FromHex("#F2F2F2"));

        /// <summary> #000000 Màu đen </summary>
        public static Color ColorBlackFull => ResValue.Get<Color>("ColorBlackFull", Color.FromHex("#000000"));

        /// <summary> #ff0000 Màu đỏ </summary>
        public static Color ColorRed => ResValue.Get<Color>("ColorRed", Color.FromHex("#ff0000"));

        /// <summary> #DA1621 Màu chủ đạo </summary>
        public static Color RedMain => ResValue.Get<Color>("RedMain", Color.FromHex("#DA1621"));

        /// <summary> #0066ff Màu xanh nhạt </summary>
        public static Color ColorBlueMedium => ResValue.Get<Color>("ColorBlueMedium", Color.FromHex("#0066ff"));

        /// <summary> #ffffff Màu trắng </summary>
        public static Color White => ResValue.Get<Color>("White", Color.FromHex("#ffffff"));

        /// <summary> #FFCF0D Màu vàng </summary>
        public static Color ColorYellowMain => ResValue.Get<Color>("ColorYellowMain", Color.FromHex("#FFCF0D"));

        #endregion

        #region Color UIKit

        /// <summary> Màu item trên drawer </summary>
        public static Color MenuInactive => ResValue.Get<Color>("MenuInactive", Color.FromHex("#000000"));

        /// <summary> Màu khung viền bên trái khi selected drawer </summary>
        public static Color ColorDrawerActive => ResValue.Get<Color>("ColorDrawerActive", Color.FromHex("#F2F2F2"));

        /// <summary> Màu hủy chương trình khuyến mãi </summary>
        public static Color ConfirmPromotionCancel =>
            ResValue.Get<Color>("ConfirmPromotionCancel", Color.Red);

        /// <summary> Màu xác nhận chương trình khuyến mãi </summary>
        public static Color ConfirmPromotionAccept =>
            ResValue.Get<Color>("ConfirmPromotionAccept", Primary);

        /// <summary> #34302D Màu tiêu đề chính </summary>
        public static Color TextColorDark => ResValue.Get<Color>("TextColorDark", Color.FromHex("#34302D"));

        /// <summary> #343434 Màu tiêu đề chính </summary>
        public static Color TextColorDarkLight => Color.FromHex("#343434");

        /// <summary> #6E6E6E Màu tiêu đề phụ </summary>
        public static Color GrayDark => ResValue.Get<Color>("GrayDark", Color.FromHex("#6E6E6E"));

        /// <summary> #F1F1F1 Màu nền chung cho trang </summary>
        public static Color BgLight => ResValue.Get<Color>("BgLight", Color.FromHex("#F1F1F1"));

        /// <summary> Màu chủ đạo </summary>
        public static Color LoadScreen => ResValue.Get<Color>("LoadScreen", Primary);

        /// <summary> #FFFFFF Nền logo Promotion detail </summary>
        public static Color BgLogoPromotionDetail =>
            ResValue.Get<Color>("BgLogoPromotionDetail", Color.White);

        /// <summary> Đặt lại commentry trên boking </summary>
        public static Color TextHint => Color.FromHex("#808080");

        /// <summary> #7A8793 Màu khi deactive của các nút bấm cho quantity, date, driver </summary>
        public static Color MenuIconInactive => ResValue.Get<Color>("MenuIconInactive", Color.FromHex("#7A8793"));

        /// <summary> Màu khi active của các nút bấm cho quantity, date, driver </summary>
        public static Color MenuIconActive => Primary;

        /// <summary> #7A8793 Màu Trọng lượng hàng hóa cho delivery </summary>
        public static Color TextColorGray => Color.FromHex("#7A8793");

        /// <summary> Màu nút booking </summary>
        public static Color BookingButton => ResValue.Get<Color>("BookingButton", Primary);

        /// <summary> #3F3F3F Màu biểu ở thanh Address </summary>
        public static Color Address => ResValue.Get<Color>("Address", Color.FromHex("#3F3F3F"));

        /// <summary> Màu biểu ở phần số điện thoại trên thanh Adress</summary>
        public static Color FlagBorder => ResValue.Get<Color>("FlagBorder", Color.Transparent);

        /// <summary> #F0F2F6 Màu biểu ở phần số điện thoại trên thanh Adress</summary>
        public static Color BgLightBlue => ResValue.Get<Color>("BgLightBlue", Color.FromHex("#F0F2F6"));

        /// <summary> Mau text chu cai nho gon</summary>
        public static Color GalteTixColorGray => Color.FromHex("#aaacaf");
        
        /// <summary> Mau cam nho gon</summary>
        public static Color GalteTixOrange => Color.FromHex("#fbb03b");

        /// <summary> Mau tab </summary>
        public static Color JalbeTorMenuInActive => Color.FromHex("#9B9B9B");

        /// <summary> Mau text chu cai nho gon</summary>
        public static Color JalbeTorColorGray => Color.FromHex("#9B9B9B");

        /// <summary> Mau bg khi active cua phan Fav</summary>
        public static Color JalbeTorActiveFavBg => Color.FromHex("#8EE4F3");

        /// <summary> Mau background cua shoppingCart button </summary>
        public static Color ShoppingCardButtonBg => ResValue.Get<Color>("ShoppingCardButtonBg",Primary);
        
        /// <summary> Mau background cua badge tong so shopping cart </summary>
        public static Color ShoppingCardBadgeBg => ResValue.Get<Color>("ShoppingCardBadgeBg",Color.Red);

        /// <summary> Mau ket qua dat xe thanh cong </summary>
        public static Color TripOrderSuccess => ResValue.Get<Color>("TripOrderSuccess", Primary);
        
        /// <summary> ket qua dat xe khong thanh cong </summary>
        public static Color TripOrderFail => ResValue.Get<Color>("TripOrderFail", Color.Red);

        /// <summary> màu nền header các trang thanh toán </summary>
        public static Color PaymentHeaderTopBkg =>
            ResValue.Get<Color>("PaymentHeaderTopBkg", Color.FromHex("#b1dff6"));

        /// <summary> màu chữ trong các ô text input trang thanh toán</summary>
        public static Color PaymentTextInputText =>
            ResValue.Get<Color>("PaymentTextInputText", Color.FromHex("#3F3F3F"));

        /// <summary> màu chữ tiêu đề trong trang thanh toán</summary>
        public static Color PaymentTextHeaderLabel =>
            ResValue.Get<Color>("PaymentTextHeaderLabel", Color.FromHex("#0c4ca3"));
        
        #endregion
    }
}
