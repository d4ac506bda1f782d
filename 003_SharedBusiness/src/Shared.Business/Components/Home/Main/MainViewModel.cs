using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Storage;
using Shared.Core;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Network;

namespace Shared.Business.Components.Home.Main
{
    public class MainViewModel : Base.BaseViewModel, Base.Gps.IGpsConnectionState
    {
        #region Property

        /// <summary>
        /// Thay thế luồng booking
        /// </summary>
        public bool IsReplaced { get; private set; }
        
        /// <summary>
        /// Đang load màn view
        /// </summary>
        public bool IsLoadingView { get; private set; }
        
        public BookingPageViewModel BookingPageViewModel { get; set; }

        /// <summary>
        /// 2 line trên cùng của màn booking
        /// </summary>
        public HeaderHomeViewModel Header => BookingPageViewModel.Header;

        public NextFragment NextFragment => BookingPageViewModel.NextFragment;

        /// <summary>
        /// Quản lý map
        /// </summary>
        public MapManager MapManager => BookingPageViewModel.MapManager;

        /// <summary>
        /// Chuyến đi đang book
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public System.Action<MainViewModel> OnLoadedView { get; set; }

        /// <summary>
        /// Id của listview trong FragmentMap, dùng để phân biệt giữa các FragmentMap dùng chung
        /// </summary>
        public FragmentMap ControllerId { get; set; }

        /// <summary>
        /// Chiều cao của view (cập nhật khi view đổi kích thước)
        /// </summary>
        public double HeightView { get; private set; }

        #endregion
        #region Methods

        protected MainViewModel()
        {
            IsLoadingView = true;
            OnInit();
        }

        private void OnInit()
        {

        }

        /// <summary>
        /// Sau khi view được inflate
        /// </summary>
        public void OnAttachView()
        {
            // The hooks run before OnLoadedView, so the callback sees finished content.
            // IsLoadingView is still true inside the callback. If a hook throws, the flag stays
            // true and the callback is skipped.
            Logger.Debug("MainViewModel OnAttachView = " + GetType().Name);
            SetContent();
            SetContentSuccess();
            OnLoadedView?.Invoke(this);
            IsLoadingView = false;
        }
 
        /// <summary>
        /// Thiết lập content và các state
        /// </summary>
        protected virtual void SetContent()
        {
        }

        /// <summary>
        /// Thiết lập nội dung sau khi có kết quả trả về
        /// </summary>
        protected virtual void SetContentSuccess()
        {
        }

        /// <summary>
        /// Khi connect GPS thay đổi
        /// </summary>
        /// <param name="what"></param>
        /// <param name="state"></param>
        public virtual void OnGpsConnectionState(int what, FuseLocationStatus state)
        {
        }

        protected virtual void OnReplace(MainViewModel mainViewModel)
        {
        }

        /// <summary>
        /// Thay thế màn hình hiện tại, replace home map, ... phải gọi hàm này
        /// </summary>
        public void OnReplace()
        {
            // The flag is set before the hook, so overrides already see IsReplaced as true.
            // Nothing shown resets it.
            IsReplaced = true;
            OnReplace(this);
        }
        
        protected override void SizeChanged(double width, double height)
        {
            // Only the height is kept; width changes are ignored.
            HeightView = height;
        }

        /// <summary>
        /// Sealed so subclasses put setup in SetContent and SetContentSuccess instead.
        /// </summary>
        public sealed override void OnCreateView()
        {
            Logger.Debug("OnCreateView =>>>>>>>>>>>");
        }

        /// <summary>
        /// Event map camera idle
        /// </summary>
        /// <returns></returns>
        public virtual ICameraIdledEvent GetCameraIdledEvent()
        {
            // Null means this screen has no camera idle handler, so callers must check for it. The
            // same applies to the two getters below.
            return null;
        }

        /// <summary>
        /// Khi có event network truyền từ màn main booking, ví dụ map cần state này để biết làm mới lại map hay không
        /// </summary>
        /// <returns></returns>
        public virtual INetworkConnectionState GetNetworkConnectionState()
        {
            return null;
        }

        /// <summary>
        /// Action cho LocationUpdateChanged
        /// </summary>
        /// <returns></returns>
        public virtual System.Action<Xamarin.Forms.GoogleMaps.Position> GetActionLocationChanged()
        {
            return null;
        }

        /// <summary>
        /// Thay đổi trạng thái của một fragment khi jump to, hoặc thay đổi trạng thái giá trị
        /// index, data
        /// Thanh toán, lịch sử, chuyến đi
        /// </summary>
        /// <param name="index"></param>
        /// <param name="o"></param>
        public virtual void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {

        }

        #endregion
    }
}
