// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Linq;
using Newtonsoft.Json.Linq;
using Shared.Connect.ZDeveloper;
using Shared.Connect.ZDeveloper.PayLoad;

namespace BelroZo.Server
{
    /// <summary>The gateway: which servers a company app uses (all of them this server), and the company lists.</summary>
    public static class Gateway
    {
        public static void Register(Api api, ServerState s)
        {
            // CustomerSyncDomain's DTOs live in Shared.Business (GetWay), which the server does not reference: read as JSON
            api.On("CustomerSyncDomain", (JObject r) =>
            {
                var companyId = (int?)r["CompanyId"] ?? 0;
                var package = (string)r["PackageName"];
                var test = (bool?)r["UseServerTest"] ?? false;
                // the app chosen by its package (a company may have a normal and a test app), else the company's app on the
                // server asked for
                var app = s.Seed.Apps.FirstOrDefault(a => package != null && (a.AndroidPackage == package || a.IOSPackage == package))
                          ?? s.Seed.Apps.FirstOrDefault(a => companyId > 0 && a.CompanyId == companyId && a.IsTest == test)
                          ?? s.Seed.Apps.FirstOrDefault(a => a.IsTest == test)
                          ?? throw new Refused("Unknown company app");
                Log.Write($"gateway: {package} (company {companyId}{(test ? ", test server" : "")}) uses {app.CompanyName}");
                return new
                {
                    app.CompanyId,
                    TcpDomain = s.Host,
                    s.TcpPort,
                    HttpDomain = s.Http,
                    WebDomain = s.Http,
                    app.CompanyName,
                    app.PrimaryColor,
                    app.SecondColor,
                    Gateway1Domain = s.Http,
                    Gateway2Domain = s.Http,
                    UseBackupServer = false
                };
            });
            api.On(Api.Route<GetAllCompController>(), (GetAllCompanyRequest r) => Companies(s, false));
            api.On(Api.Route<GetAllCompTestController>(), (GetAllCompTestRequest r) => Companies(s, true));
        }

        private static GetAllCompResponse Companies(ServerState s, bool test)
        {
            return new GetAllCompResponse
            {
                Companies = s.Seed.Apps.Where(a => a.IsTest == test).Select(a => new GateWayPartnerCompany
                {
                    CompanyName = a.CompanyName,
                    CustomerConfig = new GateWayCustomerConfig
                    {
                        TcpDomain = s.Host,
                        TcpPort = s.TcpPort,
                        HttpDomain = s.Http,
                        WebDomain = s.Http,
                        PrimaryColor = a.PrimaryColor,
                        IOSPackage = a.IOSPackage,
                        AndroidPackage = a.AndroidPackage
                    }
                }).ToList()
            };
        }
    }
}
