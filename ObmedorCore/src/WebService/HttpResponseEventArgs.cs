/*
 * Carries the outcome of an HTTP call to a handler and maps network failure states to readable
 * English text. HttpRequest fills these event arguments with the response, the wrapped exception
 * and a status code. It also uses the text mapping as the description of that exception.
 */
using System;
using System.Net;

namespace Obmedor.Core.WebService
{
	public class HttpResponseEventArgs : EventArgs
	{
		/// <summary>
		/// May be null when no response arrived; only the constructor sets it, while the exception
		/// and status can be changed later.
		/// </summary>
		public WebResponse Response { get; private set; }
		public ObmedorException ExceptionData { get; set; }

		/// <summary>
		/// Holds either an HTTP status code or, when no response arrived, the numeric value of the
		/// network failure status.
		/// </summary>
		public ResponseCode StatusCode{get;set;}


		/// <summary>
		/// Stores the three values as given, with no null checks.
		/// </summary>
		public HttpResponseEventArgs(WebResponse response, ObmedorException exceptionData, ResponseCode status)
		{
			Response= response;
			ExceptionData = exceptionData;
			StatusCode = status;
		}
	}

	public static class WebExceptionStatusExtension
	{
		   /// <summary>
		   /// Returns a fixed sentence for each failure status handled below; any other value, such
		   /// as Success or KeepAliveFailure, falls to the default text.
		   /// </summary>
		   public static string GetDescription(this System.Net.WebExceptionStatus status)
		   {
			   switch(status)
			{
				  case System.Net.WebExceptionStatus.ConnectFailure:
				         return "The remote service point could not be contacted at the transport level.";
				  case System.Net.WebExceptionStatus.ConnectionClosed: 
					 return "The connection was prematurely closed";
				  case System.Net.WebExceptionStatus.MessageLengthLimitExceeded:
					    return "A message was received that exceeded the specified limit when sending a request orreceiving a response from the server.";
				  case System.Net.WebExceptionStatus.NameResolutionFailure:
					   return "The name resolver service could not resolve the host name.";
				  case System.Net.WebExceptionStatus.Pending:
					   return "An internal asynchronous request is pending.";
				 case System.Net.WebExceptionStatus.PipelineFailure:
					   return "The request was a piplined request and the connection was closed beforethe response was received.";
				case System.Net.WebExceptionStatus.ProtocolError:
					// ProtocolError is the status used when the server did answer, so an HTTP
					// status code is also available from the response.
					return "The response received from the server was complete but indicated a protocol-level error. For example, an HTTP protocol error such as 401 Access Denied would use this status.";
				 case System.Net.WebExceptionStatus.ProxyNameResolutionFailure:
					    return "The name resolver service could not resolve the proxy host name.";
				case System.Net.WebExceptionStatus.ReceiveFailure:
					    return "A complete response was not received from the remote server.";
				case System.Net.WebExceptionStatus.RequestCanceled: 
					    return "The request was canceled, the WebRequest.Abort method was called,or an unclassifiable error occurred. This is the default value for Status.";
				case System.Net.WebExceptionStatus.RequestProhibitedByProxy: 
					    return "This request was not permitted by the proxy.";
				case System.Net.WebExceptionStatus.SecureChannelFailure: 
					    return "An error occurred while establishing a connection using SSL.";
				 case System.Net.WebExceptionStatus.SendFailure: 
					   return "A complete request could not be sent to the remote server.";
				case System.Net.WebExceptionStatus.ServerProtocolViolation: 
					   return "The server response was not a valid HTTP response.";
				case System.Net.WebExceptionStatus.Timeout:
					   return "No response was received during the time-out period for a request.";
				 case System.Net.WebExceptionStatus.TrustFailure:
					   return "A server certificate could not be validated."; 
				 case System.Net.WebExceptionStatus.UnknownError:
					   return "An exception of unknown type has occured";
				 // The last two cases concern cache policy rather than the network itself.
				 case System.Net.WebExceptionStatus.CacheEntryNotFound:
					   return "The specified cache entry was not found.";
				 case System.Net.WebExceptionStatus.RequestProhibitedByCachePolicy:
					   return "The request was not permitted by the cache policy. In general, this occurs when a request is not cacheable and the effective policy prohibits sending the request to the server. You might receive this status if a request method implies the presence of a request body, a request method requires direct interaction with the server, or a request contains a conditional header.";
				// Covers every status not listed, so the method never returns null.
				default: return "Unknown Error status";
			}
	}
}
}
