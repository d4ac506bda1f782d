/*
 * Developer page listing labelled live objects (user, session, active booking, and the TCP and API
 * logs from NetStore) and opening ZRealDataDetail for the one tapped. Each value is read once when
 * the page is built, so objects replaced afterwards are not reflected.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Connect;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Dialog;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.RealData {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZRealData : ContentPage {
		public ZRealData() {
			InitializeComponent();
			SfListViewName.ItemsSource = new List<Tuple<string, object>> {
				new("Thông tin tài khoản", SessionStore.User),
				new("Thông tin SessionStore", SessionStore.Current),
				new("Thông tin ActiveBookedStore", SessionStore.ActiveBooked),
				new("Danh sách bản tin Tcp", NetStore.Current.TcpLogModels),
				new("Danh sách Api được gọi", NetStore.Current.ApiLogModels),
			};
			SfListViewName.ItemTapped += async (sender, args) => {
				if (args.ItemData == null || args.ItemType != ItemType.Record) {
					return;
				}

				var (name, value) = ((Tuple<string, object>)args.ItemData);
				// A value that was null when the page was built shows a toast of its label
				// followed by " = null" instead of opening a detail page.
				if (value == null) {
					Toast.Show(name + " = null");
					return;
				}

				await Navigation.PushAsync(new ZRealDataDetail(name, value));
			};
		}
	}
}
