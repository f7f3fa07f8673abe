/*
 * Logs in once with the settings in appsettings.json and passes that token to the menu and
 * last-sync calls. It then lists the site's SK transactions over a day range taken from the
 * command line; that last call takes only the filter and no token.
 */
using BOSSDashboard.ServiceApi;
using BOSSDashboard.ServiceModel.Model;
using Microsoft.Extensions.Configuration;
using System;
using System.Threading.Tasks;

namespace Example
{
    /// <summary>
    /// Logs in to the reporting API named by appsettings.json and prints the token, the user's
    /// menus, the site's last sync and its SK transactions between two dates.
    /// </summary>
    public class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // Any count other than site, start and end prints the usage and exits with 1 before
            // any configuration is read.
            if (args.Length != 3)
            {
                Console.WriteLine("usage: SITE START-DATE END-DATE, for example S001 2026-12-01 2026-12-31");
                return 1;
            }
            // The JSON file is looked up beside the built program, not in the working directory,
            // and because it is not marked optional a missing file throws here.
            var config = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
            var request = new DataRequest(config);

            string token = await request.GetTokenAsync();
            Console.WriteLine("token: " + token);
            foreach (var menu in await request.GetActiveMenu(token))
            {
                Console.WriteLine("menu: " + menu.name);
            }
            var sync = await request.GetLastSyncData(args[0], token);
            // A null site is how the call reports that nothing was found, so the time is printed
            // only when a site is present.
            Console.WriteLine("last sync of " + args[0] + ": " + (sync.site == null ? "none" : sync.lastSync.ToString("yyyy-MM-dd HH:mm:ss")));

            // DateTime.Parse reads the text by the current culture and throws FormatException on
            // text it cannot read.
            var filter = new FilteringReport.ReportFilter { Site = args[0], StartDate = DateTime.Parse(args[1]), EndDate = DateTime.Parse(args[2]) };
            var transactions = await request.gettransactionssk(filter);
            Console.WriteLine("SK transactions from " + args[1] + " to " + args[2] + ": " + transactions.Count);
            foreach (var transaction in transactions)
            {
                Console.WriteLine("  " + transaction.id + " " + transaction.site + " " + transaction.date.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return 0;
        }
    }
}
