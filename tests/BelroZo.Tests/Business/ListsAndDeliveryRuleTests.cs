/*
 * Two xUnit tests. The first reads a config key that was never stored and checks that the default
 * factory's object comes back. The second starts an in-process ApiServer and adds an active
 * customer. It then prices the seeded SHIP route three times through the V5 price controller and
 * compares each weight fee with the seeded weight bands.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelroZo.Server;
using Shared.Business.Config;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Model;
using Xunit;

namespace BelroZo.Tests.Business
{
    /// <summary>The rules under the fixed lists and delivery jobs: a setting's default, and the delivery price's weight
    /// band and code.</summary>
    public class ListsAndDeliveryRuleTests
    {
        [Fact]
        public void ASettingTheServerDidNotSendIsTheDefaultItsDefineBuilds()
        {
            // No response ever set MENU_NOT_SENT, so the object built by this lambda is the one
            // expected back, field for field.
            var menu = ConfigParam.GetJsonObj("MENU_NOT_SENT", () => new MenuConfig { IsFixedRoute = true, IsArticle = false });

            Assert.Equal((true, false), (menu.IsFixedRoute, menu.IsArticle));
        }

        [Fact]
        public async Task AnOrdersWeightBandHoldsItsMaxAndAnAskedBandWinsOverTheKg()
        {
            var server = ApiServer.Start(0);
            try
            {
                // Each price request sends this phone and password, so the customer has to be in
                // the server state, and active, before the first call.
                server.State.Customers["0912000077"] = new Customer { Phone = "0912000077", Password = "p", Active = true };
                var bands = server.State.Seed.Delivery.WeightTypes;
                var route = server.State.Seed.Routes.Single(r => r.RouteCode == "SHIP");
                // Wraps the controller's callbacks in a task: OnError fails it with the error code
                // as the message, and OnComplete completes it. WaitAsync turns a callback that
                // never comes into a test failure after ten seconds.
                async Task<CheckPriceAndSaleOffCodeResponseV5> Price(int weightId, double kg)
                {
                    var done = new TaskCompletionSource<CheckPriceAndSaleOffCodeResponseV5>();
                    await new CheckPriceAndSaleOffCodeV5Controller().SetUrl(server.Url).SetRetry(1).OnSubscribe(new CheckPriceAndSaleOffCodeRequestV5
                    {
                        UserName = "0912000077", Password = "p", CompanyId = 1, RouterId = route.RouteId, SaleCode = "EXPRESS15",
                        WeightId = weightId, Weight = kg, FromCoordinate = new LatLng(21.0287, 105.8524), ToCoordinate = new LatLng(21.0245, 105.8412)
                    }).OnError((code, r) => done.TrySetException(new Exception(code.ToString()))).OnComplete(r => done.TrySetResult(r));
                    return await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
                }

                // WeightId 0 asks for no band, so the kg chooses it: exactly band 0's MaxWeight
                // still costs band 0, and half a kg more costs band 1.
                var atMax = await Price(0, bands[0].MaxWeight);
                var above = await Price(0, bands[0].MaxWeight + 0.5);
                // Asking for band 1 by id beats the 1 kg weight, which alone would not reach band
                // 1.
                var asked = await Price(bands[1].Id, 1);

                Assert.Equal((bands[0].Surcharge, bands[1].Surcharge, bands[1].Surcharge), (atMax.WeightFee, above.WeightFee, asked.WeightFee));
                Assert.Equal((PromotionStatus.Valid, "EXPRESS15"), (atMax.SaleCodeStatus, atMax.ChildPrices.Single().SuggestSaleCode));
            }
            finally
            {
                // Runs even when an assert or the ten-second wait throws, so the server is always
                // stopped.
                server.Stop();
            }
        }
    }
}
