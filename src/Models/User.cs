/*
 * Holds the login response data: user identity, role, token, client address, icon, grant type,
 * product, message and a success flag.
 */
using System;

namespace CbManager7.Models
{
    /// <summary>
    /// 用户类, 用户存放登陆信息
    /// </summary>
    public class User
    {
        public string user_id { get; set; } // 业务用户id
        public string nickname { get; set; } 
        public int role { get; set; }
        public string shortName { get; set; }
        public string oid { get; set; }
        public string token { get; set; }
        public string ip { get; set; }
        public string icon { get; set; }
        public string message { get; set; }
        public string grantType { get; set; }
        public Boolean success { get; set; }
        public string product { get; set; }
    }
}
