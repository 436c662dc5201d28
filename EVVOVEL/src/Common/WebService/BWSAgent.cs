/*
 * Sends named web-service commands through pooled connectors and hands each answer to the caller's
 * handler. Every public request method pairs a packet-generator method name with an argument array
 * and goes through ExecuteCommand. ExecuteCommand borrows a connector and fires the query; its
 * callback frees the connector, then ProcessCommandResponse turns the HTTP result into
 * BWSEventArgs. The session cookie in BootStrapper is shared state: each OK response replaces it
 * with the Set-Cookie header, and errors clear it. AlarmPollingMethod, exposed as an EventHandler,
 * sends one queued RequestCommand from BootStrapper's alarm queue per call.
 */
using System;
using System.IO;
using System.Text;
using EVVOVEL.Common.Args;
using Obmedor.Core;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.WebService
{
    public class BWSAgent : ISBOAgent
    {
        public BWSAgent()
        {
        }

        /// <summary>
        /// Turns an HTTP result into BWSEventArgs for the handler: a non-OK status is passed on
        /// with an empty body, while an OK response has its body read as UTF-8.
        /// </summary>
        private void ProcessCommandResponse(HttpResponseEventArgs e, BWSEventHandler bwsResponseHandler)
        {
            BWSEventArgs bwsArgs;

            if (e.StatusCode != ResponseCode.OK)
            {
                // A failed status clears the stored cookie, so the next request carries none.
                BootStrapper.Cookie = string.Empty;

                bwsArgs = new BWSEventArgs()
                {
                    StatusCode = e.StatusCode,
                    BWSResponse = string.Empty
                };
            }
            else
            {
                string responseString = string.Empty;
                // The cookie is overwritten on every OK answer with whatever this header holds.
                BootStrapper.Cookie = e.Response.Headers.Get("Set-Cookie");

                try
                {
                    using (Stream stream = e.Response.GetResponseStream())
                    {
                        responseString = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    }

                    bwsArgs = new BWSEventArgs()
                    {
                        StatusCode = e.StatusCode,
                        BWSResponse = responseString
                    };
                }
                catch(Exception except)
                {
                    // A body that cannot be read is reported as NoContent with an empty string, so
                    // the handler sees a non-OK status even though the server answered OK.
                    bwsArgs = new BWSEventArgs()
                    {
                        StatusCode = ResponseCode.NoContent,
                        BWSResponse = string.Empty
                    };
                    Logger.Error(except.Message);
                }
            }

            // With no handler the result is dropped, but the cookie has already been updated.
            if (bwsResponseHandler != null)
            {
                bwsResponseHandler(this, bwsArgs);
            }
        }

        private void ExecuteCommand(string command, object[] list, BWSEventHandler receivedResponse)
        {
            BWSConnector connector = null;
            // Set inside the callback so the catch below can tell whether the connector was
            // already freed and the handler already reached when an exception arrives after the
            // callback ran.
            bool answered = false;
            try
            {
                connector = BWSConnectorPool.GetInstance().GetConnection(command);
                // If the pool gives no connector, nothing is sent and the handler is not called.
                if (connector != null)
                {
                    connector.FireQueryImmediate(command, list, (sender, args) => {
                        answered = true;
                        // The connector returns to the pool before the handler runs, so a handler
                        // that throws does not keep it borrowed.
                        BWSConnectorPool.GetInstance().Free(connector.PoolIndex);
                        ProcessCommandResponse(args, receivedResponse);
                    }); 
                }


            }
            catch (Exception e)
            {
                // Failures while acquiring or firing clear the cookie, forcing credential login
                // next time; unless an answer already came (a handler that threw), they return the
                // connector to the pool and reach the handler as an error.
                BootStrapper.Cookie = string.Empty;
                Logger.Error("ERROR USING BWS CONNECTION:" + e.Message);
                if (!answered)
                {
                    if (connector != null)
                    {
                        BWSConnectorPool.GetInstance().Free(connector.PoolIndex);
                    }
                    // These args have no response object; UnexpectedError takes the non-OK branch,
                    // which never reads it.
                    ProcessCommandResponse(new HttpResponseEventArgs(null, null, ResponseCode.UnexpectedError), receivedResponse);
                }
            }
        }

        public void GetSBOVersionAndStoreIt(BWSEventHandler receivedResponse)
        {
            // This command takes no arguments, so an empty array is passed.
            ExecuteCommand("CreateGetWebServiceInformationPacket", new object[0], receivedResponse);
        }

        public void SBOlogin(BWSEventHandler receivedResponse)
        {
            // Registration and unregistration each send only the device id.
            object[] arr = new object[]
            {
                BootStrapper.DeviceId
            };
            ExecuteCommand("CreateRegisterServicePacket", arr, receivedResponse);
        }

        public void SBOLogOff(BWSEventHandler receivedResponse)
        {
            object[] arr = new object[]
           {
                BootStrapper.DeviceId
           };
            ExecuteCommand("CreateUnRegisterServicePacket", arr, receivedResponse);

        }

        public void GetSBOCustomId(object[] array, BWSEventHandler receivedResponse)
        {
            // Sends the same packet as GetSBOContainerItemsImmediate.
            ExecuteCommand("CreateGetContainerItemPacket", array, receivedResponse);
        }

        public void GetSBOContainerItemsImmediate(object[] customViewId, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetContainerItemPacket", customViewId, receivedResponse);
        }

        public void GetSBOItems(object[] idList, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetItemsPacket", idList, receivedResponse);
        }

        public void GetSBOItemsWithoutRegexp(string[] idList, BWSEventHandler receivedResponse)
        {
            // The string array is accepted as object[] through array covariance.
            ExecuteCommand("CreateGetItemsWithoutRegexpPacket", idList, receivedResponse);
        }

        public void PollSBOValue(object[] idList, BWSEventHandler receivedResponse)
        {
            // Sends the same packet as GetSBOValues.
            ExecuteCommand("CreateGetValuesPacket", idList, receivedResponse);
        }

        public void GetSBOAlarmEvents(object[] idList, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetAlarmEventsPacket", idList, receivedResponse);
        }

        public void GetSBOUpdatedAlarmEvents(object[] arr, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetUpdatedAlarmEventsPacket", arr, receivedResponse);
        }

        public void GetSBOValues(object[] idList, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetValuesPacket", idList, receivedResponse);
        }

        public void SetSBOValues(object[] parameters, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateSetValuesPacket", parameters, receivedResponse);
        }

        public void GetSBOHistory(object[] arr, BWSEventHandler receivedResponse)
        {
            ExecuteCommand("CreateGetHistoryPacket", arr, receivedResponse);
        }

        public void AcknowledgeSBOAlarms(object[] ids, BWSEventHandler receivedResponse)
        {
           ExecuteCommand("CreateAcknowledgeAlarmEventsPacket", ids, receivedResponse);
        }

        public EventHandler GetAlarmPollingMethod()
        {
            // Wraps AlarmPollingMethod so any EventHandler source, such as a timer, can drive
            // alarm polling.
            return new EventHandler(AlarmPollingMethod);
        }

        public void AlarmPollingMethod(object sender, EventArgs e)
        {
            // One request is taken per call; a null pop or an item that is not a RequestCommand
            // ends the call with nothing sent.
            RequestCommand req = BootStrapper.alarmQueue.PopRequest() as RequestCommand;
            if (req == null)
            {
                return;
            }
            ExecuteCommand(req.MethodName, req.Obj, req.ReceivedResponse);
        }
    }
}
