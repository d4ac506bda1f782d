/*
 * Drives the delivery-order confirmation screen. It fills receiver, goods, weight,
 * collection-money, payment and service fields from an order being edited or from the shared
 * booking state. It then loads goods and payment types from the order sync service and asks the
 * price service for prices, which fill the service rows, the promotion and the total. Any later
 * change to an address, goods type, weight, service or collection money starts a new price check
 * through CheckPriceAndSaleOffCodeWaiting. Confirming validates the form and builds a
 * ScheduleOrder with its OrderTrip from the fields and the last price response. The order then
 * goes either to the detail page for booking now or into ScheduleOrderDao. UpdateParam must run
 * before OnCreateView, because OnCreateView reads Param, _scheduleOrder and _oldOrderTrip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Data.Constant;
using Shared.Business.Base;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Popups;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Syncfusion.DataSource.Extensions;
using Color = Xamarin.Forms.Color;
using Keyboard = Xamarin.Forms.Keyboard;

namespace Shared.Business.Components.Branch.Delivery;

public class OrderConfirmPageViewModel : BaseViewModel
{
    /// <summary>
    /// Set to false each time the page appears; while it is false, leaving the page calls
    /// ResetBookingTaxi on the shared booking state.
    /// </summary>
    private bool _isAccepted;
    /// <summary>
    /// Last price response that was applied. It supplies the distance sent back as DistanceBefore,
    /// the distance title of the total, and the price, polylines and child prices copied into the
    /// confirmed order. Picking a new address zeroes its Distance.
    /// </summary>
    private CheckPriceAndSaleOffCodeResponseV5 _responseV5;
    /// <summary>
    /// Order sync data, null until GetOrderDataSync completes; its WeightTypes give the bounds of
    /// the weight popup.
    /// </summary>
    private OrderDataSyncResponseV2 _orderDataSyncResponseV2;
    /// <summary>
    /// Order-trip config: flags that decide which receiver fields are required or shown, whether
    /// the sender may enter collection money, and the default weight.
    /// </summary>
    private readonly OrderConfig _orderConfig;
    /// <summary>
    /// Order being edited or reordered, taken from Param.OldScheduleOrder; when set, its addresses,
    /// company, route, ids and dates take precedence over the session booking state.
    /// </summary>
    private ScheduleOrder _scheduleOrder;
    /// <summary>
    /// Trip details of that order, used to prefill the form fields and to keep the trip's id and
    /// dates on save; null for a new order.
    /// </summary>
    private Business.Storage.Bo.OrderTrip _oldOrderTrip;

    public ConfirmFragmentParam Param { get; set; }

    /// <summary>
    /// Read from SessionStore on every access, so it always reflects the current session booking.
    /// </summary>
    private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

    public ConfirmOrderProperty Property { get; set; }

    public DelegateCommand AcceptCommand { get; set; }

    public DelegateCommand OpenContactCommand { get; set; }

    public IconTextViewModel AddCardButton { get; set; }

    public OrderConfirmPageViewModel()
    {
        Property = new ConfirmOrderProperty();
        
        // Both commands and the add-to-cart button route through ConfirmScheduleOrder or the
        // contacts flow; the form fields themselves are only built in OnCreateView.
        AcceptCommand = new DelegateCommand(AcceptBookNowExecute, 500);
        OpenContactCommand = new DelegateCommand(OpenContactExecute, 500);
        
        AddCardButton = new IconTextViewModel(AddToCardExecute)
        {
            Text = Strings.BtnAddCard,
            IconText = "\uF217"
        };
        
        // Loaded once per view model; every later check of IsName, IsPhone, IsBuild, IsGoodsPrice
        // and IsSenderInputCod reads this instance.
        _orderConfig = ConfigParam.GetOrderTripConfig();
    }

    public void UpdateParam(ConfirmFragmentParam param)
    {
        // A null param becomes an empty one, so later reads of Param, BookNow and AddToCard need
        // no null check on Param itself.
        Param = param ?? new ConfirmFragmentParam();
        
        ActiveBooked.ResetBookingTaxi();
        
        // Reading the old order here, before OnCreateView, lets every field builder prefill from
        // it.
        _scheduleOrder = Param.OldScheduleOrder;
        _oldOrderTrip = _scheduleOrder?.OrderTrip;

        // AddToCardExecute reports its result through Param.AddToCard, so the button is hidden
        // when no such callback was supplied.
        AddCardButton.IsVisible = Param.AddToCard != null;
    }

    public override void OnCreateView()
    {
        // Fields are built in order: addresses, receiver, goods, money, service, promotion,
        // payment, total; the price check is deferred until the sync data arrives because goods
        // and payment lists come from it.
        Property.SrcAddress = new OrderAddressViewModel(ShowViewSFromAddress)
        {
            PlaceHolder = Strings.DeliveryFromAddressHolder
        };

        Property.DstAddress = new OrderAddressViewModel(ShowViewSToAddress)
        {
            PlaceHolder = Strings.DeliveryToAddressHolder
        };

        // Edit mode needs both a saved BookId and an Update action; the button then turns into an
        // update button, and AddToCardExecute updates instead of inserting.
        if (IsEdit())
        {
            AddCardButton.Text = Strings.BtnUpdate;
            AddCardButton.IconText = "\uF07A";
        }
        
        // Addresses of the edited order win over the current session booking, so reopening a saved
        // order shows its own route.
        if (_scheduleOrder != null)
        {
            Property.SrcAddress.Update(_scheduleOrder.SrcAddress);
            Property.DstAddress.Update(_scheduleOrder.DstAddress);
        }
        else
        {
            Property.SrcAddress.Update(ActiveBooked.SrcAddress);
            Property.DstAddress.Update(ActiveBooked.DstAddress);
        }

        // Whether the receiver name is required comes from config; the text is prefilled from the
        // old trip, or stays null for a new order.
        Property.RecvFullName = new JEntryRequireViewModel(_orderConfig.IsName, null, 500)
        {
            Text = _oldOrderTrip?.RecvFullName
        }.SetTextChangeExecuteRequire();

        Property.RecvPhone = new JEntryRequireViewModel(_orderConfig.IsPhone, null, 500)
        {
            Text = _oldOrderTrip?.RecvPhone,
            Keyboard = Keyboard.Telephone,
            MaxLength = Utils.iOS ? 15 : 11
        }.SetTextChangeExecuteRequire();

        // Apartment number is shown only when config IsBuild is set.
        Property.ApartmentNumber = new LabelViewModel(null, 500) { IsVisible = _orderConfig.IsBuild, Text = _oldOrderTrip?.ApartmentNumber };
        
        Property.DriverNote = _oldOrderTrip?.DriverNote;
        Property.GoodsNote = _oldOrderTrip?.GoodsNote;
        
        // Picking a goods type re-prices, because GoodsId is part of the price request.
        Property.GoodsType = new SelectedViewModel<ShipGoodsTypeItemV2>
        {
            PopupTitle = Strings.ConfirmOrderRecvGoodsTypeHolder,
            AfterSelectedAction = item => CheckPriceAndSaleOffCodeWaiting()
        };
        // A single placeholder row stands in until the sync response replaces the list.
        Property.GoodsType.InitList(new ObservableCollection<RadioListItem<ShipGoodsTypeItemV2>>()
        {
            new RadioListItem<ShipGoodsTypeItemV2>
            {
                Name = Strings.ConfirmOrderRecvGoodsTypeHolder
            }
        });
        
        Property.GoodsWeight = new LabelViewModel<double>(() =>
        {
            // get weight
            var minWeight = _orderDataSyncResponseV2 == null ? 0f : _orderDataSyncResponseV2.WeightTypes.Min(v2 => v2.MinWeight);
            var maxWeight = _orderDataSyncResponseV2 == null ? 0f : _orderDataSyncResponseV2.WeightTypes.Max(v2 => v2.MaxWeight);
            
            var unit = Strings.Kg;
            Popups.EntryNumberPopup.Show(new EntryNumberParam
            {
                Title = Strings.ConfirmOrderRecvWeightHolder,
                PlaceHolder = Strings.ConfirmOrderRecvWeightHolder,
                Value = Property.GoodsWeight.Text,
                Unit = unit,
                Icon = "\uF5CD",
                MinValue = minWeight,
                MaxValue = maxWeight,
                Accept = s =>
                {
                    // Re-entering the same weight skips the price request.
                    if (s.Equals(Property.GoodsWeight.Text))
                        return;
                    Property.GoodsWeight.Text = s;
                    CheckPriceAndSaleOffCodeWaiting();
                },
                DataSource = new ObservableCollection<EntryNumberItem>
                {
                    new EntryNumberItem
                    {
                        Name = string.Format(Strings.NumberMinMaxAlert, minWeight, unit, maxWeight, unit)
                    }
                }
            });
        }, 500)
        {
            // Weight comes from the old trip, else the config default; IsValidate rejects a value
            // of zero or less.
            Text = _oldOrderTrip?.WeightValue ?? _orderConfig.Weight
        };

        Property.DebtMoney = new LabelViewModel<double>(() =>
        {
            // When the sender may not enter collection money and the current payment is in the Cod
            // group, the entry popup is refused with a toast.
            if (!_orderConfig.IsSenderInputCod)
            {
                var item = Property.PaymentMethod.GetOrSetActive();
                if (item is { Model: { GroupType: PaymentGroupTypeEnum.Cod } })
                {
                    Toast.Show(Strings.DeliveryPaymentMethodNotCod);
                    return;
                }
            }
            
            EntryMoneyPopup.Show(new EntryMoneyParam
            {
                Title = Strings.ConfirmOrderRecvTempMoneyFee,
                PlaceHolder = Strings.ConfirmOrderRecvTempMoneyFeeInput,
                Value = Property.DebtMoney.Text,
                Accept = s =>
                {
                    // An unchanged amount does nothing; otherwise UpdateDebtMoney refreshes the
                    // total and re-prices.
                    if (s.Equals(Property.DebtMoney.Text))
                        return;
                    UpdateDebtMoney(s);
                }
            });
        }, 500)
        {
            Text = _oldOrderTrip?.DebtMoney ?? 0
        };

        // Goods price is stored when the popup closes and triggers no price check; it is copied
        // only into the order trip.
        Property.GoodsPrice = new LabelViewModel<double>(() =>
        {
            EntryMoneyPopup.Show(new EntryMoneyParam
            {
                Title = Strings.ConfirmOrderRecvGoodsMoney,
                PlaceHolder = Strings.ConfirmOrderRecvGoodsMoneyInput,
                Value = Property.GoodsPrice.Text,
                BeforeDismiss = s => { Property.GoodsPrice.Text = s; }
            });
        }, 500)
        {
            // Goods price starts from the old trip or 0 and is shown only when config IsGoodsPrice
            // is set.
            Text = _oldOrderTrip?.GoodsPrice ?? 0,
            IsVisible = _orderConfig.IsGoodsPrice
        };

        Property.ServiceType = new SelectedViewModel<OrderVehicleType>
        {
            PopupTitle = Strings.ConfirmOrderRecvServiceType,
            AfterSelectedAction = item => CheckPriceAndSaleOffCodeWaiting()
        };
        // init list service
        var services = ActiveBooked.GetVehiclesInRoute().OrderByDescending(type => type.IsActive);
        // Rows come from the vehicles on the current route, active ones first. Each row's Key is
        // the VehicleId, which UpdateServiceType later matches against ChildPrices CarType. The
        // old ServiceId, or 0, picks the initial selection.
        Property.ServiceType.InitList(services
            .Select(type => new RadioListItem<OrderVehicleType>
            {
                Key = type.VehicleId,
                Name = BookingUtils.GetNameByDescription(type, SessionStore.Current.Language),
                Model = new OrderVehicleType().MappingByParent(type)
            }).ToObservableCollection(), _oldOrderTrip?.ServiceId ?? 0);

        // Tapping the promotion opens the promotion page through TappedPromotion.
        Property.OrderPromotionPrice = new OrderPromotionViewModel(TappedPromotion);

        Property.PaymentMethod =
            new SelectedViewModel<ShipPaymentTypeItemV2>(() =>
                {
                    // The selection before the popup opens is kept so that choosing the same row
                    // again is ignored.
                    var oldActive = Property.PaymentMethod.GetOrSetActive();
                    var popupParams = new RadioListParams<ShipPaymentTypeItemV2>
                    {
                        Title = Property.PaymentMethod.PopupTitle,
                        DataSource = Property.PaymentMethod.DataSource,
                        ItemClick = async item =>
                        {
                            // item is selected
                            if (item.Key == oldActive.Key)
                                return;

                            // When the sender may not enter collection money, a positive amount
                            // conflicts with a Cod payment. Accepting the dialog writes the new
                            // payment and calls UpdateDebtMoney with its default 0, which clears
                            // the amount, refreshes the total and re-prices. Declining leaves the
                            // old payment.
                            if (!_orderConfig.IsSenderInputCod && Property.DebtMoney.Text > 0 && item.Model.GroupType == PaymentGroupTypeEnum.Cod)
                            {
                                await PairDialog.Get()
                                    .SetMessage(Strings.DeliveryPaymentMethodClearCod)
                                    .SetAcceptAction(popup =>
                                    {
                                        Property.PaymentMethod.Text = item.Name;
                                        Property.PaymentMethod.SecondText = item.Value;
                                        UpdateDebtMoney();
                                    })
                                    .Show();
                                return;
                            }
                            
                            // Only the field's name and value texts are written here.
                            Property.PaymentMethod.Text = item.Name;
                            Property.PaymentMethod.SecondText = item.Value;
                        }
                    };
                    RadioListPopup.Show(popupParams);
                })
                { PopupTitle = Strings.ConfirmOrderRecvPaymentMethod, IsVisible = false };

        // Tapping the total opens the price breakdown; the title holds the route distance and
        // starts formatted with 0.
        Property.TotalAmount = new LabelLabelViewModel<string, double>(ShowPriceDetail)
        {
            Title = string.Format(Strings.DistanceAb, 0),
            Text = 0
        };
        
        // DEV ONLY
        if (Utils.IsDebug() && _scheduleOrder == null)
        {
            // Debug builds prefill sample receiver data, but only for a new order, so edited
            // orders keep their stored values.
            Property.RecvFullName.Text = "Test Receiver";
            Property.RecvPhone.Text = "0900000001";
            Property.ApartmentNumber = new LabelViewModel(null, 500) { Text = "12 - Sample Residence" };
            Property.GoodsWeight.Text = 3;
        }
        
        GetOrderDataSync(response =>
        {
            // The IsError check in GetOrderDataSync sends empty goods or weight types to the error
            // path, so this callback sees both lists filled.
            _orderDataSyncResponseV2 = response;
            // Goods and payment types are also cached on OrderStore.Current.
            OrderStore.Current.GoodsTypes = response.GoodsTypes;
            OrderStore.Current.PaymentTypes = response.PaymentTypes;
            
            // The placeholder list is replaced by server goods types, with the old GoodsTypeId
            // preselected, or 0.
            Property.GoodsType.InitList(response.GoodsTypes?.Select(item => new RadioListItem<ShipGoodsTypeItemV2> { Key = item.Id, Name = item.GoodsType, Model = item })
                .ToObservableCollection(), _oldOrderTrip?.GoodsTypeId ?? 0);

            // init list payment
            Property.PaymentMethod.IsVisible = response.PaymentTypes?.Count > 0;
            // The payment field stays hidden and unfilled when the server sends no payment types;
            // the order then falls back to Cash in ConfirmScheduleOrder.
            if (Property.PaymentMethod.IsVisible)
            {
                Property.PaymentMethod.InitList(response.PaymentTypes
                    ?.Select(item => new RadioListItem<ShipPaymentTypeItemV2>
                    {
                        Key = item.Id,
                        Name = item.PaymentType,
                        Model = item
                    }).ToObservableCollection(), _oldOrderTrip?.PaymentMethod ?? 0);
            }
            
            // The first price check uses default args: no wait flag (the sync call already showed
            // one) and an empty promotion code.
            CheckPriceAndSaleOffCode();
        });
    }

    /// <summary>
    /// Update delivery price by debt money
    /// Update total amount by debt money
    /// </summary>
    private void UpdateDebtMoney(double s = 0)
    {
        // The total is refreshed at once with the current prices, then a new price request
        // follows, since DebtMoney is part of that request. Calling it with no argument clears the
        // amount.
        Property.DebtMoney.Text = s;
        UpdateTotalAmount();
        CheckPriceAndSaleOffCodeWaiting();
    }

    private bool IsEdit()
    {
        // A saved order reopened without an Update action counts as new, so saving it inserts a
        // copy.
        return !string.IsNullOrWhiteSpace(_scheduleOrder?.BookId) && Param.DataActionType == DataActionType.Update;
    }
    
    private void ShowPriceDetail()
    {
        // Rows are service fee (only when a service is selected), collection money, its fee, and
        // the promotion shown as a deduction. FixPrice is the total from UpdateTotalAmount, not a
        // sum of these rows.
        var checks = new List<OrderPriceDetailItem>();

        // Service Fee
        var service = Property.ServiceType.GetActive();
        if (service != null)
        {
            checks.Add(new OrderPriceDetailItem
            {
                Name = service.Name,
                Value = service.Value.ParseMoney()
            });
        }

        // Temp
        checks.Add(new OrderPriceDetailItem
        {
            Name = Strings.ConfirmOrderRecvTempMoney,
            Value = Property.DebtMoney.Text
        });
        // Temp fee
        checks.Add(new OrderPriceDetailItem
        {
            Name = Strings.ConfirmOrderRecvTempMoneyFee, 
            Value = GetMoneyTempFee()
        });
        // Promotion
        checks.Add(new OrderPriceDetailItem
        {
            Name = Strings.ConfirmOrderPromotion,
            Value = Property.OrderPromotionPrice.PromotionStore?.MoneySale ?? 0,
            IsMinus = true,
            TextColor = Color.Orange
        });

        LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
        {
            DataSource = checks,
            FixPrice = Property.TotalAmount.Text
        }));
    }
    
    // delivery price + cod +  debt money temp
    private void UpdateTotalAmount()
    {
        UpdateTotalDistance();
        var service = Property.ServiceType.GetActive();
        // Fee plus service price comes first, parsed from the row text that UpdateServiceType
        // formatted.
        var total = GetMoneyTempFee() + Utils.ParseMoney(service?.Value);

        var promotion = Property.OrderPromotionPrice.PromotionStore?.MoneySale ?? 0;
        // The promotion reduces only the fee and service part, and that part cannot go below zero.
        // For example, fee 5,000 + service 30,000 − promotion 40,000 gives 0, and adding
        // collection money 200,000 makes the total 200,000.
        total -= promotion;
        if (total < 0)
            total = 0;
        var totalAmount = total + Property.DebtMoney.Text;
        Property.TotalAmount.Text = totalAmount;
    }

    private void UpdateTotalDistance()
    {
        // The distance title changes only once a price response exists; otherwise the initial 0
        // title stays.
        if (_responseV5 != null)
        {
            Property.TotalAmount.Title = BookingUtils.FormatDistance(_responseV5.Distance);
        }
    }

    private int GetMoneyTempFee()
    {
        // Fee comes from the price data UpdateServiceType attached to the active row; it is 0
        // before any price response or with no selection.
        return Property.ServiceType.GetActive()?.Model?.VehicleWithPriceV3?.DebtFee ?? 0;
    }

    private void TappedPromotion()
    {
        // The promotion page passes back a type, message and code, and a price request is made
        // with them. Its OnComplete is CheckPromotions, so success leaves the promotion page and
        // failure keeps it open. OnError offers a retry with the same args instead of the default
        // error dialog.
        PageMap.Next(new PromotionPage(new PromotionPageParam
        {
            CallbackAction = (type, msg, code) =>
            {
                Logger.Debug("Khuyến mãi =>>", $"type = {type}, code = {code}, msg = {msg}");
                CheckPriceAndSaleOffCode(new CheckPriceAndSaleOffCodeArgs
                {
                    PromotionType = type,
                    PromotionCode = code,
                    IsWaiting = true,
                    OnError = async args =>
                    {
                        await PairDialog.Get()
                            .SetMessage(Strings.CanNotGetPromotionMoney)
                            .SetAcceptAction(popup =>
                            {
                                // The same args object is reused, so the retry keeps the promotion
                                // code, the callbacks and the wait flag.
                                args.IsWaiting = true;
                                CheckPriceAndSaleOffCode(args);
                            })
                            .Show();
                    },
                    OnComplete = CheckPromotions
                });
            },
            CurrentCode = Property.OrderPromotionPrice.PromotionStore?.Code
        }));
    }
    
    private void UpdatePromotion(CheckPriceAndSaleOffCodeResponseV5 response, int vehicleId)
    {
        // Matched against the vehicle id recorded when the request was sent, not the current
        // selection, so a service changed mid-request doesn't get the wrong promotion.
        var promoteType = response.ChildPrices?.Find(c => c.CarType == vehicleId);
        // Without a suggested sale code the current promotion stays as it was and the total is not
        // recomputed here.
        if (promoteType == null || string.IsNullOrWhiteSpace(promoteType.SuggestSaleCode))
        {
            return;
        }
        
        Property.OrderPromotionPrice.PromotionStore = new Business.Storage.Constant.PromotionStore(promoteType);
        Property.OrderPromotionPrice.Text = Property.OrderPromotionPrice.PromotionStore.GetPromotionValueViewByOrder();
        
        UpdateTotalAmount();
    }

    private void UpdateServiceType(CheckPriceAndSaleOffCodeResponseV5 response)
    {
        // A response with no child prices leaves the service rows and total untouched.
        if (response.ChildPrices == null || response.ChildPrices.Count == 0)
        {
            return;
        }

        // Update ui
        foreach (var service in Property.ServiceType.DataSource)
        {
            // Rows are matched by Key against CarType; rows with no match keep their previous
            // price text and data.
            var api = response.ChildPrices?.Find(item => item.CarType == service?.Key);
            if (api == null) continue;

            // The formatted text is what ConfirmScheduleOrder and UpdateTotalAmount parse back
            // into a price.
            service.Value = Utils.FormatMoney(api.DriverPrice);
            service.Model.VehicleWithPriceV3 = api;
        }
        
        var active = Property.ServiceType.GetActive();
        // With no selected service the total is left as is.
        if (active == null) return;

        Property.ServiceType.SetActive(active);
        UpdateTotalAmount();
    }

    private void ShowViewSFromAddress()
    {
        var parameter = new SearchAddressPageParams
        {
            CurrentAddress = Property.SrcAddress.BaAddress,
            Source = SourceSearch.From,
            Back = PageMap.Back,
            HandleAddress = (address, textSearch) =>
            {
                // Zeroing the stored distance makes the next request send DistanceBefore 0 instead
                // of the old route's distance.
                Property.SrcAddress.Update(new BaAddress(address));
                if (_responseV5 != null)
                    _responseV5.Distance = 0;
                CheckPriceAndSaleOffCodeWaiting();
            }
        };

        PageMap.ShowSearchAddressPage(parameter);
    }

    private void ShowViewSToAddress()
    {
        var parameter = new SearchAddressPageParams
        {
            CurrentAddress = Property.DstAddress.BaAddress,
            DefaultAddress = Property.SrcAddress.BaAddress,
            Source = SourceSearch.To,
            Back = PageMap.Back,
            HandleAddress = (address, textSearch) =>
            {
                // The same reset as for the source address: the stored distance drops to 0, then a
                // price request follows.
                Property.DstAddress.Update(new BaAddress(address));
                if (_responseV5 != null)
                    _responseV5.Distance = 0;
                CheckPriceAndSaleOffCodeWaiting();
            }
        };

        PageMap.ShowSearchAddressPage(parameter);
    }

    private void AcceptBookNowExecute()
    {
        // The built order is not stored here; it goes to the detail page, and BookNow fires only
        // when that page reports Accept.
        ConfirmScheduleOrder(order =>
        {
            PageMap.Next(new DeliveryMulti.OrderDetailPage(new DeliveryMulti.OrderDetailPageParam
            {
                Title = Strings.MyShoppingCardConfirmTitle,
                ScheduleOrder = order,
                IsAccept = true,
                UpdateStateAction = (orderStatus, scheduleOrder) =>
                {
                    if (orderStatus == OrderStatus.Accept)
                    {
                        Param.BookNow?.Invoke(scheduleOrder);
                    }
                }
            }));
        });
    }

    private void AddToCardExecute()
    {
        // Edit mode updates the stored order, otherwise a new one is inserted. The toast reflects
        // the DAO result, but AddToCard is invoked whether or not it succeeded, with the matching
        // action type.
        ConfirmScheduleOrder(order =>
        {
            bool update;
            if (IsEdit())
            {
                update = ScheduleOrderDao.Update(order);
                Toast.Show(update ? Strings.EditOrderSuccess : Strings.EditOrderFail);
                Param.AddToCard?.Invoke(DataActionType.Update, order);
            }
            else
            {
                var result = ScheduleOrderDao.Insert(order);
                Toast.Show(result ? Strings.AddToCardSuccess : Strings.AddToCardFail);
                Param.AddToCard?.Invoke(DataActionType.Add, order);
            }
        });
    }

    private async void OpenContactExecute()
    {
        try
        {
            // Permission is checked first and requested only if it is missing; if it is still
            // denied, a dialog offers to open the app settings.
            var status = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.ContactsRead>();
            if (status == Xamarin.Essentials.PermissionStatus.Granted)
            {
                PickContactAsync();
                return;
            }

            status = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.ContactsRead>();
            if (status == Xamarin.Essentials.PermissionStatus.Granted)
            {
                PickContactAsync();
                return;
            }

            await UnitDialog.Get()
                .SetAcceptLabel(Strings.Settings)
                .SetMessage(Strings.ContactListReadRequest)
                .SetAcceptAction(popup =>
                {
                    NativeHelperService.Current.OpenAppSetting("");
                })
                .Show();
        }
        catch (Exception)
        {
        }
    }
    
    private async void PickContactAsync()
    {
        try
        {
            // A null contact means the picker was closed without a choice.
            var contact = await Xamarin.Essentials.Contacts.PickContactAsync();
            if (contact == null)
                return;
            var phone = contact.Phones?.FirstOrDefault()?.PhoneNumber;
        
            // The first phone number overwrites the field even when it is null; the name is filled
            // only if the field is still empty.
            Property.RecvPhone.Text = phone;
            if (string.IsNullOrWhiteSpace(Property.RecvFullName.Text))
            {
                Property.RecvFullName.Text = contact.GetContactDisplayName();
            }
        }
        catch (Exception)
        {
        }
    }

    private async void ConfirmScheduleOrder(Action<ScheduleOrder> action)
    {
        // Validation shows its own toast, so a failed check just stops here.
        if (!IsValidate()) return;

        var service = Property.ServiceType.GetActive();
        // The price is parsed from the row text set by UpdateServiceType; it is 0 until a price
        // response has matched the selected service, and the retry dialog re-prices.
        var price = service?.Value.ParseMoney() ?? 0;
        if (service == null || price <= 0)
        {
            await UnitDialog.Get()
                .SetMessage(Strings.BookCarNotFare)
                .SetAcceptLabel(Strings.BtnRetry)
                .SetAcceptAction(p =>
                {
                    CheckPriceAndSaleOffCodeWaiting();
                })
                .Show();
            return;
        }

        // Both are empty-safe: missing goods fall back to id 0, and a missing payment falls back
        // to Cash.
        var goods = Property.GoodsType.GetOrSetActive();
        var pay = Property.PaymentMethod.GetOrSetActive();
        
        // Order
        var scheduleOrder = new ScheduleOrder
        {
            UserId = SessionStore.User.Phone,
            SrcAddress = Property.SrcAddress.BaAddress,
            DstAddress = Property.DstAddress.BaAddress,
            Comment = Property.DriverNote,
            PriceMax = (int) Property.TotalAmount.Text,
            PromotionStore = Property.OrderPromotionPrice.PromotionStore,
            PriceMin = _responseV5.Price < 0 ? 0 : _responseV5.Price,
            Distance = _responseV5.Distance,
            VehicleId = service.Key,
            CompanyId = _scheduleOrder?.CompanyId ?? ActiveBooked.Company?.CompanyKey ?? 0,
            RouteId = ActiveBooked.Route?.RouteId ?? 0,
            LandmarkId = ActiveBooked.ActiveRegion?.LandmarkId ?? 0,
            
            Polyline = _responseV5.Polyline,
            Polyline2 = _responseV5.OtherPolyline,
            
            ChildPrices = _responseV5.ChildPrices
        };
        
        // Collection money is stored truncated to int, next to the fee taken from the selected
        // service's price data.
        var price2 = Property.DebtMoney.Text;
        var oderTrip = new Business.Storage.Bo.OrderTrip
        {
            RecvFullName = Property.RecvFullName.Text?.Trim(),
            RecvPhone = Property.RecvPhone.Text?.Trim(),
            
            GoodsTypeId = goods?.Key ?? 0,
            GoodsTypeName = goods?.Name ?? string.Empty,
            
            WeightId = 0,
            WeightName = Strings.KgFormat.Formats(Property.GoodsWeight.Text),
            WeightValue = Property.GoodsWeight.Text,
            
            GoodsNote = Property.GoodsNote,
            DriverNote = Property.DriverNote,
            
            ApartmentNumber = Property.ApartmentNumber.Text,

            DebtMoney = (int)price2,
            DebtMoneyFee = GetMoneyTempFee(),

            GoodsPrice = (int) Property.GoodsPrice.Text,

            ServiceId = service.Key,
            ServiceName = service.Name,
            ServiceFee = (int) price,

            PaymentMethod = pay?.Key ?? 0,
            PaymentMethodName = pay?.Name,
            PaymentGroupType = pay?.Model?.GroupType ?? PaymentGroupTypeEnum.Cash,

            OrderOption = string.Empty,
            OrderTypeByTrip = OrderTypeByTrip.Schedule
        };

        // update data
        if (_scheduleOrder != null)
        {
            // A saved order keeps its BookId, its database id and its dates, so
            // ScheduleOrderDao.Update targets the same record; an order without a BookId gets a
            // new GUID.
            scheduleOrder.BookId = !string.IsNullOrWhiteSpace(_scheduleOrder.BookId) ? _scheduleOrder.BookId : Guid.NewGuid().ToString();
            scheduleOrder.Id = _scheduleOrder.Id;
            scheduleOrder.CreateDate = _scheduleOrder.CreateDate;
            scheduleOrder.UpdateDate = _scheduleOrder.UpdateDate;
            
            // The trip is linked to the parent order's id and keeps its own id and dates.
            oderTrip.BookIdRealm = _scheduleOrder.Id;
            oderTrip.Id = _oldOrderTrip.Id;
            oderTrip.CreateDate = _oldOrderTrip.CreateDate;
            oderTrip.UpdateDate = _oldOrderTrip.UpdateDate;
        }
        else
        {
            // Every new order gets a fresh GUID as BookId.
            scheduleOrder.BookId = Guid.NewGuid().ToString();
        }
        
        // The state goes back to Start and vehicle info is cleared, so the order is always treated
        // as not yet dispatched.
        scheduleOrder.OrderTrip = oderTrip;
        scheduleOrder.VehicleInfo = null;
        scheduleOrder.State = BookedStep.Start;
        
        action.Invoke(scheduleOrder);
    }

    private bool IsValidate()
    {
        // Checks run in order, and the first failure shows its toast and returns false.
        if (!BookingUtils.IsValidAccount())
            return false;

        if (!Property.SrcAddress.BaAddress.IsAvailable())
        {
            Toast.Show(Strings.BookAddressFromEmpty);
            return false;
        }

        if (_orderConfig.IsName && string.IsNullOrWhiteSpace(Property.RecvFullName.Text))
        {
            Toast.Show(Strings.DeliveryValidFullName);
            return false;
        }

        // The phone is checked when config requires it or when anything was typed; an optional,
        // empty phone passes.
        if (_orderConfig.IsPhone || !string.IsNullOrWhiteSpace(Property.RecvPhone.Text))
        {
            if (!Property.RecvPhone.Text.IsVnPhoneNumber())
            {
                Toast.Show(Strings.DeliveryValidPhone);
                return false;   
            }
        }

        if (!Property.DstAddress.BaAddress.IsAvailable())
        {
            Toast.Show(Strings.BookAddressToEmpty);
            return false;
        }

        // Source and destination within 0.0002 of each other count as the same point. The message
        // depends on whether the session's second destination exists and is empty.
        if (MapUtils.IsBetweenLatLng(Property.SrcAddress.BaAddress.Lat, Property.SrcAddress.BaAddress.Lng,
                Property.DstAddress.BaAddress.Lat, Property.DstAddress.BaAddress.Lng, 0.0002f))
        {
            if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
            {
                Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
                return false;
            }
            
            Toast.Show(Strings.ErrorSameRoute);
            return false;
        }

        // Weight must be positive.
        if (Property.GoodsWeight.Text <= 0.0d)
        {
            Toast.Show(Strings.DeliveryValidWeight);
            return false;
        }

        return true;
    }

    public override void OnAppearView()
    {
        // Cleared on every appearance, so the next disappearance resets the booking state unless
        // the flag is set again.
        _isAccepted = false;
    }

    public override void OnDisappearView()
    {
        if (!_isAccepted)
        {
            ActiveBooked.ResetBookingTaxi();
        }
    }
    
    private void CheckPriceAndSaleOffCodeWaiting()
    {
        // The current promotion code is sent again, so a plain re-price keeps the applied
        // promotion.
        CheckPriceAndSaleOffCode(new CheckPriceAndSaleOffCodeArgs
        {
            IsWaiting = true,
            PromotionCode = Property.OrderPromotionPrice.PromotionStore?.Code
        });
    }

    private async void CheckPriceAndSaleOffCode(CheckPriceAndSaleOffCodeArgs args = default)
    {
        // A missing args becomes a default one: empty code, no wait flag, no callbacks.
        args ??= new CheckPriceAndSaleOffCodeArgs();
        var goods = Property.GoodsType.GetActive();
        var serviceId = Property.ServiceType.GetActive()?.Key ?? 0;
        var user = SessionStore.User;
        // The request reflects the current form. ServiceIds lists every row, so the response can
        // price each service, and DistanceBefore is the last known distance or the session's
        // distance.
        var request = new CheckPriceAndSaleOffCodeRequestV5
        {
            CompanyId = _scheduleOrder?.CompanyId ?? ActiveBooked.Company?.CompanyKey ?? 0,
            SaleCode = args.PromotionCode,
            UserName = user.Phone,
            Password = user.Password,
            CarTypeId = serviceId,
            RouterId = _scheduleOrder?.RouteId ?? ActiveBooked.Route?.RouteId ?? 0,
            FromCoordinate = new LatLng(Property.SrcAddress.BaAddress.Lat, Property.SrcAddress.BaAddress.Lng),
            ToCoordinate = new LatLng(Property.DstAddress.BaAddress.Lat, Property.DstAddress.BaAddress.Lng),
            DistanceBefore = _responseV5?.Distance ?? ActiveBooked.DistanceAb,
            PromoteUseType = args.PromotionType,
            HighlightAddressId = 0,
            GoodsId = goods?.Key ?? 0,
            WeightId = 0,
            DebtMoney = Property.DebtMoney.Text,
            Weight = Property.GoodsWeight.Text,
            ServiceIds = Property.ServiceType.DataSource?.Select(item => item.Key).ToList()
        };
        // The service id at request time is recorded, so the response is applied to that vehicle
        // even if the selection changes meanwhile.
        args.VehicleTypeId = serviceId;

        var controller = new CheckPriceAndSaleOffCodeV5Controller();
        await controller
            .IsWaiting(args.IsWaiting)
            .OnSubscribe(request)
            .OnError(async (i, v4) =>
            {
                // The wait circle is dismissed before any dialog. A caller-supplied OnError
                // replaces the default retry dialog.
                await WaitCircle.Dismiss();
                if (args.OnError != null)
                {
                    args.OnError?.Invoke(args);
                    return;
                }
                
                CheckPriceAndSaleOffCodeError(args);
            })
            .OnComplete(async v4 =>
            {
                await WaitCircle.Dismiss();
                // An empty response is handled like an error.
                if (v4 == null)
                {
                    CheckPriceAndSaleOffCodeError(args);
                    return;
                }

                // When the sale code requires registration, registration is started and no price
                // is applied.
                if (v4.SaleCodeStatus == PromotionStatus.RequireRegister)
                {
                    BookingUtils.RequireRegister();
                    return;
                }
                
                // A caller-supplied OnComplete, such as CheckPromotions, replaces the default
                // handling.
                if (args.OnComplete != null)
                {
                    args.OnComplete?.Invoke(v4, args);
                    return;
                }
                
                CheckPriceAndSaleOffCodeComplete(v4, args);
            });
    }

    private async void CheckPriceAndSaleOffCodeError(CheckPriceAndSaleOffCodeArgs args)
    {
        // Cancel leaves the page; accept retries with the same args and the wait flag on.
        await PairDialog.Get()
            .SetMessage(Strings.DeliveryCheckPriceFail)
            .SetCancelAction(popup => PageMap.Back())
            .SetAcceptAction(popup =>
            {
                args.IsWaiting = true;
                CheckPriceAndSaleOffCode(args);
            })
            .Show();
    }
    
    private async void CheckPriceAndSaleOffCodeComplete(CheckPriceAndSaleOffCodeResponseV5 response, CheckPriceAndSaleOffCodeArgs args)
    {
        // The response is always applied; a sale-code status other than Empty only adds the
        // server's message.
        _responseV5 = response;
        
        // update price here
        UpdateEstimatePrice(response, args.VehicleTypeId);

        if (response.SaleCodeStatus != PromotionStatus.Empty)
        {
            await UnitDialog.Get()
                .SetMessage(UiUtils.GetServerString(response.Message))
                .Show();
        }
    }

    private void UpdateEstimatePrice(CheckPriceAndSaleOffCodeResponseV5 response, int vehicleId)
    {
        // Promotion first, then service rows. Each may recompute the total, and the second pass
        // sees the prices the first one attached.
        UpdatePromotion(response, vehicleId);
        UpdateServiceType(response);
    }
    
    private async void CheckPromotions(CheckPriceAndSaleOffCodeResponseV5 response, CheckPriceAndSaleOffCodeArgs args)
    {
        // Only an Empty status applies the response and closes the promotion page. Any other
        // status shows a message, falling back to a generic one, and leaves prices unchanged.
        if (response.SaleCodeStatus == PromotionStatus.Empty)
        {
            _responseV5 = response;
            UpdateEstimatePrice(response, args.VehicleTypeId);
            
            PageMap.Back();
        }
        else
        {
            var message = string.IsNullOrEmpty(response.Message) ? Strings.CanNotGetPromotionMoney : response.Message;
            
            await UnitDialog.Get()
                .SetMessage(UiUtils.GetServerString(message))
                .Show();
        }
    }
    
    /// <summary>
    /// Carries the promotion inputs, wait flag, callback overrides and recorded vehicle id. One
    /// instance passes through retries, so its values carry over.
    /// </summary>
    private class CheckPriceAndSaleOffCodeArgs
    {
        public PromotionActionType PromotionType { get; set; }
        public string PromotionCode { get; set; } = string.Empty;
        
        public bool IsWaiting { get; set; }
        
        public Action<CheckPriceAndSaleOffCodeArgs> OnError { get; set; }
        public Action<CheckPriceAndSaleOffCodeResponseV5, CheckPriceAndSaleOffCodeArgs> OnComplete { get; set; }
        
        public int VehicleTypeId { get; set; }
    }

    /// <summary>
    /// Get order data sync contain list weight types, good types, payment types
    /// </summary>
    private async void GetOrderDataSync(Action<OrderDataSyncResponseV2> onComplete)
    {
        // The wait circle is shown here explicitly as well as through IsWaiting. Empty goods or
        // weight types count as failure. A retry calls this method again with the same callback,
        // and cancel leaves the page.
        await WaitCircle.Show();
        await new OrderDataSyncV2Controller()
            .IsWaiting(true)
            .IsError(response => response?.Data?.GoodsTypes == null ||
                                 response.Data.GoodsTypes.Count == 0 ||
                                 response.Data.WeightTypes == null ||
                                 response.Data.WeightTypes.Count == 0)
            .OnSubscribe(new OrderDataSyncRequestV2
            {
                CompanyId = _scheduleOrder?.CompanyId ?? ActiveBooked.Company?.CompanyKey ?? 0
            })
            .OnError(async (i, response) =>
            {
                await WaitCircle.Dismiss();
                await PairDialog.Get()
                    .SetMessage(Strings.DeliverySyncFail)
                    .SetCancelAction(popup => PageMap.Back())
                    .SetAcceptAction(popup =>
                    {
                        GetOrderDataSync(onComplete);
                    })
                    .Show();
            })
            .OnComplete(onComplete);
    }
}
