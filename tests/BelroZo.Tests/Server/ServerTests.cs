/*
 * Checks basic server answers through the app's controllers against an ApiServer started on port 0
 * with default timings, one server per test instance. Its helpers return the result together with
 * an ErrorCode that is null on success, so tests can assert the error path as well as the reply. A
 * takes the code from the binary callback, while B reads it from the JSON error response and
 * leaves the result default. The tests cover sync versioning, registration with SMS validation and
 * a priced promotion code, wrong passwords on both stacks, and an unknown method.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelroZo.Server;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync;
using Shared.Core.Model;
using Xunit;

namespace BelroZo.Tests.Server
{
    /// <summary>The app's own controllers against the stand-in server on a free loopback port.</summary>
    public class ServerTests : IDisposable
    {
        private const string Phone = "0987654321";
        private readonly ApiServer _server = ApiServer.Start(0);

        public void Dispose() => _server.Stop();

        /// <summary>
        /// On error the response handed to OnError is returned along with its code.
        /// </summary>
        private async Task<(TResult Result, ErrorCode? Error)> A<TRequest, TResult>(HttpAction<TRequest, TResult> controller, TRequest request)
            where TRequest : class, new() where TResult : class, new()
        {
            var done = new TaskCompletionSource<(TResult, ErrorCode?)>();
            await controller.SetUrl(_server.Url).SetRetry(1).OnSubscribe(request)
                .OnError((code, r) => done.TrySetResult((r, code))).OnComplete(r => done.TrySetResult((r, null)));
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        private async Task<(TResult Result, ErrorCode? Error)> B<TRequest, TResult>(HttpJsonAction<TRequest, TResult> controller, TRequest request)
            where TRequest : class, new() where TResult : class, new()
        {
            var done = new TaskCompletionSource<(TResult, ErrorCode?)>();
            await controller.SetUrl(_server.Url).SetRetry(1).OnSubscribe(request)
                .OnError((code, r) => done.TrySetResult((default, r.ErrorCode))).OnComplete(r => done.TrySetResult((r, null)));
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task SyncSendsOnlyTheTablesNewerThanTheAppHolds()
        {
            // A sync with no versions gets every table, including an AUTO_SEARCH_PNC config that
            // contains this server's URL.
            var first = (await A(new SyncDataV6Controller(), new SyncDataV6Request())).Result;
            Assert.Equal(CustSyncState.Normal, first.CustSyncState);
            Assert.Contains(first.Configs, c => c.Key == "AUTO_SEARCH_PNC" && c.Value.Contains(_server.Url));

            // Returning the company, route and highlight versions yields no companies or
            // highlights. Vehicle types, whose version is not sent, come back in full.
            var again = (await A(new SyncDataV6Controller(), new SyncDataV6Request
            {
                CompanyVersion = first.CompanyVersion, RouteVersion = first.RouteVersion, HighLightVersion = first.HighLightVersion
            })).Result;
            Assert.Empty(again.Companies);
            Assert.Empty(again.HighLights);
            Assert.Equal(first.VehicleTypes.Count, again.VehicleTypes.Count);
        }

        [Fact]
        public async Task NewNumberRegistersValidatesItsSmsCodeAndPricesWithACode()
        {
            // An unregistered number is answered NotExistPhone.
            Assert.Equal(RegisterCode.NotExistPhone, (await B(new CustLoginV3Controller(), new CustLoginV3Request { Phone = Phone })).Result.Code);
            Assert.Equal(RegisterCode.Success, (await B(new RegisterV5Controller(), new RegisterV5Request { Phone = Phone, Name = "An" })).Result.Code);
            var code = _server.State.Find(Phone).SmsCode;
            // Chooses a code that always differs from the real one.
            var wrong = new ValidateV2Request { Phone = Phone, VerifyCode = code == "0000" ? "0001" : "0000", Password = "secret" };
            Assert.Equal(ValidateCode.Error, (await B(new ValidateV2Controller(), wrong)).Result.Status);
            wrong.VerifyCode = code;
            // The code the server stored validates the new customer, who is reported New.
            Assert.Equal(ValidateCode.New, (await B(new ValidateV2Controller(), wrong)).Result.Status);

            var price = (await B(new CheckPriceAndSaleOffCodeV5Controller(), new CheckPriceAndSaleOffCodeRequestV5
            {
                UserName = Phone, Password = "secret", SaleCode = "BELROZO10", CompanyId = 1, RouterId = 1, CarTypeId = 1,
                FromCoordinate = new LatLng(21.0287, 105.8524), ToCoordinate = new LatLng(21.2187, 105.8042)
            })).Result;
            var car = price.ChildPrices.Single(p => p.CarType == 1);
            // Price is the undiscounted DriverPrice, and the code saves a tenth of it capped at
            // 30000. With DriverPrice over 300000 the cap applies, e.g. 320000 gives min(32000,
            // 30000) = 30000 and a car price of 290000.
            Assert.Equal((PromotionStatus.Valid, car.DriverPrice, Math.Min(car.DriverPrice / 10, 30000)), (price.SaleCodeStatus, price.Price, car.MoneySale));
            Assert.Equal(car.DriverPrice - car.MoneySale, car.Price);
            // Over 21 km to the airport coordinates the fare is above 300000, which makes the cap
            // the deciding case.
            Assert.True(price.Distance > 21000 && car.DriverPrice > 300000);
        }

        [Fact]
        public async Task WrongPasswordReachesTheErrorActionOnBothStacks()
        {
            // An unknown phone with a wrong password gives InvalidData through both the JSON and
            // the binary controllers.
            var json = await B(new GetSaleOffCodeV5Controller(), new GetSaleOffCodeV5Request { PhoneNumber = "0912345678", Password = "x" });
            var binary = await A(new GetSaleOffCodeV4Controller(), new PromotionRequest { PhoneNumber = "0912345678", Password = "x" });
            Assert.Equal((ErrorCode.InvalidData, ErrorCode.InvalidData), (json.Error, binary.Error));
        }

        [Fact]
        public async Task UnknownMethodTakesThe404Path()
        {
            // The server has no handler for the V3 sync, so the controller takes its 404 path.
            Assert.Equal(ErrorCode.ApiNotFound404, (await A(new SyncDataV3Controller(), new SyncDataV3Request())).Error);
        }
    }
}
