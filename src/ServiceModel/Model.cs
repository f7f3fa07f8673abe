/*
 * Holds the request and record shapes shared by the API calls: login credentials, report filters,
 * users with their update form, menus, sync info and per-site records. The filters nested in
 * FilteringReport each carry a site with a start and end date, except FilterLimitasi, which has
 * only the site.
 */
using System;

namespace BOSSDashboard.ServiceModel.Model
{
    public class LoginUser
    {
        public string userName { get; set; }
        public string password { get; set; }
    }

    public class FilteringReport
    {
        /// <summary>
        /// The tests pass this filter to gettransactionssk, GetTransaksi, GetSetoran, GetSettlement
        /// and GetTankDelivery.
        /// </summary>
        public class ReportFilter
        {
            public string Site { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
        }

        public class FilterDeposit
        {
            public string Site { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
        }

        public class FilterLoosingPeriod
        {
            public string Site { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
        }

        public class FilterPeriod
        {
            public string Site { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
        }

        public class FilterLimitasi
        {
            public string Site { get; set; }
        }
    }

    /// <summary>
    /// lastSync is not nullable, so callers such as the example recognise a reply with nothing
    /// found by its null site instead.
    /// </summary>
    public class SiteDataInfo
    {
        public string site { get; set; }
        public DateTime lastSync { get; set; }
    }

    public class Menu
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class Users
    {
        public int id { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string site { get; set; }
        public int roleId { get; set; }
        public bool status { get; set; }
    }

    /// <summary>
    /// Holds only the role and status that an update can set, with id picking the user; it has no
    /// field that could change name, password or site.
    /// </summary>
    public class UsersUpdate
    {
        public int id { get; set; }
        public int roleId { get; set; }
        public bool status { get; set; }
    }

    public class Settlement
    {
        public int id { get; set; }
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class Limitasi
    {
        public int id { get; set; }
        public string site { get; set; }
    }

    public class Tank
    {
        public int id { get; set; }
        public string site { get; set; }
    }
}
