/*
 * Defines HTTP verb names and a process-wide last-in, first-out store of pending request commands.
 */
using System.Collections.Concurrent;

namespace Obmedor.Core.WebService
{
	public static class HttpVerbs
	{
		public static readonly string Post="POST";
		public static readonly string Get="GET";
	}

	

	public class RequestItem1
	{
		public RequestItem1 ()
		{
		}
	}


	public class RequestQueue
	{

		private static RequestQueue instance = null;
		private static RequestQueue syncRoot = new RequestQueue ();

		/// <summary>
		/// The stack is static and every constructor call replaces it; syncRoot and the instance
		/// each run the constructor, so the stack in use is the one the instance made.
		/// </summary>
		private static ConcurrentStack<IRequestCommand> stack;

		// private constructor
		private RequestQueue()
		{
			stack = new ConcurrentStack<IRequestCommand> ();

		}

		public static RequestQueue GetInstance()
		{
			if (instance == null) 
			{
				lock (syncRoot) 
				{
				   instance = new RequestQueue ();	
				}
			}
			return instance;
		}

		public void PushRequest(IRequestCommand request)
		{
			stack.Push (request);
		}
		public IRequestCommand PopRequest()
		{
			IRequestCommand request;
			// On an empty stack TryPop leaves request null, and that null is returned.
			stack.TryPop (out request);
			return request;
		}
		public void ClearRequest()
		{
			stack.Clear ();
		}

	}

   


}
