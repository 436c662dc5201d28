/*
 * Holds what a login needs: server name, user name, password, whether to remember the credentials
 * and whether to connect over USB link. The USB link setting defaults to false when omitted.
 */
namespace EVVOVEL.Common.Model
{
    public class LoginModel     
    {
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool ShouldRememberCredentials { get; set; }
        public bool ConnectUSBLink { get; set; }

        public LoginModel()
        {
        }

        public LoginModel(string serverName, string userName, string password, bool shouldRememberCredentials, bool connectUSBLink = false)
        {
            ServerName = serverName;
            UserName = userName;
            Password = password;
            ShouldRememberCredentials = shouldRememberCredentials;
            ConnectUSBLink = connectUSBLink;
        }
    }
}
