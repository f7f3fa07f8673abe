/*
 * Holds the API's reply shapes: the login reply, whose token sits at loginData.token, and the
 * terra, limit config, role, role-menu link and transaction history records, each read by site or
 * id.
 */
using System;

namespace BOSSDashboard.ServiceModel.Response
{
    public class Loginresponse
    {
        public LoginData loginData { get; set; }
    }

    public class LoginData
    {
        public string token { get; set; }
    }

    public class Terra
    {
        public int id { get; set; }
        public string site { get; set; }
    }

    public class LimitasiConfig
    {
        public int id { get; set; }
        public string site { get; set; }
    }

    public class UserRole
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Each link joins one role to one menu, so role 1, which has two menus, takes two links.
    /// </summary>
    public class RoleMenuBoss
    {
        public int roleId { get; set; }
        public int menuId { get; set; }
    }

    public class Transactions
    {
        public int id { get; set; }
        public string site { get; set; }
        public DateTime date { get; set; }
    }
}
