/*
 * Holds deposit records and the parts of a deposit to be saved. deposit is a listed record with an
 * id, and lastdeposit is the same without one. DepositData pairs a header with a detail, each a
 * site and a time, in the form AddSetoran takes them.
 */
using System;

namespace BOSSDashboard.ServiceModel.Response.DepositDto
{
    public class deposit
    {
        public int id { get; set; }
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class lastdeposit
    {
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class transactiondepositData
    {
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class transactiondepositdetailData
    {
        public string site { get; set; }
        public DateTime date { get; set; }
    }

    public class DepositData
    {
        public transactiondepositData _transactiondepositData { get; set; }
        public transactiondepositdetailData _transactiondepositdetailData { get; set; }
    }
}
