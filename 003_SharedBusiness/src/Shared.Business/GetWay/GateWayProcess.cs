/*
 * Resolves the company's server domains through two gateway endpoints and saves what they return.
 * CheckGateWay reads the stored hosts once and asks the first gateway; on error it hands the same
 * snapshot to CheckGateWay2 for the second, and either success goes to UpdateHosts. Each gateway
 * address comes from its stored entry, or from HttpGw1 or HttpGw2 when the entry is missing or its
 * HttpDomain is blank. Because the entry point is async void, the caller learns the outcome only
 * through the action callback.
 */
namespace Shared.Business.GetWay
{
    using System;
    using System.Collections.Generic;
    using Shared.Business.Storage.Bo;
    using Shared.Business.Storage.Dao;
    using Shared.Connect.Constant;
    using Shared.Connect.Http.Core;
    using Shared.Core.Extender;
    using Shared.Business.Storage.Preference;
    using Shared.Core.Utilities;
    using Xamarin.Essentials;
    using Shared.Data.RealmEntity;

    public static class GateWayProcess
    {
        #region Implement Function
        /// <summary>
        /// Fallback addresses; being public and mutable, a change here affects later calls whose
        /// stored gateway domain is missing or blank.
        /// </summary>
        public static string HttpGw1 = "http://releasegw1.gateway.example";
        public static string HttpGw2 = "http://releasegw2.gateway.example";

        /// <summary>
        /// Returns the given entity, or a new one when null, and fills a blank HttpDomain with
        /// HttpGw1; a passed entity is changed in place, and a new one keeps CompanyId 0, so the
        /// request then goes out with company 0.
        /// </summary>
        private static HostRealmEntity GetHttpGw1(HostRealmEntity entity)
        {
            HostRealmEntity host = entity ?? new HostRealmEntity();
            if (string.IsNullOrWhiteSpace(host.HttpDomain))
            {
                host.HttpDomain = HttpGw1;
            }

            return host;
        }

        /// <summary>
        /// Same as GetHttpGw1 but falls back to HttpGw2.
        /// </summary>
        private static HostRealmEntity GetHttpGw2(HostRealmEntity entity)
        {
            HostRealmEntity host = entity ?? new HostRealmEntity();
            if (string.IsNullOrWhiteSpace(host.HttpDomain))
            {
                host.HttpDomain = HttpGw2;
            }

            return host;
        }

        /// <summary>
        /// PackageName prefers SharedCache.AppId and uses the platform package name only when that
        /// is null.
        /// </summary>
        private static CustomerSyncDomainRequest CreateRequest(int companyId)
        {
            return new CustomerSyncDomainRequest
            {
                PackageName = SharedCache.AppId ?? AppInfo.PackageName,
                OsType = Utils.iOS ? OsType.IOS : OsType.Android,
                CompanyId = companyId,
                UseServerTest = SharedCache.IsUseServerTest
            };
        }

        public static async void CheckGateWay(Action<bool> action)
        {
            // Hosts are read once here; the same snapshot feeds the second gateway and the change
            // check in UpdateHosts, so entries saved during this call are not compared.
            Dictionary<HostRealmKey, HostRealmEntity> hosts = HostRealmDao.GetDictionary();
            HostRealmEntity host = GetHttpGw1(hosts.TryGet(HostRealmKey.GateWay1));

            await new CustomerSyncDomainController().SetRetry(1).SetTimeout(5000)
                   .OnSubscribe(CreateRequest(host.CompanyId))
                   .SetUrl(host.HttpDomain)
                   .OnError((code, response) =>
                   {
                       // Any error on the first gateway falls through to the second rather than
                       // reporting failure.
                       CheckGateWay2(action, hosts);
                   })
                   .OnComplete(response =>
                   {
                       UpdateHosts(response, action, hosts);
                   });
        }

        private static async void CheckGateWay2(Action<bool> action, Dictionary<HostRealmKey, HostRealmEntity> hosts)
        {
            HostRealmEntity host = GetHttpGw2(hosts.TryGet(HostRealmKey.GateWay2));

            await new CustomerSyncDomainController().SetRetry(1).SetTimeout(5000)
                   .OnSubscribe(CreateRequest(host.CompanyId))
                   .SetUrl(host.HttpDomain)
                   .OnError((code, response) =>
                   {
                       // Reaching here means both gateways failed; the caller gets false, the same
                       // value a successful sync with an unchanged domain gives.
                       action?.Invoke(false);
                   })
                   .OnComplete(response =>
                   {
                       UpdateHosts(response, action, hosts);
                   });
        }

        private static void UpdateHosts(CustomerSyncDomainResponse response, Action<bool> action, Dictionary<HostRealmKey, HostRealmEntity> hosts)
        {
            // A null response returns without calling action, so the caller gets no callback in
            // that case.
            if (response == null)
            {
                return;
            }

            bool isMinorChange = false;
            if (!string.IsNullOrWhiteSpace(response.TcpDomain))
            {
                HostRealmEntity current = hosts.TryGet(HostRealmKey.CompanyMinor);

                // Example: a stored CompanyMinor TcpDomain "Abc" and a response "abc" compare
                // equal, giving false; with no stored entry the result is true.
                isMinorChange = current == null || !current.TcpDomain.Equals(response.TcpDomain, StringComparison.CurrentCultureIgnoreCase);
                HostRealmDao.Insert(new Data.RealmEntity.HostRealm
                {
                    Key = 2,
                    CompanyId = response.CompanyId,
                    CompanyName = response.CompanyName,
                    HttpDomain = response.HttpDomain,
                    TcpDomain = response.TcpDomain,
                    TcpPort = response.TcpPort,
                    WebDomain = response.WebDomain,
                    PrimaryColor = response.PrimaryColor,
                    SecondColor = response.SecondColor,
                    UseBackupServer = response.UseBackupServer,
                });
            }

            // Gateway entries are written only when the response names them; a blank value writes
            // nothing.
            if (!string.IsNullOrWhiteSpace(response.Gateway1Domain))
            {
                HostRealmDao.Insert(new HostRealm
                {
                    Key = 3,
                    CompanyName = "Gateway1Domain",
                    CompanyId = response.CompanyId,
                    HttpDomain = response.Gateway1Domain
                });
            }

            if (!string.IsNullOrWhiteSpace(response.Gateway2Domain))
            {
                HostRealmDao.Insert(new HostRealm
                {
                    Key = 4,
                    CompanyName = "Gateway2Domain",
                    CompanyId = response.CompanyId,
                    HttpDomain = response.Gateway2Domain
                });
            }

            // isMinorChange stays false when the response has no TcpDomain.
            if (action != null)
            {
                action.Invoke(isMinorChange);
            }
        }
#endregion
    }
}
