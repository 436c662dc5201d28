/*
 * Sends a text body as an HTTP POST with XML content headers and reports the outcome through a
 * callback. Each ExecuteRequest overload builds the request with CreateWebRequest, which stores it
 * in the httpRequest field, writes the body, then awaits the response. InsertMessageIntoWebRequest
 * and GetResponseAsync must run after CreateWebRequest because they use that field. The handler
 * gets the response, any wrapped WebException and a status, except on an authentication error,
 * where the method returns false without calling it.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading.Tasks;

namespace Obmedor.Core.WebService
{

	public class HttpRequest
	{
		/// <summary>
		/// Set by each CreateWebRequest call and read by the rest of that ExecuteRequest call, so
		/// it holds the request of the latest call on this instance.
		/// </summary>
		HttpWebRequest httpRequest = null;


		public async Task<bool> ExecuteRequest(string request,
			IDictionary<string, string> headers,
			string url,
			string userName,
			string password,
			HttpResponseEventHandler handler)
		{

			// Create the web request
			WebResponse response = null;
			ObmedorException exceptionData = null;
			bool authenticationError = false;
			// Stays NotConnectedToNetwork when a non-web exception is caught before any status is
			// known, such as one thrown by a null headers dictionary.
			ResponseCode status = ResponseCode.NotConnectedToNetwork;

			try
			{
				// Create the web request
				CreateWebRequest(url, headers, userName, password,HttpVerbs.Post);
				InsertMessageIntoWebRequest(request, httpRequest);

			
				response = await httpRequest.GetResponseAsync();

				Logger.Verbose("asyncResult returns");


				status = (ResponseCode)((HttpWebResponse)response).StatusCode;

			}
			catch (WebException callbackEx)
			{

				string error = string.Format("http response status code : {0} ,  error message: {1}", callbackEx.Status, callbackEx.Message);

				Logger.Error(callbackEx.ToString());


				// Keeps the server's error response, if any, so the handler can read it alongside
				// the exception.
				response = callbackEx.Response;
				if (callbackEx.Response == null)
				{
					// With no response, the number of the WebExceptionStatus is reused as a
					// ResponseCode.
					status = (ResponseCode)callbackEx.Status;
				}
				else
				{
					status = (ResponseCode)((HttpWebResponse)callbackEx.Response).StatusCode;
				}

				exceptionData = new ObmedorException(callbackEx, error, callbackEx.Status.GetDescription());


				if (status == ResponseCode.AuthenticationError)
				{
					authenticationError = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.ToString());
			}

			if (authenticationError)
			{
				return false;
			}

			// The handler always gets null as sender; response and exceptionData stay null after a
			// non-web exception.
			handler(null, new HttpResponseEventArgs(response, exceptionData, status));
			return true;

		}


		/// <summary>
		/// Executes the request.
		/// </summary>
		public async Task<bool> ExecuteRequest(string request,
			IDictionary<string, string> headers,
			string url,
			HttpResponseEventHandler handler)
		{
			// Create the web request
			WebResponse response = null;
			ObmedorException exceptionData = null;
			bool authenticationError = false;
			ResponseCode status = ResponseCode.NotConnectedToNetwork;
			bool result = false;
			try
			{

				// Create the web request
				CreateWebRequest(url	,headers,null, null, HttpVerbs.Post);
				InsertMessageIntoWebRequest(request, httpRequest);

							
				response = await httpRequest.GetResponseAsync();
				
				Logger.Verbose("asyncResult returns");

				status = (ResponseCode)((HttpWebResponse)response).StatusCode;
				

			}
			catch (WebException callbackEx)
			{

				string error = string.Format("http response status code : {0} ,  error message: {1}", callbackEx.Status, callbackEx.Message);

				Logger.Error(callbackEx.ToString());


				response = callbackEx.Response;
				if (callbackEx.Response == null)
				{
					status = (ResponseCode)callbackEx.Status;
				}
				else
				{
					status = (ResponseCode)((HttpWebResponse)callbackEx.Response).StatusCode;
				}

				exceptionData = new ObmedorException(callbackEx, error, callbackEx.Status.GetDescription());


				if (status == ResponseCode.AuthenticationError)
				{
					authenticationError = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.ToString());
			}

			// Follows the same result rule as the overload with credentials: true after the
			// handler runs, false only for an authentication error.
			if (!authenticationError )
			{
				handler(null, new HttpResponseEventArgs(response, exceptionData, status));
				result = true;
				
			}
			else
			{
				result = false;
			}

			return result;
		}

		private HttpWebRequest CreateWebRequest(string url, IDictionary<string, string> headers, string userName, string password, string requestMethod = "POST")
		{
			//add the header if present
			httpRequest = (HttpWebRequest)WebRequest.Create(url);


			foreach (var item in headers.Keys)
				httpRequest.Headers.Add(item, headers[item]);

			httpRequest.ContentType = "text/xml; charset=utf-8";
			httpRequest.Accept = "text/xml";
			httpRequest.Method = requestMethod;

			// Credentials are set only when both the user name and the password are given.
			if (userName != null && password != null)
				httpRequest.Credentials = new NetworkCredential(userName, password);

			return httpRequest;

		}

		private static void InsertMessageIntoWebRequest(string message, HttpWebRequest webRequest)
		{
			using (Stream stream = webRequest.GetRequestStream())
			{
				byte[] messageBytes = Encoding.UTF8.GetBytes(message);
				stream.Write(messageBytes, 0, messageBytes.Length);
			}

		}

		/// <summary>
		/// Writes an XML document straight to the request body instead of a string.
		/// </summary>
		private static void InsertMessageIntoWebRequest(XmlDocument xml, HttpWebRequest webRequest)
		{
			using (Stream stream = webRequest.GetRequestStream())
			{
				xml.Save(stream);
			}

		}
	}


}
