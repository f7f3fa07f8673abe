/*
 * Checks the failure paths that the client calls rely on. A wrong password or a relative base URL
 * makes login throw, and when every route answers NotFound the calls return empty lists, objects
 * with a null site, or 0 from a save instead of throwing.
 */
using BOSSDashboard.ServiceApi;
using BOSSDashboard.ServiceModel.Model;
using BOSSDashboard.ServiceModel.Response.DepositDto;
using System;
using System.Threading.Tasks;
using Xunit;

namespace ServiceApi.Tests
{
    /// <summary>
    /// The branches the calls rest on: failed log-ins, and NotFound replies.
    /// </summary>
    [Collection("stand-in")]
    public class BranchTests
    {
        private readonly StandIn standIn;

        public BranchTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public async Task LogIn_WrongPasswordAndABadBaseUrlThrow()
        {
            var access = new DataAccess(StandIn.Configuration(standIn.BaseUrl));
            // The ReportApi server answers 401 here; any exception type passes, because
            // ThrowsAnyAsync also accepts derived types.
            await Assert.ThrowsAnyAsync<Exception>(() => access.GetToken(new LoginUser { userName = "user@company.example", password = "wrong" }));

            var relative = new DataAccess(StandIn.Configuration("reports/"));
            // A relative base URL must surface as exactly UriFormatException, because ThrowsAsync
            // rejects subclasses.
            await Assert.ThrowsAsync<UriFormatException>(() => relative.GetToken(new LoginUser { userName = "user@company.example", password = "YOUR_PASSWORD" }));
        }

        [Fact]
        public async Task NotFound_GivesEmptyListsDefaultObjectsAndNoSavedDeposit()
        {
            // Appending missing/ moves every route under a path that the ReportApi server does not
            // map, so each call gets 404 and the made-up token is never checked.
            var request = new DataRequest(StandIn.Configuration(standIn.BaseUrl + "missing/"));
            var filter = new FilteringReport.ReportFilter { Site = "S001", StartDate = new DateTime(2026, 12, 1), EndDate = new DateTime(2026, 12, 31) };
            var depositFilter = new FilteringReport.FilterDeposit { Site = "S001", StartDate = filter.StartDate, EndDate = filter.EndDate };

            Assert.Empty(await request.gettransactionssk(filter));
            Assert.Empty(await request.GetTransaksi(filter));
            Assert.Empty(await request.GetSetoran(filter));
            Assert.Empty(await request.Getdeposit(depositFilter, "token"));
            Assert.Empty(await request.GetLastDeposit(depositFilter, "token"));
            Assert.Empty(await request.GetActiveMenu("token"));
            Assert.Empty(await request.GetDataTank("S001", "token"));
            Assert.Empty(await request.GetTerra("S001", "token"));
            Assert.Empty(await request.GetLimitConfig("S001", "token"));

            Assert.Null((await request.GetLastSyncData("S001", "token")).site);
            Assert.Null((await request.GetTerraSite("S001", "token")).site);
            Assert.Null((await request.GetLimitConfigById("1", "token")).site);

            var data = new DepositData { _transactiondepositData = new transactiondepositData(), _transactiondepositdetailData = new transactiondepositdetailData() };
            // AddSetoran reports a failed save as 0; the empty header and detail never reach a
            // handler.
            Assert.Equal(0, await request.AddSetoran(data, "S001"));
        }
    }
}
