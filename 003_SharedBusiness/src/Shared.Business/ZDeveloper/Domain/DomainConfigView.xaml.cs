/*
 * A developer page that lists partner companies from a gateway and lets the user switch the app to
 * one company's package id, or reset it back to the major domain. Each time the page appears it
 * fetches companies from a test or a regular endpoint, chosen by SharedCache.IsUseServerTest. It
 * keeps only companies with a customer config, maps them to view models sorted by name, and stores
 * them in _dataSource, which the search box filters. Both switching and resetting end the same
 * way: go to the root page, delete stored users and version data, then restart the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Connect.ZDeveloper;
using Shared.Connect.ZDeveloper.PayLoad;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.GetWay;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Domain
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DomainConfigView : ContentPage
    {
        /// <summary>
        /// Row model for one company. The display strings are prebuilt with their labels, and the
        /// Company is kept so that SetDomain and search can read its CustomerConfig.
        /// </summary>
        private class ItemViewModel
        {
            public string Name { get; set; }
            public string Tcp { get; set; }
            public bool IsActive { get; set; }
            public string WebDomain { get; set; }
            public string HttpDomain { get; set; }
            public string Package { get; set; }
            public Color ActiveBg { get; set; }
            public GateWayPartnerCompany Company { get; set; }
            
        }

        /// <summary>
        /// Unfiltered list from the last successful fetch, and null before one completes. Search
        /// filters it and restores it when the search text is cleared.
        /// </summary>
        private List<ItemViewModel> _dataSource;
        public DomainConfigView()
        {
            InitializeComponent();
            this.SfListViewName.ItemTapped += (sender, args) =>
            {
                // Only record rows carry an ItemViewModel, so taps on other row kinds, such as
                // headers, are ignored.
                if(args.ItemData == null || args.ItemType != ItemType.Record) return;
                var selected = (ItemViewModel) args.ItemData;;
                SetDomain(selected);
            };
            this.ApplicationName.Text = CoreStore.Current.AppName;
            // The header shows the session's current major domain, against which the listed
            // companies can be compared.
            this.Tcp.Text = $"Tcp: {SessionStore.Net.MajorDomain.IpAddress}:{SessionStore.Net.MajorDomain.Port}";
            this.HttpDomain.Text = $"Api: {SessionStore.Net.MajorDomain.Http}";
            this.Package.Text = $"AppId: {CoreStore.Current.ApplicationId}";
        }

        private async void SetDomain(ItemViewModel item)
        {
            // CustomerConfig is non-null here because the fetch drops companies without one before
            // they can be tapped.
            var companyConfig = item.Company.CustomerConfig;
            // The package id is taken per platform: the iOS package on iOS, otherwise the Android
            // one.
            var appId = Utils.iOS ? companyConfig.IOSPackage : companyConfig.AndroidPackage;
            Logger.Debug("SetDomain AppId",appId);
            // AppId is set before the teardown and restart, so the app starts up again with the
            // chosen package id.
            SharedCache.AppId = appId;
            await PageMap.GoToRootAsync();
            UserDao.DeleteAll();
            VersionDataDao.DeleteAll();
            PageMap.RestartApp();
        }
        private async void ResetDomain_OnTapped(object sender, EventArgs e)
        {
            // Clearing AppId undoes any earlier SetDomain choice.
            SharedCache.AppId = null;
            var map = HostRealmDao.GetDictionary();
            // The CompanyMinor entry is removed only when the map holds one.
            var entity = map.TryGet(HostRealmKey.CompanyMinor); 
            if(entity != null) HostRealmDao.Remove(entity);
            var address = NetStore.Current.MajorDomain;
            // The minor domain is registered with the major domain's IP, port, HTTP and admin
            // values, so after reset both point to the same place.
            SessionStore.RegistryMinorDomain(address.IpAddress, address.Port, address.Http,address.Admin);
            // These resource values are removed so that company-specific values stored under these
            // keys no longer apply.
            ResValue.Remove("Primary");
            ResValue.Remove("Second");
            ResValue.Remove("AboutCopyright");
            await PageMap.GoToRootAsync();
            UserDao.DeleteAll();
            VersionDataDao.DeleteAll();
            PageMap.RestartApp();
        }

        /// <summary>
        /// The fetch methods are not awaited, so the page shows at once and the list fills in when
        /// the response arrives; every appearance fetches again.
        /// </summary>
        protected override async void OnAppearing()
        {
            if (SharedCache.IsUseServerTest)
            {
                GetAllCompTest();
            }
            else
            {
                GetAllCompany();
            }
        }

        private async void GetAllCompTest()
        {
            // A null or empty company list is treated as an error and only shows a toast, so
            // _dataSource and the list keep their previous contents.
            await new GetAllCompTestController()
                .IsWaiting()
                .OnSubscribe(new GetAllCompTestRequest())
                .SetUrl(GateWayProcess.HttpGw1)
                .IsError(response => response.Data.Companies == null || response.Data.Companies.Count == 0)
                .OnError((code, httpResponse) =>
                {
                    Toast.Show("Không lấy được hoặc không có thông tin domain", ToastDuration.Medium);
                })
                .OnComplete(r =>
                {
                    this._dataSource = r.Companies
                        .Where(company => company.CustomerConfig != null)
                        .Select(company =>
                        {
                            var config = company.CustomerConfig;
                            // This is a substring test on the session IP, so a TcpDomain that is
                            // part of a longer address also marks the row active.
                            var isActive = SessionStore.Net.IpAddress.Contains(config.TcpDomain);
                            var appId = Utils.iOS ? config.IOSPackage : config.AndroidPackage;
                            Color activeBg;
                            try
                            {
                                // Any exception while parsing PrimaryColor, for example a
                                // malformed hex string, falls back to black rather than failing
                                // the whole list.
                                activeBg = Color.FromHex(config.PrimaryColor);
                            }
                            catch
                            {
                                activeBg = Color.Black;
                            }

                            return new ItemViewModel()
                            {
                                Name = company.CompanyName,
                                Tcp = $"Tcp: {config.TcpDomain}:{config.TcpPort}",
                                HttpDomain = $"Api: {config.HttpDomain}",
                                WebDomain = $"Web: {config.WebDomain}",
                                ActiveBg = activeBg,
                                Package = $"AppId: {appId}",
                                IsActive = isActive,
                                Company = company,
                            };
                        })
                        .OrderBy(model => model.Name)
                        .ToList();
                    // The list view gets the full unfiltered list; text already in the search box
                    // is not applied again until it changes.
                    this.SfListViewName.ItemsSource = this._dataSource;
                    
                    
                });
        }
        
        private async void GetAllCompany()
        {
            // Same flow and mapping as GetAllCompTest, but with the regular request and controller
            // against the same gateway URL.
            await new GetAllCompController()
                .IsWaiting()
                .OnSubscribe(new GetAllCompanyRequest())
                .SetUrl(GateWayProcess.HttpGw1)
                .IsError(response => response.Data.Companies == null || response.Data.Companies.Count == 0)
                .OnError((code, httpResponse) =>
                {
                    Toast.Show("Không lấy được hoặc không có thông tin domain", ToastDuration.Medium);
                })
                .OnComplete(r =>
                {
                    this._dataSource = r.Companies
                        .Where(company => company.CustomerConfig != null)
                        .Select(company =>
                        {
                            var config = company.CustomerConfig;
                            // Same substring rule as in the test fetch: the row is active when the
                            // session IP contains this TcpDomain.
                            var isActive = SessionStore.Net.IpAddress.Contains(config.TcpDomain);
                            var appId = Utils.iOS ? config.IOSPackage : config.AndroidPackage;
                            Color activeBg;
                            try
                            {
                                activeBg = Color.FromHex(config.PrimaryColor);
                            }
                            catch
                            {
                                activeBg = Color.Black;
                            }

                            return new ItemViewModel()
                            {
                                Name = company.CompanyName,
                                Tcp = $"Tcp: {config.TcpDomain}:{config.TcpPort}",
                                HttpDomain = $"Api: {config.HttpDomain}",
                                WebDomain = $"Web: {config.WebDomain}",
                                ActiveBg = activeBg,
                                Package = $"AppId: {appId}",
                                IsActive = isActive,
                                Company = company,
                            };
                        })
                        .OrderBy(model => model.Name)
                        .ToList();
                    this.SfListViewName.ItemsSource = this._dataSource;
                    
                    
                });
        }

        private void SearchTextName_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Whitespace-only text counts as empty: the clear button is hidden and the full list
            // is restored.
            this.SearchClearButton.IsVisible = !string.IsNullOrWhiteSpace(e.NewTextValue);
            if (!this.SearchClearButton.IsVisible)
            {
                this.SfListViewName.ItemsSource = this._dataSource;
            }
            else
            {
                this.SfListViewName.ItemsSource = this._dataSource
                    ?.Where(searched =>
                    {
                        // Name and TcpDomain are searched together, so typing "abc" matches if
                        // either part contains it. CustomerConfig is non-null because the fetch
                        // filtered on it.
                        var content = $"{searched.Company.CompanyName} {searched.Company.CustomerConfig.TcpDomain}";
                        return !string.IsNullOrWhiteSpace(content) &&
                               content.ContainsUnsign(e.NewTextValue.Trim());
                    })
                    .ToList();
            }
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Setting the text to empty raises TextChanged, which hides the clear button and
            // restores the full list.
            this.SearchTextName.Text = string.Empty;
        }
    }
}
