// Stand-in for the reporting web API that the configuration key OnereportAPI points at, which
// can't be had here. It serves the routes that DataAccess and DataRequest call, from records kept
// in memory and loaded at start from data.json beside the program; what a client saves lives until
// the process ends. Bearer tokens are checked only where roles and users are saved.
using BOSSDashboard.ServiceModel.Model;
using BOSSDashboard.ServiceModel.Response;
using BOSSDashboard.ServiceModel.Response.DashboardSKDto;
using BOSSDashboard.ServiceModel.Response.DepositDto;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ReportApi
{
    /// <summary>
    /// The records of data.json, one list per kind.
    /// </summary>
    public class Store
    {
        public List<Users> users { get; set; }
        public List<UserRole> roles { get; set; }
        public List<Menu> menus { get; set; }
        public List<RoleMenuBoss> roleMenus { get; set; }
        public List<TransactionsSK> transactionsSK { get; set; }
        public List<Transactions> transactions { get; set; }
        public List<deposit> deposits { get; set; }
        public List<transactiondepositdetailData> depositDetails { get; set; } = new List<transactiondepositdetailData>();
        public List<Settlement> settlements { get; set; }
        public List<Limitasi> limitasi { get; set; }
        public List<LimitasiConfig> limitasiConfig { get; set; }
        public List<TankDeliverySK> tankDeliveries { get; set; }
        public List<Tank> tanks { get; set; }
        public List<Terra> terra { get; set; }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the app with its routes over the records of data.json. It listens where --urls
        /// says once it is started.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            var tokens = new Dictionary<string, Users>();
            var app = WebApplication.CreateBuilder(args).Build();

            bool SignedIn(HttpRequest request)
            {
                return tokens.ContainsKey(request.Headers.Authorization.ToString().Replace("Bearer ", ""));
            }

            void MapFilter<T>(string path, List<T> records, Func<T, string> site, Func<T, DateTime> date)
            {
                app.MapPost(path, async (HttpRequest request) =>
                {
                    var filter = await Read<FilteringReport.ReportFilter>(request);
                    lock (store)
                    {
                        return Reply(records.Where(r => Matches(filter, site(r), date(r))).ToList());
                    }
                });
            }

            app.MapPost("auth/login", async (HttpRequest request) =>
            {
                var login = await Read<LoginUser>(request);
                lock (store)
                {
                    var user = store.users.FirstOrDefault(u => u.userName == login.userName && u.password == login.password);
                    if (user == null)
                    {
                        return Results.Content("{\"message\":\"wrong user name or password\"}", "application/json", Encoding.UTF8, StatusCodes.Status401Unauthorized);
                    }
                    var token = Guid.NewGuid().ToString("N");
                    tokens[token] = user;
                    return Reply(new Loginresponse { loginData = new LoginData { token = token } });
                }
            });
            app.MapGet("menuboss/GetMenuByToken", (string token) =>
            {
                lock (store)
                {
                    if (!tokens.TryGetValue(token, out var user))
                    {
                        return Results.Unauthorized();
                    }
                    var menuIds = store.roleMenus.Where(l => l.roleId == user.roleId).Select(l => l.menuId).ToList();
                    return Reply(store.menus.Where(m => menuIds.Contains(m.id)).ToList());
                }
            });

            app.MapGet("userroleboss/getrole", () => { lock (store) return Reply(store.roles); });
            app.MapPost("userroleboss/insertrole", async (HttpRequest request) =>
            {
                var role = await Read<UserRole>(request);
                lock (store)
                {
                    if (!SignedIn(request))
                    {
                        return Results.Unauthorized();
                    }
                    role.id = NextId(store.roles, r => r.id);
                    store.roles.Add(role);
                    return Reply(role);
                }
            });
            app.MapGet("userroleboss/getrolemenuboss", () => { lock (store) return Reply(store.roleMenus); });

            app.MapPost("users/getusersboss", (string site) => { lock (store) return Reply(store.users.Where(u => u.site == site).ToList()); });
            app.MapPost("users/insertusersboss", async (HttpRequest request) =>
            {
                var user = await Read<Users>(request);
                lock (store)
                {
                    if (!SignedIn(request))
                    {
                        return Results.Unauthorized();
                    }
                    user.id = NextId(store.users, u => u.id);
                    store.users.Add(user);
                    return Reply(user);
                }
            });
            app.MapPost("users/updateusersboss", async (HttpRequest request) =>
            {
                var update = await Read<UsersUpdate>(request);
                lock (store)
                {
                    if (!SignedIn(request))
                    {
                        return Results.Unauthorized();
                    }
                    var user = store.users.FirstOrDefault(u => u.id == update.id);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }
                    user.roleId = update.roleId;
                    user.status = update.status;
                    return Reply(user);
                }
            });

            MapFilter("dashboardsk/gettransactionsk", store.transactionsSK, t => t.site, t => t.date);
            MapFilter("report/gettransactionshistory", store.transactions, t => t.site, t => t.date);
            app.MapPost("dashboardsk/getlastdatasync", (string site) =>
            {
                lock (store)
                {
                    var dates = store.transactionsSK.Where(t => t.site == site).Select(t => t.date).ToList();
                    return dates.Count == 0 ? Results.NotFound() : Reply(new SiteDataInfo { site = site, lastSync = dates.Max() });
                }
            });

            MapFilter("deposit/getdeposit", store.deposits, d => d.site, d => d.date);
            app.MapPost("deposit/getlastdeposit", async (HttpRequest request) =>
            {
                var filter = await Read<FilteringReport.ReportFilter>(request);
                lock (store)
                {
                    var last = store.deposits
                        .Where(d => Matches(filter, d.site, d.date))
                        .OrderByDescending(d => d.date)
                        .Take(1)
                        .Select(d => new lastdeposit { site = d.site, date = d.date });
                    return Reply(last.ToList());
                }
            });
            app.MapPost("deposit/insertdeposit", async (HttpRequest request) =>
            {
                var header = await Read<transactiondepositData>(request);
                lock (store)
                {
                    var saved = new deposit { id = NextId(store.deposits, d => d.id), site = header.site, date = header.date };
                    store.deposits.Add(saved);
                    return Reply(saved);
                }
            });
            app.MapPost("deposit/insertdepositdetail", async (HttpRequest request) =>
            {
                var detail = await Read<transactiondepositdetailData>(request);
                lock (store)
                {
                    store.depositDetails.Add(detail);
                    return Reply(detail);
                }
            });

            MapFilter("settlement/GetSettlements", store.settlements, s => s.site, s => s.date);
            app.MapPost("settlement/get", (int id) => { lock (store) return OneOrNotFound(store.settlements.FirstOrDefault(s => s.id == id)); });

            app.MapPost("limitasi/getlimitasi", async (HttpRequest request) =>
            {
                var filter = await Read<FilteringReport.FilterLimitasi>(request);
                lock (store)
                {
                    return Reply(store.limitasi.Where(l => l.site == filter.Site).ToList());
                }
            });
            app.MapPost("limitasi/getlimitasibyid", (int id) => { lock (store) return OneOrNotFound(store.limitasi.FirstOrDefault(l => l.id == id)); });
            app.MapGet("limitasi/GetLimitasiSite", (string site) => { lock (store) return Reply(store.limitasiConfig.Where(l => l.site == site).ToList()); });
            app.MapGet("limitasi/GetLimitasibyId", (int id) => { lock (store) return OneOrNotFound(store.limitasiConfig.FirstOrDefault(l => l.id == id)); });

            MapFilter("tankdeliverysk/gettankdelivery", store.tankDeliveries, t => t.site, t => t.date);
            MapFilter("tankdeliverysk/gettankdeliveryperiod", store.tankDeliveries, t => t.site, t => t.date);
            app.MapGet("tankdeliverysk/get", (int id) => { lock (store) return OneOrNotFound(store.tankDeliveries.FirstOrDefault(t => t.id == id)); });

            app.MapGet("tank/gettank", (string site) => { lock (store) return Reply(store.tanks.Where(t => t.site == site).ToList()); });

            app.MapPost("terra/getterraall", async (HttpRequest request) =>
            {
                var filter = await Read<FilteringReport.FilterPeriod>(request);
                lock (store)
                {
                    return Reply(store.terra.Where(t => t.site == filter.Site).ToList());
                }
            });
            app.MapPost("terra/getterra", (string site) => { lock (store) return OneOrNotFound(store.terra.FirstOrDefault(t => t.site == site)); });

            return app;
        }

        private static async Task<T> Read<T>(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
        }

        /// <summary>
        /// A filter matches a record of its site whose day lies from StartDate's day to EndDate's
        /// day, both included.
        /// </summary>
        private static bool Matches(FilteringReport.ReportFilter filter, string site, DateTime date)
        {
            return site == filter.Site && date.Date >= filter.StartDate.Date && date.Date <= filter.EndDate.Date;
        }

        private static IResult Reply(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json");
        }

        private static IResult OneOrNotFound(object value)
        {
            return value == null ? Results.NotFound() : Reply(value);
        }

        private static int NextId<T>(List<T> records, Func<T, int> id)
        {
            return records.Select(id).DefaultIfEmpty().Max() + 1;
        }
    }
}
