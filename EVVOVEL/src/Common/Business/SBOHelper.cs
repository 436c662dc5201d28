/*
 * Static shortcuts that start service requests. Each builds a new agent from SBOAgentFactory,
 * forwards its arguments in one call, and leaves the reply to the BWSEventHandler it was given.
 * Every helper asks the factory for the BWS agent type except GetSBOVersionFromEWSAndStoreIt,
 * which asks for the EWS type. Helpers that take separate scalars pack them into an object array
 * in parameter order, so that order is what the agent receives.
 */
using EVVOVEL.Common.Args;
using EVVOVEL.Common.WebService;

namespace EVVOVEL.Common.Business
{
	internal class SBOHelper
	{
		public static void LoginSBO(BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).SBOlogin(receivedResponse);
		}

		public static void LogOffSBO(BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).SBOLogOff(receivedResponse);
		}

		public static void GetContainerItemsImmediate(object[] id, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOContainerItemsImmediate(id, receivedResponse);
		}

		public static void GetSBOVersionFromEWSAndStoreIt(BWSEventHandler receivedResponse)
		{
			// This is the one request routed to the EWS agent type, and it carries no arguments
			// beyond the handler.
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.EWSAgent).GetSBOVersionAndStoreIt(receivedResponse);
		}

		public static void GetCustomId(object[] array, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOCustomId(array, receivedResponse);
		}

		public static void GetPollValues(string[] idList, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).PollSBOValue(idList, receivedResponse);
		}

		public static void GetItems(string[] idList, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOItems(idList, receivedResponse);
		}

		public static void GetValues(string[] idList, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOValues(idList, receivedResponse);
		}

		public static void GetItemsWithoutRegexp(string[] idList, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOItemsWithoutRegexp(idList, receivedResponse);
		}

		public static void GetAlarmEvents(string moreDataRef, BWSEventHandler receivedResponse)
		{
			// The single reference is wrapped as a one-element array, so "abc" is sent as { "abc"
			// }.
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOAlarmEvents(new object[] { moreDataRef }, receivedResponse);
		}

		public static void GetUpdatedAlarmEvents(string moreDataRef, string lastUpdateRef, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOUpdatedAlarmEvents(new object[] { moreDataRef, lastUpdateRef }, receivedResponse);
		}

		public static void SetValue(string id, string value, int forceState, BWSEventHandler receivedResponse)
		{
            // Packed as { id, value, forceState }; forceState is boxed as an int, so the agent
            // receives a mixed-type array.
            SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).SetSBOValues(new object[] { id, value, forceState }, receivedResponse);
		}

		public static void GetHistory(string id, string moreDataRef, string timeFrom, string timeTo, BWSEventHandler receivedResponse)
		{
			// The order is id, moreDataRef, timeFrom, timeTo; the times stay strings and are not
			// parsed here.
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).GetSBOHistory(new object[] { id, moreDataRef, timeFrom, timeTo }, receivedResponse);
		}

		public static void AcknowledgeAlarms(object[] ids, BWSEventHandler receivedResponse)
		{
			SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent).AcknowledgeSBOAlarms(ids, receivedResponse);
		}
	}
}
