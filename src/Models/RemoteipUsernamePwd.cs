/*
 * One remote host entry: IP address, user name and password, as listed in EndSave.ipNamePwdList.
 */
namespace CbManager7.Models
{
    public class RemoteipUsernamePwd
    {
        public string remoteIp { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }
}
