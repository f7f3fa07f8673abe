/*
 * Holds SK transaction and tank delivery records as the reports return them, each with a numeric
 * id, a site code and a timestamp.
 */
using System;

namespace BOSSDashboard.ServiceModel.Response.DashboardSKDto
{
    public class TransactionsSK
    {
        public int id { get; set; }
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class TankDeliverySK
    {
        public int id { get; set; }
        public string site { get; set; }
        public DateTime date { get; set; }
    }
}
