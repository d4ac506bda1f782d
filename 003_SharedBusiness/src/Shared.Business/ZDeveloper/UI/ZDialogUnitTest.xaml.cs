/*
 * Developer test page that lists labelled entries in a Syncfusion list view, each paired with an
 * Action to run. Tapping an entry runs its Action, which shows one case: toasts, wait indicators,
 * one-, two- or three-button dialogs in Android or iOS styling, the network-loss dialog, or a
 * repeating order-cancel popup. ItemModel holds each title/Action pair. A single ItemTapped
 * handler, attached in the constructor, casts the tapped data back to ItemModel and invokes its
 * Action.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Branch.DeliveryMulti;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Styles = Shared.Business.Resources.Styles;
using Shared.Connect.Common;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.Data.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Timers;
using Debug = System.Diagnostics.Debug;
using DateTime = System.DateTime;

// ReSharper disable once CheckNamespace

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZDialogUnitTest : ContentPage
    {
        public ZDialogUnitTest()
        {
            // Must run first, because it creates SfListViewName from the XAML that the rest of the
            // constructor uses.
            InitializeComponent();

            #region List view 1 column

            // The entries appear in the list in the order they are written here.
            SfListViewName.ItemsSource = new List<ItemModel>
            {
                new ItemModel("Thông báo Toast")
                {
                    Action = () =>
                    {
                        // Shows two long toasts one right after the other with no await between
                        // them.
                        Toast.Show("Thông báo Toast 1", ToastDuration.LongLength);

                        Toast.Show("Thông báo Toast 2", ToastDuration.LongLength);
                    }
                },

                new ItemModel("Waiting Dialog")
                {
                    Action = async () =>
                    {
                        // Shows the spinner, holds it for 3000 ms, then dismisses it.
                        await WaitCircle.Show();

                        await Task.Delay(3000);

                        await WaitCircle.Dismiss();
                    }
                },
                new ItemModel("Waiting Dialog có thông báo")
                {
                    Action = async () =>
                    {
                        // Same 3000 ms pattern as above, but uses the wait dialog with a message
                        // string.
                        await WaitDialog.Show("Đang đồng bộ dữ liệu");

                        await Task.Delay(3000);

                        await WaitCircle.Dismiss();
                    }
                },
                new ItemModel("Android có 1 button")
                {
                    Action = async () =>
                    {
                        // Each dialog builder starts from Get, sets its options in a chain, and
                        // awaits Show. Entries that never call SetAndroidOs keep the builder's
                        // default styling; the iOS entries pass false.
                        await UnitDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Android có 1 button 1")
                            .Show();
                    }
                },
                new ItemModel("iOS có 1 button")
                {
                    Action = async () =>
                    {
                        await UnitDialog.Get()
                            .SetAndroidOs(false)
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .Show();
                    }
                },
                new ItemModel("Android có 2 button")
                {
                    Action = async () =>
                    {
                        await PairDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .Show();
                    }
                },
                new ItemModel("iOS có 2 button")
                {
                    Action = async () =>
                    {
                        // The iOS variant also applies the iOS active-button style to the accept
                        // button.
                        await PairDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetAndroidOs(false)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                new ItemModel("Android có 3 button chiều ngang")
                {
                    Action = async () =>
                    {
                        // SetHorizontal chooses the button layout. True is used in the horizontal
                        // entries, and false or no call in the vertical ones.
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetHorizontal(true)
                            .Show();
                    }
                },
                new ItemModel("Android có 3 button chiều dọc")
                {
                    Action = async () =>
                    {
                        // Sets no title. Instead it passes false to
                        // SetCloseWhenBackgroundIsClicked and takes the message and all three
                        // button labels from the Strings resources.
                        await TripleDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(false)
                            .SetHorizontal(false)
                            .SetMessage(Strings.NoCarWithFavoriteCompany)
                            .SetAskLabel(Strings.BtnOut)
                            .SetCancelLabel(Strings.BtnBookFavoriteCompany)
                            .SetAcceptLabel(Strings.BtnBookOtherCompany)
                            .Show();
                    }
                },

                new ItemModel("iOS có 3 button chiều ngang")
                {
                    Action = async () =>
                    {
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetHorizontal(true)
                            .SetAndroidOs(false)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                new ItemModel("iOS có 3 button chiều dọc")
                {
                    Action = async () =>
                    {
                        // Unlike the horizontal iOS entry, this one never calls SetHorizontal, so
                        // the builder's default orientation applies.
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetAndroidOs(false)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                new ItemModel("Thông báo mất kết nối mạng")
                {
                    Action = async () =>
                    {
                        // Uses Xamarin.Essentials connectivity. With internet access it only shows
                        // a toast and returns, so the network dialog appears only when the device
                        // is offline.
                        if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                        {
                            Toast.Show("Thiết bị đang có kết nối mạng", ToastDuration.LongLength);
                            
                            return;
                        }
                        
                        await NetworkDialog.Show();
                    }
                },
                new ItemModel("Thông báo hủy đơn")
                {
                    Action = async () =>
                    {
                        AlertOrdersPopup alert = new AlertOrdersPopup();

                        // Interval 5000 with AutoReset true fires every five seconds repeatedly.
                        // Each tap of this entry creates its own popup and its own timer.
                        var timer = new Timer { Interval = 5000, AutoReset = true };

                        timer.Elapsed += (sender, args) =>
                        {
                            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the
                            // popup is shown through the main thread.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // Each tick shows a new notification. Its text is filled from a
                                // format string with a name and a random 10-character string, and
                                // it is stamped with the current time as HH:mm dd/MM/yyyy.
                                alert.Show(new OrderNotifyItemViewModel(null)
                                {
                                    Title = Strings.OrderCancelTitle,
                                    DisplayString = string.Format(Strings.DriverCancelOrderFormatStr, "Trần Minh Hoàng", Utils.RandomString(10)),
                                    DateTimeString = DateTime.Now.ToString("HH:mm dd/MM/yyyy")
                                });
                            });
                        };
                        
                        timer.Start();
                    }
                }
            };

            #region Cấu hình itemtapped

            // Attached once in the constructor and shared by every entry.
            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Ignores taps that carry no data and taps on items that are not records, such as
                // headers, footers or group headers.
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                {
                    return;
                }

                ((ItemModel) args.ItemData).Action?.Invoke();
            };

            #endregion
            

            #endregion
        }

        /// <summary>
        /// A title, set through the constructor, and the Action to run on tap, set in an object
        /// initializer. A null Action is skipped by the null-conditional invoke in the tap handler.
        /// </summary>
        class ItemModel
        {
            public ItemModel(string title)
            {
                Title = title;
            }

            public string Title { get; set; }

            public Action Action { get; set; }
        }
    }
}
