/*
 * Wraps a remote HTTP reporting API whose base address comes from the "OnereportAPI" configuration
 * key, giving typed calls for transactions, deposits, menus, roles, users, settlements, limitasi,
 * tank deliveries, tanks and Terra data. Every call takes the same path: create a fresh HttpClient
 * with its own timeout, serialize a filter or entity with Newtonsoft.Json, send it to the base
 * address plus a relative route, read the body as a string, then either deserialize it or return
 * an empty or default object depending on the status and body. The only state shared between calls
 * is the configuration and the base address read once in the constructor. Protected routes take a
 * bearer token from the caller. AddSetoran chains into SaveDepositDetail, so the deposit header is
 * always posted before its detail.
 */
using BOSSDashboard.ServiceModel.Model;
using BOSSDashboard.ServiceModel.Response.DashboardSKDto;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BOSSDashboard.ServiceApi
{
    /// <summary>
    /// Holds no per-request state. Each method creates and disposes its own HttpClient, so headers
    /// added to DefaultRequestHeaders reach only that method's single request, and a token passed
    /// to one call never carries into another. Apart from the two fields set at construction,
    /// nothing is stored, so one instance can serve any number of calls in any order.
    /// </summary>
    public class DataRequest
    {
        /// <summary>
        /// Read only by the constructor and GetTokenAsync; every HTTP method depends on it
        /// indirectly through UrlOneReport.
        /// </summary>
        private readonly IConfiguration _config;
        /// <summary>
        /// Base address that every route is appended to by plain string concatenation, so the
        /// configured value must end with a slash. A value ending in "api/" gives
        /// "api/deposit/getdeposit", while one ending in "api" gives "apideposit/getdeposit".
        /// </summary>
        private string UrlOneReport;
        public DataRequest(IConfiguration config)
        {
            _config = config;
            // When config is null, or the key is missing and Value is null, UrlOneReport stays
            // null. Concatenating null yields just the relative route, which new Uri rejects with
            // UriFormatException, so every HTTP method then fails before anything is sent.
            if(_config != null)
            {
                UrlOneReport = _config.GetSection("OnereportAPI").Value;
            }
        }
        /// <summary>
        /// Builds a LoginUser from the configured OnereportUser and OnereportPassword and returns
        /// whatever DataAccess.GetToken yields for it.
        /// </summary>
        public async Task<string> GetTokenAsync() {
            // Credentials are read at call time rather than in the constructor. A missing
            // OnereportUser or OnereportPassword key leaves that LoginUser field null. A null
            // _config fails here with NullReferenceException.
            DataAccess conn = new DataAccess(_config);
            LoginUser login = new LoginUser();
            login.userName = _config.GetSection("OnereportUser").Value;
            login.password = _config.GetSection("OnereportPassword").Value;
            return await conn.GetToken(login);
        }
        /// <summary>
        /// Posts a ReportFilter to dashboardsk/gettransactionsk and returns the decoded
        /// TransactionsSK list. Its 260-second timeout is the longest in the class. When the
        /// timeout expires, SendAsync throws TaskCanceledException, which the catch passes on
        /// unchanged. A NotFound status or an empty body yields the empty list created below rather
        /// than null.
        /// </summary>
        public async Task<List<ServiceModel.Response.DashboardSKDto.TransactionsSK>> gettransactionssk(FilteringReport.ReportFilter ReportFilter)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(260)
                })
                {
                    var _transaction = new List<ServiceModel.Response.DashboardSKDto.TransactionsSK>();
                    // DateFormatString applies to every DateTime in the filter, so a value with a
                    // time of day is sent as year-month-day only and its time is dropped. These
                    // settings are used only for serializing, so dates in the response are parsed
                    // with Newtonsoft defaults.
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "dashboardsk/gettransactionsk"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    // The body is read whatever the status, so the empty-body test below also
                    // applies to error responses.
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    var httpResult = response.StatusCode.ToString();
                    // The status is compared by enum name: 404 gives "NotFound". Any other status
                    // with a non-empty body, such as 500 or 401, falls through to deserialization.
                    // There, a body that is not a JSON array makes DeserializeObject throw, and
                    // the catch rethrows it.
                    if (httpResult == "NotFound" || responsecontent == "" || responsecontent == null)
                    {
                        return _transaction;
                    }
                    else
                    {
                        // A response body of literal JSON null deserializes to null, so this
                        // branch can return null even though the empty-list branch never does.
                        _transaction = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.DashboardSKDto.TransactionsSK>>(responsecontent);
                        return _transaction;
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original exception and stack trace. This catch adds no
                // handling, so callers see timeouts, transport errors and JSON errors exactly as
                // raised.
                throw;
            }
        }
        /// <summary>
        /// Posts a ReportFilter to deposit/getdeposit without any Authorization header. Getdeposit
        /// uses the same route but sends a FilterDeposit body and a bearer token. There is no
        /// try/catch here, so a timeout after 30 seconds or a deserialization error goes straight
        /// to the caller.
        /// </summary>
        public async Task<List<ServiceModel.Response.DepositDto.deposit>> GetSetoran(FilteringReport.ReportFilter ReportFilter)
        {
            var Transaction = new List<ServiceModel.Response.DepositDto.deposit>();
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                // Filter dates are cut to year-month-day, as in gettransactionssk.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "deposit/getdeposit"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                // Same three tests as gettransactionssk in a different order. A null body, a
                // NotFound status or an empty body all return the pre-built empty list.
                if (responsecontent == null || response.StatusCode.ToString() == "NotFound" || responsecontent == "")
                {
                    return Transaction;
                }
                else
                {
                    Transaction = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.DepositDto.deposit>>(responsecontent);
                    return Transaction;
                }
            }
        }
        /// <summary>
        /// Asks dashboardsk/getlastdatasync for one site's sync information. The site goes in the
        /// query string and the POST body is an empty JSON-typed string, because the route takes
        /// its input only from the query. On NotFound or an empty body, it returns a new
        /// SiteDataInfo with default member values rather than null. Callers therefore cannot tell
        /// a missing site from one whose data happens to be all defaults.
        /// </summary>
        public async Task<SiteDataInfo> GetLastSyncData(string site, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(60)
                })
                {
                    var _SiteDataInfo = new SiteDataInfo();
                    string json = "";
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The bearer header sits on this call's own client, so it applies to this one
                    // request only.
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    // site is interpolated as-is, so a value containing &, # or = changes the
                    // query the server receives. A plain site code passes through unchanged.
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"dashboardsk/getlastdatasync?site={site}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (responsecontent == null || response.StatusCode.ToString() == "NotFound" || responsecontent == "")
                    {
                        return _SiteDataInfo;
                    }
                    else
                    {
                        _SiteDataInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<SiteDataInfo>(responsecontent);
                        return _SiteDataInfo;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows as-is, so a 60-second timeout surfaces as TaskCanceledException.
                throw;
            }
        }
        /// <summary>
        /// Fetches the menu list from menuboss/GetMenuByToken. The token is sent twice: as the
        /// bearer header and in the query string, where it is inserted unescaped. The request is a
        /// GET that still carries an empty JSON content. There is no try/catch, so failures
        /// propagate.
        /// </summary>
        public async Task<List<Menu>> GetActiveMenu(string token)
        {
            var _GetMenuList = new List<Menu>();
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                string json = "";
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"menuboss/GetMenuByToken?token={token}"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                // NotFound, a null body or an empty body give a fresh empty list. Any other status
                // with a body, 500 included, is deserialized as a Menu list.
                if (responsecontent == null || response.StatusCode.ToString() == "NotFound" || responsecontent == "")
                {
                    return new List<Menu>();
                }
                else
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Menu>>(responsecontent);
                }
            }
        }
        /// <summary>
        /// Posts a FilterDeposit to deposit/getdeposit with a bearer token and returns the deposit
        /// list. Dates in the filter are reduced to year-month-day. NotFound or an empty body
        /// return the empty list, and the catch only rethrows.
        /// </summary>
        public async Task<List<ServiceModel.Response.DepositDto.deposit>> Getdeposit(FilteringReport.FilterDeposit Report, string Token)
        {
            var Transaction = new List<ServiceModel.Response.DepositDto.deposit>();
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(Report, settings);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Token);
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "deposit/getdeposit"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // As in GetSetoran, only NotFound and an empty body are treated as "no data".
                    // Every other status reaches the deserializer.
                    if (responsecontent == null || response.StatusCode.ToString() == "NotFound" || responsecontent == "")
                    {
                        return Transaction;
                    }
                    else
                    {
                        Transaction = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.DepositDto.deposit>>(responsecontent);
                        return Transaction;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Posts a FilterDeposit to deposit/getlastdeposit and returns lastdeposit records. The
        /// 240-second timeout leaves room for a slow server query, and its expiry surfaces as
        /// TaskCanceledException through the rethrowing catch.
        /// </summary>
        public async Task<List<ServiceModel.Response.DepositDto.lastdeposit>> GetLastDeposit(FilteringReport.FilterDeposit Report, string Token)
        {
            var Transaction = new List<ServiceModel.Response.DepositDto.lastdeposit>();
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(240)
                })
                {
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(Report, settings);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Token);
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "deposit/getlastdeposit"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // This is the negation of the test in Getdeposit. It deserializes only when
                    // the body is non-null, non-empty and the status is not NotFound; every other
                    // case falls through to the empty list below.
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        Transaction = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.DepositDto.lastdeposit>>(responsecontent);
                        return Transaction;
                    }
                    return Transaction;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Saves a deposit in two requests, the header first and the detail second. The detail is
        /// only sent if the header call returned a success status with a non-empty body.
        /// Returns 1 only when both succeed, and 0 otherwise.
        /// </summary>
        public async Task<int> AddSetoran(ServiceModel.Response.DepositDto.DepositData _Deposit, string siteCode)
        {
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                // These three assignments change the caller's DepositData in place, so its header
                // date and both site fields keep these values even when the requests fail.
                // DateTime.Now is local time. The header is serialized with default Newtonsoft
                // settings, so its date goes out in full ISO 8601 form with the time of day, while
                // the detail's dates use the seconds-only format in SaveDepositDetail.
                _Deposit._transactiondepositData.date = DateTime.Now;
                _Deposit._transactiondepositData.site = siteCode;
                // The detail's site is set before the header is sent, so the detail object is
                // already complete when SaveDepositDetail receives it.
                _Deposit._transactiondepositdetailData.site = siteCode;
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(_Deposit._transactiondepositData);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "deposit/insertdeposit"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                // There is no try/catch around the header request, so a timeout or transport error
                // here reaches the caller as an exception. Any failure inside SaveDepositDetail
                // instead comes back as 0.
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                // This checks IsSuccessStatusCode rather than comparing against NotFound, so any
                // non-2xx status stops the chain. A 2xx response with an empty body, such as 204,
                // also returns 0 without sending the detail.
                if (responsecontent != null && response.IsSuccessStatusCode && responsecontent != "")
                {
                    // If the header insert succeeded but this returns 0, the method returns 0 and
                    // nothing here reverses the header insert. A repeat call posts the header
                    // again.
                    var saveDetail = await SaveDepositDetail(_Deposit._transactiondepositdetailData);
                    return saveDetail;
                }
                return 0;
            }
        }
        /// <summary>
        /// Posts one deposit detail. Returns 1 for a success status with a non-empty body, and
        /// 0 otherwise. Unlike the other methods, any exception is swallowed and also returns 0.
        /// </summary>
        public async Task<int> SaveDepositDetail(ServiceModel.Response.DepositDto.transactiondepositdetailData _dep)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    // The explicit format keeps the time of day to the second. A DateTime at
                    // 14:05:09.750 is written as its year-month-day followed by 14:05:09, so the
                    // milliseconds are dropped.
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(_dep, settings);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "deposit/insertdepositdetail"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // Same success rule as the header request in AddSetoran: a 2xx status and a
                    // non-empty body.
                    if (responsecontent != null && response.IsSuccessStatusCode && responsecontent != "")
                    {
                        return 1;
                    }
                    return 0;
                }
            }
            catch (Exception)
            {
                // Because this catch returns 0, a 30-second timeout or a bad base address cannot
                // be told apart from a request the server rejected.
                return 0;
            }
        }
        /// <summary>
        /// Reads the role list from userroleboss/getrole with a bearer GET. There is no try/catch,
        /// so exceptions propagate.
        /// </summary>
        public async Task<List<ServiceModel.Response.UserRole>> GetUserRole(string token)
        {
            List<ServiceModel.Response.UserRole> _UserRole = new List<ServiceModel.Response.UserRole>();
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                string json = "";
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"userroleboss/getrole"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                // Only status 500 ("InternalServerError") counts as failure here. Any other
                // status, including 401, 404 or 503 ("ServiceUnavailable"), sends the body to
                // DeserializeObject. An error body that is not a JSON array then throws to the
                // caller, and an empty body is not filtered out first.
                if (response.StatusCode.ToString() != "InternalServerError")
                {
                    _UserRole = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.UserRole>>(responsecontent);
                    return _UserRole;
                }
                else
                {
                    return _UserRole;
                }
            }
        }
        /// <summary>
        /// Returns 1 for a success status, and 0 for any other, including 4xx responses. The
        /// response body is not read for the result.
        /// </summary>
        public async Task<int> SaveUserRole(ServiceModel.Response.UserRole role, string token)
        {
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                // The role is serialized with default settings, so any dates keep their full ISO
                // 8601 form.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(role);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"userroleboss/insertrole"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                // There is no try/catch, so a timeout after 30 seconds throws to the caller rather
                // than returning 0.
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                if (response.IsSuccessStatusCode)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same pattern as GetUserRole for userroleboss/getrolemenuboss. A 500 status returns the
        /// empty list, and every other status is deserialized as a RoleMenuBoss list.
        /// </summary>
        public async Task<List<ServiceModel.Response.RoleMenuBoss>> GetRoleMenuBoss(string token)
        {
            List<ServiceModel.Response.RoleMenuBoss> _RoleMenuBoss = new List<ServiceModel.Response.RoleMenuBoss>();
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                string json = "";
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"userroleboss/getrolemenuboss"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                if (response.StatusCode.ToString() != "InternalServerError")
                {
                    _RoleMenuBoss = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.RoleMenuBoss>>(responsecontent);
                    return _RoleMenuBoss;
                }
                return _RoleMenuBoss;
            }
        }
        /// <summary>
        /// Lists users for one site from users/getusersboss with a POST whose empty body carries
        /// nothing. The site sits unescaped in the query, and only a 500 status returns the empty
        /// list.
        /// </summary>
        public async Task<List<Users>> GetUsers(string site,string token)
        {
            List<Users> _Users = new List<Users>();
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                string json = "";
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"users/getusersboss?site={site}"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                string responsecontent = response.Content.ReadAsStringAsync().Result;
                if (response.StatusCode.ToString() != "InternalServerError")
                {
                    _Users = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Users>>(responsecontent);
                    return _Users;
                }
                return _Users;
            }
        }
        /// <summary>
        /// Returns 1 for a success status, and 0 for any other.
        /// </summary>
        public async Task<int> InsertUsers(Users users, string token)
        {
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                // Forces status to true on the caller's Users object before serializing. Every
                // inserted user is therefore sent as active whatever the caller set, and the
                // caller's object keeps true afterwards.
                users.status = true;
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(users);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"users/insertusersboss"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                if (response.IsSuccessStatusCode)
                {
                    return 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Returns 1 for a success status, and 0 for any other. The body is not
        /// inspected.
        /// </summary>
        public async Task<int> UpdateUsers(UsersUpdate users, string token)
        {
            using (HttpClient client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            })
            {
                // Unlike InsertUsers, no field is overridden; the UsersUpdate goes out exactly as
                // given, with default serializer settings.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(users);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"users/updateusersboss"));
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                // There is no try/catch, so a timeout throws instead of returning 0.
                HttpResponseMessage response = await client.SendAsync(requestMessage);
                if (response.IsSuccessStatusCode)
                {
                    return 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Posts a ReportFilter to report/gettransactionshistory with the shortest timeout in the
        /// class, 20 seconds, and no bearer token. Filter dates are reduced to year-month-day.
        /// </summary>
        public async Task<List<ServiceModel.Response.Transactions>> GetTransaksi(FilteringReport.ReportFilter ReportFilter)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(20)
                })
                {
                    var _Transactions = new List<ServiceModel.Response.Transactions>();
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "report/gettransactionshistory"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    var httpResult = response.StatusCode.ToString();
                    // Both 500 and 404 return the empty list. Other statuses are deserialized
                    // without any empty-body check, unlike gettransactionssk, so an empty success
                    // body also goes to DeserializeObject.
                    if (httpResult == "InternalServerError" || httpResult == "NotFound" || httpResult == null)
                    {
                        return _Transactions;
                    }
                    else
                    {
                        _Transactions = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.Transactions>>(responsecontent);
                        return _Transactions;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Posts a ReportFilter to settlement/GetSettlements with a bearer token. The empty
        /// JsonSerializerSettings leave Newtonsoft's default date output, ISO 8601 with the time of
        /// day. gettransactionssk sends the same filter type cut to year-month-day. Only a 500
        /// status yields the empty list.
        /// </summary>
        public async Task<List<Settlement>> GetSettlement(FilteringReport.ReportFilter ReportFilter, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var settlement = new List<Settlement>();
                    var settings = new JsonSerializerSettings { };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "settlement/GetSettlements"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        settlement = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Settlement>>(responsecontent);
                        return settlement;
                    }
                    return settlement;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Overload that reads one settlement. The id goes in the query of settlement/get and the
        /// POST body is empty. Because id is an int, interpolation yields only digits and an
        /// optional minus sign, so the query needs no escaping. A 500 status returns a new
        /// Settlement with default values rather than null.
        /// </summary>
        public async Task<Settlement> GetSettlement(int id, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var settlement = new Settlement();
                    string json = "";
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"settlement/get?id={id}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        settlement = Newtonsoft.Json.JsonConvert.DeserializeObject<Settlement>(responsecontent);
                        return settlement;
                    }
                    return settlement;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Posts a FilterLimitasi to limitasi/getlimitasi with default date serialization. A 500
        /// status returns the empty list; any other status is deserialized as a Limitasi list.
        /// </summary>
        public async Task<List<Limitasi>> Getlimitasi(FilteringReport.FilterLimitasi ReportFilter, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var result = new List<Limitasi>();
                    var settings = new JsonSerializerSettings { };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "limitasi/getlimitasi"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    { 
                        result = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Limitasi>>(responsecontent);
                        return result;
                    }
                    return result;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Overload that reads one Limitasi by int id from limitasi/getlimitasibyid using POST.
        /// GetLimitConfigById reaches a route differing only in letter case, using GET, a string id
        /// and the LimitasiConfig type.
        /// </summary>
        public async Task<Limitasi> Getlimitasi(int id, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var result = new Limitasi();
                    string json = "";
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"limitasi/getlimitasibyid?id={id}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // A 500 status gives a default Limitasi. Any other status, including 404, is
                    // deserialized, so a non-JSON error body throws through the catch.
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        result = Newtonsoft.Json.JsonConvert.DeserializeObject<Limitasi>(responsecontent);
                        return result;
                    }
                    return result;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Posts a ReportFilter to tankdeliverysk/gettankdelivery with default date output and a
        /// 30-second timeout. Only a 500 status returns the empty list.
        /// </summary>
        public async Task<List<TankDeliverySK>> GetTankDelivery(FilteringReport.ReportFilter ReportFilter, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var res = new List<TankDeliverySK>();
                    var settings = new JsonSerializerSettings { };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "tankdeliverysk/gettankdelivery"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        res = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TankDeliverySK>>(responsecontent);
                        return res;
                    }
                    return res;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same route family as GetTankDelivery but for a FilterLoosingPeriod on
        /// tankdeliverysk/gettankdeliveryperiod. The timeout is raised to 90 seconds. Only a 500
        /// status returns the empty list.
        /// </summary>
        public async Task<List<TankDeliverySK>> GetTankDeliveryPeriod(FilteringReport.FilterLoosingPeriod ReportFilter, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(90)
                })
                {
                    var res = new List<TankDeliverySK>();
                    var settings = new JsonSerializerSettings { };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(ReportFilter, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "tankdeliverysk/gettankdeliveryperiod"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        res = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TankDeliverySK>>(responsecontent);
                        return res;
                    }
                    return res;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads one TankDeliverySK by int id with a GET to tankdeliverysk/get. On a 500 status it
        /// returns a default object rather than null.
        /// </summary>
        public async Task<TankDeliverySK> GetTankDeliveryById(int id, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var res = new TankDeliverySK();
                    string json = "";
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"tankdeliverysk/get?id={id}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode.ToString() != "InternalServerError")
                    {
                        res = Newtonsoft.Json.JsonConvert.DeserializeObject<TankDeliverySK>(responsecontent);
                        return res;
                    }
                    return res;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists tanks for a site with a GET to tank/gettank, with the site unescaped in the query.
        /// </summary>
        public async Task<List<Tank>> GetDataTank(string site, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var _Tank = new List<Tank>();
                    string json = "";
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"tank/gettank?site={site}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // This uses the NotFound and empty-body test rather than the 500 test, so a
                    // 500 response with a body is deserialized and can throw, while a 404 gives
                    // the empty list.
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        _Tank = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tank>>(responsecontent);
                        return _Tank;
                    }
                    return _Tank;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a FilterPeriod with only Site set and posts it to terra/getterraall. Every other
        /// FilterPeriod member goes out with its default value, and any DateTime among them is
        /// written as year-month-day. NotFound or an empty body return the empty list.
        /// </summary>
        public async Task<List<ServiceModel.Response.Terra>> GetTerra(string site, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    ServiceModel.Model.FilteringReport.FilterPeriod FilterPeriod = new ServiceModel.Model.FilteringReport.FilterPeriod();
                    FilterPeriod.Site = site;
                    var _Terra = new List<ServiceModel.Response.Terra>();
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(FilterPeriod, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"terra/getterraall"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        _Terra = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.Terra>>(responsecontent);
                        return _Terra;
                    }
                    return _Terra;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the same single-site FilterPeriod body as GetTerra but also puts site in the query
        /// of terra/getterra, and decodes a single Terra. NotFound or an empty body return a
        /// default Terra rather than null.
        /// </summary>
        public async Task<ServiceModel.Response.Terra> GetTerraSite(string site, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    ServiceModel.Model.FilteringReport.FilterPeriod FilterPeriod = new ServiceModel.Model.FilteringReport.FilterPeriod();
                    FilterPeriod.Site = site;
                    var _Terra = new ServiceModel.Response.Terra();
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(FilterPeriod, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"terra/getterra?site={site}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        _Terra = Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceModel.Response.Terra>(responsecontent);
                        return _Terra;
                    }
                    return _Terra;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the limit configuration for a site with a GET to limitasi/GetLimitasiSite. The
        /// site is in the query, and a FilterLimitasi body carries the same site. The timeout is 60
        /// seconds. NotFound or an empty body return the empty list.
        /// </summary>
        public async Task<List<ServiceModel.Response.LimitasiConfig>> GetLimitConfig(string site, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(60)
                })
                {
                    FilteringReport.FilterLimitasi FilterLimitasi = new FilteringReport.FilterLimitasi();
                    FilterLimitasi.Site = site;
                    var _LimitasiConfig = new List<ServiceModel.Response.LimitasiConfig>();
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(FilterLimitasi, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"limitasi/GetLimitasiSite?site={site}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        _LimitasiConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceModel.Response.LimitasiConfig>>(responsecontent);
                        return _LimitasiConfig;
                    }
                    return _LimitasiConfig;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads one LimitasiConfig by id with a GET. The FilterLimitasi body is left entirely at
        /// its default values, so only the id in the query selects the record. Because id is a
        /// string, it is inserted unescaped, and an empty id yields an empty query value.
        /// </summary>
        public async Task<ServiceModel.Response.LimitasiConfig> GetLimitConfigById(string id, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(60)
                })
                {
                    FilteringReport.FilterLimitasi FilterLimitasi = new FilteringReport.FilterLimitasi();
                    var _LimitasiConfig = new ServiceModel.Response.LimitasiConfig();
                    var settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd" };
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(FilterLimitasi, settings);
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + $"limitasi/GetLimitasibyId?id={id}"));
                    var requestMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.SendAsync(requestMessage);
                    string responsecontent = response.Content.ReadAsStringAsync().Result;
                    // NotFound or an empty body return a default LimitasiConfig rather than null.
                    // Any other status with a body is deserialized, so a JSON null body still
                    // yields null.
                    if (responsecontent != null && response.StatusCode.ToString() != "NotFound" && responsecontent != "")
                    {
                        _LimitasiConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceModel.Response.LimitasiConfig>(responsecontent);
                        return _LimitasiConfig;
                    }
                    return _LimitasiConfig;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
