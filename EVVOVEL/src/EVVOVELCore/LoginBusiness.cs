/*
 * Stores, reads and clears the last login in the app's user settings, and drives server log on and
 * log off, reporting the outcome to the UI through a UIEventHandler. LogOnToServer saves the
 * entered details, checks that the server field is an IP address and calls the SBO login. On
 * success it loads settings into the bootstrapper and saves the details again before signalling
 * success. Failures on every path go back to the same handler, either directly or through
 * ProcessWebError.
 */
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using CyvoVo;
using Obmedor.Core;
using Obmedor.Core.Configuration;
using System.Collections.Generic;
using Obmedor.Core.WebService;

namespace EVVOVELCore
{
    public class LoginBusiness : BaseBusiness
    {
        public static void PutConnectUsbLinkStatus(bool status)
        {
            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            userSettingsManager.PutBoolean("USBConnectStatus", status);
        }

        /// <summary>
        /// Writes trimmed server and user names; a null model is logged and nothing is written.
        /// </summary>
        public static void PutLoginInPreferenceCache(LoginModel loginDetails)
        {
            if (loginDetails == null)
            {
                Logger.Error("LoginModel is NULL");
                return;
            }

            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            userSettingsManager.PutString("ServerName", loginDetails.ServerName.Trim());
            userSettingsManager.PutString("UserName", loginDetails.UserName.Trim());
            // The password is kept only for remember-me; otherwise one kept before is cleared.
            if (loginDetails.ShouldRememberCredentials)
            {
                userSettingsManager.PutString("Password", loginDetails.Password.Trim());
            }
            else
            {
                userSettingsManager.Remove("Password");
            }
            userSettingsManager.PutBoolean("RememberMe", loginDetails.ShouldRememberCredentials);
            userSettingsManager.PutBoolean("USBConnectStatus", loginDetails.ConnectUSBLink);
        }

        /// <summary>
        /// Missing keys fall back to empty strings and false, so the result is never null and a
        /// first run gives an empty form.
        /// </summary>
        public static LoginModel GetLoginFromPreferenceCache()
        {
            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            var loginDetails = new LoginModel();
            loginDetails.ServerName = userSettingsManager.GetString("ServerName", "");
            loginDetails.UserName = userSettingsManager.GetString("UserName", "");
            loginDetails.Password = userSettingsManager.GetString("Password", "");
            loginDetails.ShouldRememberCredentials = userSettingsManager.GetBoolean("RememberMe", false);
            loginDetails.ConnectUSBLink = userSettingsManager.GetBoolean("USBConnectStatus", false);
            return loginDetails;
        }

        public static void RemoveLoginFromPreferenceCache()
        {
            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            userSettingsManager.Remove("ServerName");
            userSettingsManager.Remove("UserName");
            userSettingsManager.Remove("Password");
            userSettingsManager.Remove("RememberMe");
            userSettingsManager.Remove("USBConnectStatus");
        }

        /// <summary>
        /// Any status other than OK is logged and reported as a failed response with no data; OK
        /// yields a default response.
        /// </summary>
        public static void LogOff(UIEventHandler receivedResponse)
        {
            SBOHelper.LogOffSBO((sender, e) =>
            {
                var statusCode = e.StatusCode;
                if (statusCode != ResponseCode.OK)
                {
                    Logger.Error(statusCode.ToString());
                    receivedResponse(null, new UIResponseArgs((List<BaseModel>)null, false));
                }
                else
                {
                    receivedResponse(null, new UIResponseArgs());
                }
            });
        }

        /// <summary>
        /// Each outcome reaches uiHandler once: an alert response for a null model, a web error for
        /// a bad server format or a failed call, or a default response on success.
        /// </summary>
        public static void LogOnToServer(LoginModel loginDetails, UIEventHandler uiHandler)
        {
            if (loginDetails == null)
            {
                Logger.Error("LoginModel is NULL");
                var result = new UIResponseArgs();
                result.Result.IsSuccess = false;
                result.Result.AlertMessage = ResourceStringConstants.LOGON_AUTHENTICATION_ERROR;
                result.Result.AlertTitle = ResourceStringConstants.LOGON_AUTHENTICATION_ALERT_TITLE;
                uiHandler(null, result);
                return;
            }
            // Both alarm data references are reset to empty before each logon attempt.
            AlarmBusiness.AlarmMoreDataRef = string.Empty;
            AlarmBusiness.UpdatedAlarmMoreDataRef = string.Empty;
            // Details are saved before validation, so even a rejected server entry is kept for the
            // next form.
            PutLoginInPreferenceCache(loginDetails);


            // A server name that fails the IP format check is reported as InvalidServerIpFormat
            // without contacting the server.
            if (!FieldValidation.EvaluateIpAddressFormat(loginDetails.ServerName))
            {
                var bwsEventArgs = new BWSEventArgs()
                {
                    StatusCode = ResponseCode.InvalidServerIpFormat
                };

                ProcessWebError(bwsEventArgs, uiHandler);
                return;
            }
            SBOHelper.LoginSBO((sender, e) =>
            {
                var statusCode = e.StatusCode;
                if (statusCode != ResponseCode.OK)
                {
                    ProcessWebError(e, uiHandler);
                    return;
                }

                // Inside success case
                using (var settingsData = new SettingsData())
                {
                    settingsData.LoadSettingsDataInBootstrapper();
                }
                PutLoginInPreferenceCache(loginDetails);
                uiHandler(null, new UIResponseArgs());
            });
        }

    }

    /// <summary>
    /// Outcome holder with a success flag plus an alert title and message for the UI.
    /// </summary>
    public class BWSResult
    {
        public bool IsSuccess
        {
            get;
            set;
        }

        public string AlertTitle
        {
            get;
            set;
        }

        public string AlertMessage
        {
            get;
            set;
        }
    }
}
