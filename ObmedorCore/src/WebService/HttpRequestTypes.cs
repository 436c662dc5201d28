/*
 * Shared web service types: a response event delegate, a contract that produces request text,
 * response codes, and service formats.
 */
using System;

namespace Obmedor.Core.WebService
{
    public delegate void HttpResponseEventHandler(object sender, HttpResponseEventArgs e);

    public interface IRequestCommand
    {
        String GenerateRequest();
    }

    /// <summary>
    /// Mixes standard HTTP statuses such as 200 and 401 with values outside that range. Casting an
    /// int that matches none of these members still succeeds and yields an unnamed enum value.
    /// </summary>
    public enum ResponseCode : int
    {
        ConnectFailure = 2,
        ReceiveFailure = 3,
        SendFailure = 4,
        Connectiontimedout = 14,
        OK = 200,
        NoContent = 204,
        AuthenticationError = 401,
        PermissionDenied = 403,
        ServerStarting = 503,
        ClientTimeOut = 9994,
        InvalidServerIpFormat = 9995,
        NoRouteToHost = 9996,
        NotConnectedToNetwork = 9998,
        WrongServerIP=1,
        UnexpectedError = -1
    }

    public enum WebServiceType
    {
        Bws08,
        Ews12,
        Json
    }
}
