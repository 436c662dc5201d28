/*
 * Defines the calls an agent offers to the server. Each request method takes its input as an array
 * plus a BWSEventHandler that receives the response, so results arrive through the callback, not a
 * return value. GetAlarmPollingMethod instead returns a plain EventHandler.
 */
namespace EVVOVEL.Common.WebService
{
	using Args;
	using System;
	using Obmedor.Core.WebService;

	/// <summary>
	/// Interface to the SBO Agent
	/// </summary>
	public interface ISBOAgent
	{
		EventHandler GetAlarmPollingMethod();
        
        void GetSBOVersionAndStoreIt(BWSEventHandler receivedResponse);

        void SBOlogin(BWSEventHandler receivedResponse);

        void SBOLogOff(BWSEventHandler receivedResponse);

        void GetSBOCustomId(object[] array, BWSEventHandler receivedResponse);

        void GetSBOValues(object[] idList, BWSEventHandler receivedResponse);  

        void PollSBOValue(object[] idList, BWSEventHandler receivedResponse);

        void GetSBOItems(object[] idList, BWSEventHandler receivedResponse);

        /// <summary>
        /// Unlike the other request methods, this one takes a string array, not object[].
        /// </summary>
        void GetSBOItemsWithoutRegexp(string[] idList, BWSEventHandler receivedResponse);

        void GetSBOAlarmEvents(object[] idList, BWSEventHandler receivedResponse);

        void GetSBOUpdatedAlarmEvents(object[] idList, BWSEventHandler receivedResponse);

        void SetSBOValues(object[] parameters, BWSEventHandler receivedResponse);

        void GetSBOHistory(object[] arr, BWSEventHandler receivedResponse);

        void AcknowledgeSBOAlarms(object[] ids, BWSEventHandler receivedResponse);

        void GetSBOContainerItemsImmediate(object[] ids, BWSEventHandler receivedResponse);
    }
}
