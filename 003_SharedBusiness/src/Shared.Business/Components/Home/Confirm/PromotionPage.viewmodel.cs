/*
 * Drives the promotion picker: it loads the promotion codes available for the active booking's
 * route and company, shows them as items, and reports each choice through the callback from
 * PromotionPageParam. Every path that picks or clears a code sets PromotionCode and invokes the
 * callback with an action type, a status message and the code. UpdateParams must run before any
 * command or item callback fires, because CallbackAction reads _params without a null check. The
 * list request itself tolerates missing params.
 */
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Components.Promotion;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Business.Components.Home.Confirm
{
    public class PromotionPageViewModel : WaitListViewViewModel<PromotionItemViewModel>
    {
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand ConfirmCommand { get; set; }

        string _promotionCode;
        public string PromotionCode
        {
            get => _promotionCode;
            set => SetProperty(ref _promotionCode, value);
        }
        string _promotionMessage;
        public string PromotionMessage
        {
            get => _promotionMessage;
            set => SetProperty(ref _promotionMessage, value);
        }
        bool _showMessage;
        public bool ShowMessage
        {
            get => _showMessage;
            set => SetProperty(ref _showMessage, value);
        }

        PromotionPageParam _params;

        Action<PromotionActionType, string, string> CallbackAction => _params.CallbackAction;

        public PromotionPageViewModel()
        {
            CancelCommand = new DelegateCommand(Cancel, 500);
            ConfirmCommand = new DelegateCommand(Confirm, 500);
        }

        public void UpdateParams(PromotionPageParam param)
        {
            _params = param;
            // A null, empty or whitespace CurrentCode leaves the current PromotionCode as it is.
            if (!string.IsNullOrWhiteSpace(_params.CurrentCode))
            {
                PromotionCode = _params.CurrentCode;
            }
        }
        
        public override async void OnCreateView()
        {
            base.OnCreateView();
            // This is async void, so the caller does not wait; the outcome reaches the list only
            // through the success, empty or error state that GetListPromotionCodes sets.
            await GetListPromotionCodes();
        }


        protected override async Task RefreshRequest()
        {
	        await GetListPromotionCodes();
        }

        void Cancel()
        {
            PromotionCode = "";
            CallbackAction?.Invoke(PromotionActionType.Cancel, Strings.RemovePromotion, string.Empty);
        }

        async void Confirm()
        {
            // Only null or empty is rejected here, so a whitespace-only code still reaches the
            // callback.
            if (string.IsNullOrEmpty(PromotionCode))
            {
                Toast.Show(Strings.DiscountRequireCode);
                return;
            }
            CallbackAction?.Invoke(PromotionActionType.Confirm, Strings.CheckingPromotion, PromotionCode);

            await GetListPromotionCodes();
        }

        public override void ItemTappedExecute(PromotionItemViewModel t)
        {
            PageMap.Next(new Promotion.PromotionDetail(new PromotionDetailParam(t)
            {
                Cancel = () =>
                {
                    // Cancelling from the detail page still stores the tapped code locally, but it
                    // reports Cancel with an empty code before returning from the detail page.
                    PromotionCode = t.Code;
                    CallbackAction?.Invoke(PromotionActionType.Cancel, Strings.CheckingPromotion, string.Empty);
                    PageMap.Back();
                },
                Confirm = () =>
                {
                    PromotionCode = t.Code;
                    CallbackAction?.Invoke(PromotionActionType.Confirm, Strings.CheckingPromotion, t.Code);
                    PageMap.Back();
                }
            }));
        }

        async Task GetListPromotionCodes()
        {
            // Without a connection only the not-network state is set, and no request is sent.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            var client = new GetSaleOffCodeV5Controller()
                .OnSubscribe(new GetSaleOffCodeV5Request
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    CoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
                    CoordinateLong = SessionStore.ActiveBooked.SrcAddress.Lng,
	                ToCoordinateLat = SessionStore.ActiveBooked.DstAddress.Lat,
	                ToCoordinateLong = SessionStore.ActiveBooked.DstAddress.Lng,
                    CompanyId = _params?.Companies?.FirstOrDefault()?.CompanyKey ?? SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
	                Distance = SessionStore.ActiveBooked.DistanceAb
                })
                .OnError((i, response) => { SetError(Strings.SalesPromotionEmpty); })
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    if (response.PromotionList.Empty())
                    {
                        SetNoResult(Strings.SalesPromotionEmpty);
                        return;
	                }

	                // Each returned code becomes a list item through ConvertToVm.
	                SetDataSuccess(response.PromotionList.Select(ConvertToVm) );
                });
            await client.RequestAction();
        }
        
        PromotionItemViewModel ConvertToVm(PromotionCodeV5 model)
        {
            var vm = new PromotionItemViewModel(model, value =>
            {
                PromotionCode = value;
                // An empty value from the item reports Cancel and any other value reports Confirm;
                // both use the checking message and pass the value on.
                CallbackAction?.Invoke(string.IsNullOrEmpty(value) ? PromotionActionType.Cancel : PromotionActionType.Confirm, Strings.CheckingPromotion, value);
            });
	        // Brand label rules: no brands shows AllBrand. Exactly one brand, say ["X"], becomes
	        // BrandName "X" with BrandList set to null. Several brands leave BrandName empty and
	        // keep the list.
	        if (vm.BrandList.Empty())
	        {
		        vm.BrandName = Strings.AllBrand;
	        }
	        else if (vm.BrandList.Count == 1)
	        {
		        vm.BrandName = vm.BrandList[0];
		        vm.BrandList = null;
	        }
	        else if(vm.BrandList.Count > 1)
	        {
		        vm.BrandName = string.Empty;
	        }
	        return vm;
        }
	}
}
