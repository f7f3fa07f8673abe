/*
 * Runs each DataRequest and DataAccess call against the ReportApi server and checks exact ids,
 * names and times. The collection fixture shares one server across the run, so a save made by one
 * test is still there for the others. The writes go to site S002 or use new names, which keeps the
 * S001 lists the same whatever order xUnit runs the tests in. xUnit builds a new instance per
 * test, so the constructor makes a fresh DataRequest each time.
 */
using BOSSDashboard.ServiceApi;
using BOSSDashboard.ServiceModel.Model;
using BOSSDashboard.ServiceModel.Response;
using BOSSDashboard.ServiceModel.Response.DepositDto;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ServiceApi.Tests
{
    /// <summary>
    /// The library's calls, made through DataAccess and DataRequest against the
    /// stand-in, asserting what its data.json holds for the input.
    /// </summary>
    [Collection("stand-in")]
    public class DataRequestTests
    {
        /// <summary>
        /// Login tokens are 32 lowercase hex digits, the form that Guid.ToString("N") gives in the
        /// ReportApi server.
        /// </summary>
        private const string TokenPattern = "^[0-9a-f]{32}$";
        private readonly StandIn standIn;
        private readonly DataRequest request;

        public DataRequestTests(StandIn standIn)
        {
            this.standIn = standIn;
            request = new DataRequest(StandIn.Configuration(standIn.BaseUrl));
        }

        /// <summary>
        /// The server compares whole days, so a midnight end date such as Day(10) still includes
        /// records from later on day 10.
        /// </summary>
        private static DateTime Day(int day)
        {
            return new DateTime(2026, 12, day);
        }

        [Fact]
        public async Task LogIn_GivesASessionToken()
        {
            // GetTokenAsync logs in with the configured user, while GetToken takes the credentials
            // directly.
            Assert.Matches(TokenPattern, await request.GetTokenAsync());
            var access = new DataAccess(StandIn.Configuration(standIn.BaseUrl));
            Assert.Matches(TokenPattern, await access.GetToken(new LoginUser { userName = "cashier@company.example", password = "cashier-pass" }));
        }

        [Fact]
        public async Task ActiveMenu_IsTheMenusOfTheLoggedInUsersRole()
        {
            var menus = await request.GetActiveMenu(await request.GetTokenAsync());
            // Only the menus linked to the token's role come back: the default user's role gives
            // two and the cashier's gives one.
            Assert.Equal(new[] { "Dashboard", "Deposit" }, menus.Select(m => m.name));
            var cashier = new DataRequest(StandIn.Configuration(standIn.BaseUrl, "cashier@company.example", "cashier-pass"));
            Assert.Equal(new[] { "Shift report" }, (await cashier.GetActiveMenu(await cashier.GetTokenAsync())).Select(m => m.name));
        }

        [Fact]
        public async Task UserRoles_ListSaveAndRoleMenus()
        {
            var token = await request.GetTokenAsync();
            Assert.Equal(new[] { "Supervisor", "Cashier" }, (await request.GetUserRole(token)).Select(r => r.name));
            // SaveUserRole reports success as 1 and a refused save as 0; the server refuses, with
            // 401, any token it never issued.
            Assert.Equal(1, await request.SaveUserRole(new UserRole { name = "Auditor" }, token));
            Assert.Equal(0, await request.SaveUserRole(new UserRole { name = "Clerk" }, "expired"));
            Assert.DoesNotContain(await request.GetUserRole(token), r => r.name == "Clerk");
            // The server assigns the id as the highest existing id plus one, ignoring any id that
            // was sent.
            Assert.Contains(await request.GetUserRole(token), r => r.name == "Auditor" && r.id > 2);
            var links = await request.GetRoleMenuBoss(token);
            Assert.Equal(new[] { 1, 2 }, links.Where(l => l.roleId == 1).Select(l => l.menuId));
            Assert.Equal(new[] { 3 }, links.Where(l => l.roleId == 2).Select(l => l.menuId));
        }

        [Fact]
        public async Task Users_OfASite_InsertedActive_AndUpdated()
        {
            var token = await request.GetTokenAsync();
            // Only users whose site equals the argument come back; S001 keeps just the default
            // user because the insert below goes to S002.
            Assert.Equal(new[] { "user@company.example" }, (await request.GetUsers("S001", token)).Select(u => u.userName));

            Assert.Equal(0, await request.InsertUsers(new Users { userName = "late@company.example", password = "pw", site = "S002", roleId = 2 }, "expired"));
            Assert.Equal(1, await request.InsertUsers(new Users { userName = "new@company.example", password = "pw", site = "S002", roleId = 2, status = false }, token));
            var added = (await request.GetUsers("S002", token)).Single(u => u.userName == "new@company.example");
            // status was sent as false, and the server stores the body as it reads it, so this
            // passes only if InsertUsers itself marks a new user active.
            Assert.True(added.status);

            // The update uses the id the server assigned, read back through GetUsers.
            Assert.Equal(1, await request.UpdateUsers(new UsersUpdate { id = added.id, roleId = 1, status = false }, token));
            // An id that matches no user gets 404 from the server, which UpdateUsers reports as 0.
            Assert.Equal(0, await request.UpdateUsers(new UsersUpdate { id = 999, roleId = 1 }, token));
            var updated = (await request.GetUsers("S002", token)).Single(u => u.id == added.id);
            Assert.Equal(1, updated.roleId);
            Assert.False(updated.status);
        }

        [Fact]
        public async Task TransactionsSK_OfTheSiteWithinTheDays()
        {
            var list = await request.gettransactionssk(new FilteringReport.ReportFilter { Site = "S001", StartDate = Day(2), EndDate = Day(10) });
            // Day 2 to day 10 are matched by date alone with both ends included, and only S001
            // records count.
            Assert.Equal(new[] { 2, 3 }, list.Select(t => t.id));
        }

        [Fact]
        public async Task TransactionHistory_OfTheSiteWithinTheDays()
        {
            var list = await request.GetTransaksi(new FilteringReport.ReportFilter { Site = "S001", StartDate = Day(1), EndDate = Day(5) });
            Assert.Equal(new[] { 1 }, list.Select(t => t.id));
        }

        [Fact]
        public async Task LastSync_IsTheSitesNewestSKTransaction()
        {
            // The server takes the latest date among S002's SK transactions, here day 8 at 16:20;
            // a site with none gets 404.
            var info = await request.GetLastSyncData("S002", await request.GetTokenAsync());
            Assert.Equal("S002", info.site);
            Assert.Equal(new DateTime(2026, 12, 8, 16, 20, 0), info.lastSync);
        }

        [Fact]
        public async Task Deposits_ByReportFilterAndByDepositFilter()
        {
            var setoran = await request.GetSetoran(new FilteringReport.ReportFilter { Site = "S001", StartDate = Day(1), EndDate = Day(5) });
            Assert.Equal(new[] { 1 }, setoran.Select(d => d.id));
            // Getdeposit takes a FilterDeposit and a token, whereas GetSetoran takes a
            // ReportFilter alone; for S001, days 6 to 12 hold only deposit 2.
            var deposits = await request.Getdeposit(new FilteringReport.FilterDeposit { Site = "S001", StartDate = Day(6), EndDate = Day(12) }, await request.GetTokenAsync());
            Assert.Equal(new[] { 2 }, deposits.Select(d => d.id));
        }

        [Fact]
        public async Task LastDeposit_IsTheNewestMatchingDeposit()
        {
            var last = await request.GetLastDeposit(new FilteringReport.FilterDeposit { Site = "S001", StartDate = Day(1), EndDate = Day(12) }, await request.GetTokenAsync());
            // Of the S001 deposits on days 1 to 12, only the newest, on day 7 at 17:00, comes
            // back, as a one-item list.
            Assert.Equal(Day(7).AddHours(17), Assert.Single(last).date);
        }

        [Fact]
        public async Task SavedDeposit_CarriesTheSiteCode_AndIsListed()
        {
            var data = new DepositData
            {
                _transactiondepositData = new transactiondepositData { site = "other" },
                _transactiondepositdetailData = new transactiondepositdetailData { date = new DateTime(2020, 5, 1, 17, 30, 5) }
            };
            // The header says site "other" and the detail an old time, and the server saves the
            // header's site and date as sent. This passes only if AddSetoran sends the given site
            // code and today's date in place of what the caller set.
            Assert.Equal(1, await request.AddSetoran(data, "S002"));
            var today = await request.Getdeposit(new FilteringReport.FilterDeposit { Site = "S002", StartDate = DateTime.Today, EndDate = DateTime.Today }, await request.GetTokenAsync());
            Assert.Contains(today, d => d.id > 3);
        }

        [Fact]
        public async Task Settlements_ByFilterAndById()
        {
            var token = await request.GetTokenAsync();
            var list = await request.GetSettlement(new FilteringReport.ReportFilter { Site = "S001", StartDate = Day(1), EndDate = Day(5) }, token);
            Assert.Equal(new[] { 1 }, list.Select(s => s.id));
            Assert.Equal("S002", (await request.GetSettlement(3, token)).site);
        }

        [Fact]
        public async Task Limitasi_BySiteAndById()
        {
            var token = await request.GetTokenAsync();
            Assert.Equal(new[] { 1, 2 }, (await request.Getlimitasi(new FilteringReport.FilterLimitasi { Site = "S001" }, token)).Select(l => l.id));
            // Getlimitasi is overloaded: a FilterLimitasi gives a list, and an int id gives one
            // record.
            Assert.Equal("S002", (await request.Getlimitasi(3, token)).site);
        }

        [Fact]
        public async Task LimitConfig_BySiteAndById()
        {
            var token = await request.GetTokenAsync();
            Assert.Equal(new[] { 2 }, (await request.GetLimitConfig("S002", token)).Select(l => l.id));
            // GetLimitConfigById takes its id as a string, unlike the other by-id calls.
            Assert.Equal("S001", (await request.GetLimitConfigById("1", token)).site);
        }

        [Fact]
        public async Task TankDeliveries_ByFilterByPeriodAndById()
        {
            var token = await request.GetTokenAsync();
            var list = await request.GetTankDelivery(new FilteringReport.ReportFilter { Site = "S001", StartDate = Day(1), EndDate = Day(10) }, token);
            Assert.Equal(new[] { 1 }, list.Select(t => t.id));
            // GetTankDeliveryPeriod takes a FilterLoosingPeriod; delivery 2 was left out of the
            // day 1 to 10 list above, so it lies after day 10.
            var period = await request.GetTankDeliveryPeriod(new FilteringReport.FilterLoosingPeriod { Site = "S001", StartDate = Day(10), EndDate = Day(31) }, token);
            Assert.Equal(new[] { 2 }, period.Select(t => t.id));
            Assert.Equal("S002", (await request.GetTankDeliveryById(3, token)).site);
        }

        [Fact]
        public async Task Tanks_OfTheSite()
        {
            var tanks = await request.GetDataTank("S001", await request.GetTokenAsync());
            Assert.Equal(new[] { 1, 2 }, tanks.Select(t => t.id));
        }

        [Fact]
        public async Task Terra_AllOfTheSiteAndItsFirst()
        {
            var token = await request.GetTokenAsync();
            Assert.Equal(new[] { 2, 3 }, (await request.GetTerra("S002", token)).Select(t => t.id));
            // GetTerraSite gives the first of the two S002 records listed above.
            Assert.Equal(2, (await request.GetTerraSite("S002", token)).id);
        }
    }
}
