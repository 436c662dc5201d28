/*
 * Builds a SOAP packet by calling a generator method found by name through reflection, then posts
 * it over HTTPS to the server, user name and password held in BootStrapper, and reports each
 * outcome to the caller's handler. The two entry points differ in generator, address path and
 * authentication: the EWS one always sends credentials, while the other tries the shared
 * BootStrapper.Cookie first. Both check the network before sending and run the send on a worker
 * task, so the handler can run on either the calling thread or a worker thread.
 */
using System;
using Obmedor.Core;
using EVVOVEL.Network;
using Obmedor.Core.WebService;
using EVVOVEL.Common.DataAccess;
using System.Reflection;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// One pooled HTTP connection; PoolIndex stays -1 until the pool assigns a slot.
    /// </summary>
    public class BWSConnector
    {
        /// <summary>
        /// Owned by this connector and reused by every send through it; in the cookie path the two
        /// attempts use it one after the other.
        /// </summary>
        private HttpRequest request;
        public DateTime LeasedOn { get; set; }
        public int PoolIndex = -1;

        public int HttpStatusCode;

        public BWSConnector()
        {
            LeasedOn = DateTime.Now;
            request = new HttpRequest();
        }

        public void FireQueryImmediateEWS(string methodName, HttpResponseEventHandler httpResponseHandler)
        {

            string soapPacket = string.Empty;

            // The EWS path builds packets with the generator for SBOVersion.Others, while
            // FireQueryImmediate uses the v13 one.
            ISOAPPacketGenerator generator = SoapPacketGeneratorFactory.CreateSoapPacketGenerator(SBOVersion.Others);

            try
            {
                // EWS generator methods are called with one empty string array as their single
                // argument.
                soapPacket = (string)generator.GetType().GetMethod(methodName).Invoke(generator, new object[] { new string[] { } });
            }
            catch (Exception e)
            {
                // Without a packet nothing is sent; the handler gets the error.
                Logger.Error(e.Message);
                httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.UnexpectedError));
                return;
            }

            // Settings are read fresh on every call, so a changed server or login takes effect on
            // the next send. These lines sit outside the try blocks, so a null setting throws to
            // the caller instead of reaching the handler.
            string server = BootStrapper.ServerName.Trim();
            string username = BootStrapper.UserName.Trim();
            string password = BootStrapper.Password.Trim();

            NetworkInfo networkInfo = new NetworkInfo();

            try
            {
                // Stays empty on this path, so EWS requests never carry the cookie.
                Dictionary<string, string> header = new Dictionary<string, string>();

                // Without network the handler is called on the calling thread with
                // NotConnectedToNetwork, and the cookie is dropped.
                if (networkInfo.NetworkStatus())
                {
                    // The request runs on a worker thread, so the handler may be called off the UI
                    // thread.
                    Task.Factory.StartNew(() =>
                    {
                        // Result blocks the worker until the request finishes; a false result is
                        // reported as AuthenticationError to the same handler that was given to
                        // the request.
                        if (!request.ExecuteRequest(soapPacket, header, GetAddressEWS(server), username, password, httpResponseHandler).Result)
                        {
                            httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.AuthenticationError));
                        }
                    });
                }
                else
                {
                    BootStrapper.Cookie = string.Empty;
                    Logger.Error("Error in the network");
                    
                    httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.NotConnectedToNetwork));
                }

            }
            catch(Exception exc)
            {
                // Only errors raised before the task starts land here; an exception inside the
                // task stays in that task.
                Logger.Error("FireQueryImmediate--->" + exc.Message);
                httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.UnexpectedError));
            }
        }

        public void FireQueryImmediate(string methodName, object[] list, HttpResponseEventHandler httpResponseHandler)
        {

            string soapPacket = string.Empty;

            ISOAPPacketGenerator generator = SoapPacketGeneratorFactory.CreateSoapPacketGenerator(SBOVersion.v13);

            try
            {
                // A null list invokes a parameterless generator method; otherwise the array is
                // passed as the one argument.
                if (list == null)
                {
                    soapPacket = (string)generator.GetType().GetMethod(methodName).Invoke(generator, null);
                }
                else
                {
                    soapPacket = (string)generator.GetType().GetMethod(methodName).Invoke(generator, new object[] { list });
                }
            }
            catch (Exception e)
            {
                // If reflection or the generator fails nothing is sent; the handler gets the error.
                Logger.Error(e.Message);
                httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.UnexpectedError));
                return;
            }

            // As in the EWS path, a null setting makes Trim throw outside the try; in
            // BWSAgent.ExecuteCommand that becomes UnexpectedError.
            string server = BootStrapper.ServerName.Trim();
            string username = BootStrapper.UserName.Trim();
            string password = BootStrapper.Password.Trim();

            NetworkInfo networkInfo = new NetworkInfo();

            try
            {
                // Shared by both attempts: the cookie is added for the first and removed before
                // the credential retry, so the retry sends no cookie.
                Dictionary<string, string> header = new Dictionary<string, string>();

                if (networkInfo.NetworkStatus())
                {
                    Task.Factory.StartNew(() =>
                    {
                        // Cookie first, then credentials: a failed cookie request is retried once
                        // with user name and password before reporting unauthorized.
                        if (!string.IsNullOrEmpty(BootStrapper.Cookie) && methodName != "CreateRegisterServicePacket")
                        {
                            header.Add("Cookie", BootStrapper.Cookie);
                            // This overload takes no user name or password, so the cookie alone
                            // authenticates.
                            if (!request.ExecuteRequest(soapPacket, header, GetAddress(server), httpResponseHandler).Result)
                            {
                                header.Remove("Cookie");
                                if (!request.ExecuteRequest(soapPacket, header, GetAddress(server), username, password, httpResponseHandler).Result)
                                {
                                    httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.AuthenticationError));
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Reached when no cookie is held or when registering; here a false
                            // result goes straight to AuthenticationError with no retry.
                            if (!request.ExecuteRequest(soapPacket, header, GetAddress(server), username, password, httpResponseHandler).Result)
                            {
                                httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.AuthenticationError));
                            }
                        }
                    });
                    
                }
                else
                {
                    // Dropping the cookie offline means the first send after the network returns
                    // logs in with credentials.
                    BootStrapper.Cookie = string.Empty;
                    Logger.Error("Error in the network");

                    httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.NotConnectedToNetwork));
                }

            }
            catch(Exception exc)
            {
                Logger.Error("FireQueryImmediate--->" + exc.Message);
                httpResponseHandler(null, new HttpResponseEventArgs(null, null, ResponseCode.UnexpectedError));
            }
        }

        /// <summary>
        /// Same scheme as GetAddress but without the /BWS path segment.
        /// </summary>
        private string GetAddressEWS(string serverip)
        {
            String protocol = "https://";
            String ews = "/EcoStruxure/DataExchange";
            String port = ":443";
            if (serverip.Contains(":"))
                return protocol + serverip + ews;
            else
                return protocol + serverip + port + ews;
        }

        private string GetAddress(string serverip)
        {
            string protocol = "https://";
            string ews = "/EcoStruxure/BWS/DataExchange";
            string port = ":443";
            if (serverip.Contains(":"))
                return protocol + serverip + ews;
            else
                return protocol + serverip + port + ews;
        }
    }
}
