using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ServiceApi.Tests
{
    /// <summary>
    /// Starts the stand-in for the reporting API once for the run, on a free loopback port, with
    /// its data.json.
    /// </summary>
    public class StandIn : IAsyncLifetime
    {
        private WebApplication app;

        public string BaseUrl { get; private set; }

        public async Task InitializeAsync()
        {
            app = ReportApi.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await app.StartAsync();
            BaseUrl = app.Urls.First() + "/";
        }

        public async Task DisposeAsync()
        {
            await app.DisposeAsync();
        }

        /// <summary>
        /// A configuration as a caller gives it, with OnereportAPI set to the given base URL and
        /// the user that GetTokenAsync logs in with.
        /// </summary>
        public static IConfiguration Configuration(string onereportApi, string user = "user@company.example", string password = "YOUR_PASSWORD")
        {
            return new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "OnereportAPI", onereportApi }, { "OnereportUser", user }, { "OnereportPassword", password } })
                .Build();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
