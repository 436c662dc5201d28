/*
 * Turns a failed web-service response into a UI alert. ProcessWebError reads the status code from
 * BWSEventArgs, picks a resource title and message for it, marks the result unsuccessful and
 * passes it to the UI callback. BaseBusiness holds no state, and the method is static, so no
 * instance is needed.
 */
namespace EVVOVEL.Common.Business
{
	using Args;
	using WebService;
	using Obmedor.Core;
	using Obmedor.Core.WebService;

	public class BaseBusiness
	{
		public BaseBusiness()
		{
		}

		/// <summary>
		/// It allows us to process and handle any web based errors
		/// </summary>
		public static void ProcessWebError(BWSEventArgs e, UIEventHandler uiHandler)
		{
			UIResponseArgs responseArgs = new UIResponseArgs();
			// This is set before the switch, so every branch, including default, reports failure.
			responseArgs.Result.IsSuccess = false;
			
			switch (e.StatusCode)
			{
				case ResponseCode.AuthenticationError:
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_AUTHENTICATION_ALERT_TITLE;
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_AUTHENTICATION_ERROR;
					break;
				case ResponseCode.NotConnectedToNetwork:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR_TITLE;
					break;
				// Both IP-format and wrong-IP codes share one message and title.
				case ResponseCode.InvalidServerIpFormat:
				case ResponseCode.WrongServerIP:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_INVALID_SERVER_IP;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE;
					break;
				// An unreachable host, a refused connection and a server still starting all show
				// the server-not-found text under the invalid-IP title. Timeouts and send failures
				// below map to the same pair.
				case ResponseCode.NoRouteToHost:
				case ResponseCode.ConnectFailure:
				case ResponseCode.ServerStarting:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_SERVER_NOT_FOUND_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE;
					break;
				// A receive failure is shown as an incompatible server rather than as a connection
				// problem.
				case ResponseCode.ReceiveFailure:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_INCOMPATABLE_SERVER_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_INCOMPATABLE_SERVER_ERROR_TITLE;
					break;
				case ResponseCode.PermissionDenied:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_PERMISSION_DENIED_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_PERMISSION_DENIED_TITLE;
					break;
				case ResponseCode.Connectiontimedout:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_SERVER_NOT_FOUND_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE;
					break;
				case ResponseCode.SendFailure:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_SERVER_NOT_FOUND_ERROR;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE;
					break;
				// Any status code not listed above gets the generic default title and message.
				default:
					responseArgs.Result.AlertMessage = CyvoVo.ResourceStringConstants.LOGON_DEFAULT_MESSAGE;
					responseArgs.Result.AlertTitle = CyvoVo.ResourceStringConstants.LOGON_DEFAULT_TITLE;
					break;
			}

			// With a null handler the alert is built but never delivered. The sender argument
			// passed is null.
			if (uiHandler != null)
			{
				uiHandler(null, responseArgs);
			}
		}
	}
}
