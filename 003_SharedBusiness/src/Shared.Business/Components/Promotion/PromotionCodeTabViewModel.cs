/*
 * Loads the promotion codes available to the current user and active booking, and shows them as a
 * list with empty, error and offline states. One request object is built in the constructor from
 * SessionStore. View creation, refresh, Reload and Update all send that same request through
 * GetListPromotionCodes. Each returned code becomes a PromotionItemViewModel whose brand label
 * depends on how many brands it has. Tapping an item opens a detail page, and confirming there
 * writes the chosen code into the active booking's PromotionStore before moving to the home
 * booking page.
 */
using System;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using System.Linq;
using Shared.Business.Storage;
using System.Threading.Tasks;

namespace Shared.Business.Components.Promotion
{
    public class PromotionCodeTabViewModel : WaitListViewViewModel<PromotionItemViewModel>, IPromotionTab
    {
        /// <summary>
        /// Built once at construction, so every later load reuses the user and addresses read at
        /// that moment. A missing booking or address sends 0 for that coordinate.
        /// </summary>
        private readonly GetSaleOffCodeV5Request _request;

        public PromotionCodeTabViewModel()
        {
            var user = SessionStore.User;

            _request = new GetSaleOffCodeV5Request
            {
                PhoneNumber = user?.Phone,
                Password = user?.Password,
                CoordinateLat = SessionStore.ActiveBooked?.SrcAddress?.Lat ?? 0,
                CoordinateLong = SessionStore.ActiveBooked?.SrcAddress?.Lng ?? 0,
                ToCoordinateLat = SessionStore.ActiveBooked?.DstAddress?.Lat ?? 0,
                ToCoordinateLong = SessionStore.ActiveBooked?.DstAddress?.Lng ?? 0,
                SaleOffCodeRequest = SaleOffCodeRequestEnum.LIST,
                SortType = 1
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();

            await GetListPromotionCodes();
        }

        protected override async Task RefreshRequest()
        {
            await GetListPromotionCodes();
        }

        public async void Reload()
        {
            await GetListPromotionCodes();
        }

        public async void Update()
        {
            await GetListPromotionCodes();
        }

        private async Task GetListPromotionCodes()
        {
            // Without a connection no request is sent, and the list switches to its offline state.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await new GetSaleOffCodeV5Controller()
                .OnSubscribe(_request)
                .OnError((i, response) =>
                {
                    // A failed request shows the same empty-promotion text as a response that has
                    // no codes.
                    SetError(Strings.SalesPromotionEmpty);
                })
                .IsNoResult(response => response.Data.PromotionList.Empty())
                .OnNoResult(response =>
                {
                    SetNoResult(Strings.SalesPromotionEmpty);
                })
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    SetDataSuccess(response.PromotionList.Select(ConvertToVm));
                });
        }

        private PromotionItemViewModel ConvertToVm(PromotionCodeV5 model)
        {
            var output = new PromotionItemViewModel(model, null);

            // BrandName is set by brand count. No brands gives the all-brands text. Exactly one
            // brand moves that brand into BrandName and sets BrandList to null. More than one
            // brand leaves BrandName empty and keeps BrandList.
            if (output.BrandList.Empty())
            {
                output.BrandName = Strings.AllBrand;
            }
            else if (output.BrandList.Count == 1)
            {
                output.BrandName = output.BrandList[0];
                output.BrandList = null;
            }
            else if (output.BrandList.Count > 1)
            {
                output.BrandName = string.Empty;
            }

            return output;
        }

        public override void ItemTappedExecute(PromotionItemViewModel promotionItemViewModel)
        {
            base.ItemTappedExecute(promotionItemViewModel);

            PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionItemViewModel)
            {
                Cancel = () =>
                {
                    PageMap.Back();
                },
                Confirm = () =>
                {
                    PageMap.Back();

                    // Confirm goes back first, then replaces the active booking's promotion with
                    // the tapped item's code, format and amount.
                    var activeBooked = SessionStore.ActiveBooked;

                    activeBooked.PromotionStore = new PromotionStore
                    {
                        Code = promotionItemViewModel.Code,
                        PromoteFormat = promotionItemViewModel.PromoteType,
                        MoneySale = promotionItemViewModel.Money,
                        CompanyIds = promotionItemViewModel.PromoteForCompanyIds?.Split(',').Select(s =>
                        {
                            // Each comma-separated id is trimmed. Blanks and non-integers map to
                            // -1 and are filtered out, so "3, x,,5" yields [3, 5]. A null id
                            // string leaves CompanyIds null.
                            var input = s.Trim();

                            if (string.IsNullOrWhiteSpace(input))
                            {
                                return -1;
                            }

                            try
                            {
                                return int.Parse(input);
                            }
                            catch (Exception)
                            {
                                return -1;
                            }
                        }).Where(s => s != -1).ToList()
                    };

                    PageMap.NextHomeBookingPage();
                }
            }));
        }
    }
}
