/*
 * Sends named requests through a shared connection pool and turns each reply into BWSEventArgs for
 * the caller's handler. Each public request method picks a packet name and arguments and calls
 * ExecuteCommand. ExecuteCommand borrows a connection keyed by that name and fires the request; in
 * the reply callback it frees the connection before ProcessCommandResponse reads the body and
 * notifies the handler. A non-OK status or a failure while sending clears BootStrapper.Cookie,
 * which is state shared with the rest of the program. GetAlarmPollingMethod returns an
 * EventHandler that feeds requests from BootStrapper.alarmQueue into the same path.
 */
namespace EVVOVEL.Common.WebService
{
	/// <summary>
	/// Sends web-service requests through pooled connections and reports each reply to the handler
	/// given with its request.
	/// </summary>
	public class EWSAgent : ISBOAgent
	{
		public EWSAgent()
		{
		}

		/// <summary>
		/// Turns a raw reply into BWSEventArgs holding a status and a body string, then calls the
		/// handler if there is one. With a null handler, a failed status still clears the cookie.
		/// </summary>
		private void ProcessCommandResponse(Obmedor.Core.WebService.HttpResponseEventArgs e, Args.BWSEventHandler bwsResponseHandler)
		{
			EVVOVEL.Common.Args.BWSEventArgs args;

			// Any status other than OK clears the stored cookie and reports an empty
			// response with that status.
			if (e.StatusCode != Obmedor.Core.WebService.ResponseCode.OK)
			{
				BootStrapper.Cookie = string.Empty;
				args = new Args.BWSEventArgs
				{
					StatusCode = e.StatusCode,
					BWSResponse = string.Empty
				};
			}
			else
			{
				var receivedResponse = string.Empty;

				try
				{
					using (var dataStream = e.Response.GetResponseStream())
					{
						// The using block closes the stream once it has been read; only the string
						// outlives it.
						receivedResponse = new System.IO.StreamReader(dataStream, System.Text.Encoding.UTF8).ReadToEnd();
					}

					args = new Args.BWSEventArgs
					{
						StatusCode = e.StatusCode,
						BWSResponse = receivedResponse
					};
				}
				catch (System.Exception ex)
				{
					// A reply that cannot be read is reported as NoContent with an empty
					// response, so handlers never receive a partial body.
					args = new Args.BWSEventArgs
					{
						StatusCode = Obmedor.Core.WebService.ResponseCode.NoContent,
						BWSResponse = string.Empty
					};

					Obmedor.Core.Logger.Error(ex.Message);
				}
			}

			if (null != bwsResponseHandler)
			{
				bwsResponseHandler(this, args);
			}
		}


		private void ExecuteCommand(string command, Args.BWSEventHandler receivedResponse)
		{
			BWSConnector bwsConnector = null;
			bool answered = false;
			try
			{
				bwsConnector = BWSConnectorPool.GetInstance().GetConnection(command);
				// When the pool returns no connection, nothing is sent and no exception is thrown,
				// so the handler is never called for this request.
				if (null != bwsConnector)
				{
	                bwsConnector.FireQueryImmediateEWS(command, (sender, args) =>
                    {
						answered = true;
						// The connection goes back to the pool before the handler runs, so a
						// handler that starts another request can borrow it again.
						BWSConnectorPool.GetInstance().Free(bwsConnector.PoolIndex);
		                ProcessCommandResponse(args, receivedResponse);
                    });
				}
			}
			catch (System.Exception ex)
			{
				// A failure while sending clears the cookie; unless an answer already came (a handler
				// that threw), it returns the connection to the pool and reaches the handler as an error.
				BootStrapper.Cookie = string.Empty;
				Obmedor.Core.Logger.Error("ERROR USING BWS CONNECTION:" + ex.Message);
				if (!answered)
				{
					if (null != bwsConnector)
					{
						BWSConnectorPool.GetInstance().Free(bwsConnector.PoolIndex);
					}
					// This synthetic reply has no response object and an UnexpectedError status,
					// so ProcessCommandResponse takes its non-OK branch and never touches the
					// missing stream.
					ProcessCommandResponse(new Obmedor.Core.WebService.HttpResponseEventArgs(null, null, Obmedor.Core.WebService.ResponseCode.UnexpectedError), receivedResponse);
				}
			}
		}


		/// <summary>
		/// Follows the same flow as the overload above but sends through FireQueryImmediate, with
		/// list as the packet's arguments. Every public request except the version query uses this
		/// path.
		/// </summary>
		private void ExecuteCommand(string command, object[] list, Args.BWSEventHandler receivedResponse)
		{
			BWSConnector bwsConnector = null;
			bool answered = false;
			try
			{
				bwsConnector = BWSConnectorPool.GetInstance().GetConnection(command);
				if (null != bwsConnector)
				{
					bwsConnector.FireQueryImmediate(command, list, (sender, args) =>
					{
						answered = true;
						BWSConnectorPool.GetInstance().Free(bwsConnector.PoolIndex);
						ProcessCommandResponse(args, receivedResponse);
					});
				}

			}
			catch (System.Exception ex)
			{
				BootStrapper.Cookie = string.Empty;
				Obmedor.Core.Logger.Error("ERROR USING BWS CONNECTION:" + ex.Message);
				if (!answered)
				{
					if (null != bwsConnector)
					{
						BWSConnectorPool.GetInstance().Free(bwsConnector.PoolIndex);
					}
					ProcessCommandResponse(new Obmedor.Core.WebService.HttpResponseEventArgs(null, null, Obmedor.Core.WebService.ResponseCode.UnexpectedError), receivedResponse);
				}
			}
		}


		public void GetSBOVersionAndStoreIt(Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetWebServiceInformationPacket", receivedResponse);
		}

		public void SBOlogin(Args.BWSEventHandler receivedResponse)
		{
			// Login and logoff both send BootStrapper.DeviceId as the only argument, read at call
			// time.
			ExecuteCommand("CreateRegisterServicePacket", new object[] { BootStrapper.DeviceId }, receivedResponse);
		}

		public void SBOLogOff(Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateUnRegisterServicePacket", new object[] { BootStrapper.DeviceId }, receivedResponse);
		}

		public void GetSBOCustomId(object[] array, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetContainerItemPacket", array, receivedResponse);
		}

		public void GetSBOContainerItemsImmediate(object[] ids, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetContainerItemPacket", ids, receivedResponse);
		}

		public void GetSBOItems(object[] idList, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetItemsPacket", idList, receivedResponse);
		}

		public void GetSBOItemsWithoutRegexp(string[] idList, Args.BWSEventHandler receivedResponse)
		{
			// A string array is passed where object[] is expected through C# array covariance; no
			// copy is made.
			ExecuteCommand("CreateGetItemsWithoutRegexpPacket", idList, receivedResponse);
		}

		public void GetSBOValues(object[] idList, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetValuesPacket", idList, receivedResponse);
		}

		public void PollSBOValue(object[] idList, Args.BWSEventHandler receivedResponse)
		{
			// Sends the same packet as GetSBOValues with the same arguments.
			ExecuteCommand("CreateGetValuesPacket", idList, receivedResponse);
		}

		public void GetSBOAlarmEvents(object[] idList, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetAlarmEventsPacket", idList, receivedResponse);
		}

		public void GetSBOUpdatedAlarmEvents(object[] idList, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetUpdatedAlarmEventsPacket", idList, receivedResponse);
		}

		public void SetSBOValues(object[] parameters, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateSetValuesPacket", parameters, receivedResponse);
		}

		public void GetSBOHistory(object[] arr, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateGetHistoryPacket", arr, receivedResponse);
		}

		public void AcknowledgeSBOAlarms(object[] ids, Args.BWSEventHandler receivedResponse)
		{
			ExecuteCommand("CreateAcknowledgeAlarmEventsPacket", ids, receivedResponse);
		}

		/// <summary>
		/// Each tick sends at most one queued alarm request, as the BWS agent does.
		/// </summary>
		public System.EventHandler GetAlarmPollingMethod()
		{
			return (sender, e) =>
			{
				// The as cast turns an item of any other type into null, so that item is dropped
				// without being sent or reported, just as a null result is.
				var req = BootStrapper.alarmQueue.PopRequest() as RequestCommand;
				if (null != req)
				{
					// Queued requests always take the argument-list overload, so they go through
					// FireQueryImmediate.
					ExecuteCommand(req.MethodName, req.Obj, req.ReceivedResponse);
				}
			};
		}
	}
}
