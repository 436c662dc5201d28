/*
 * Builds SOAP request packets as strings. Each method takes an object array of arguments and
 * returns the packet for one kind of request.
 */
namespace EVVOVEL.Common.WebService
{
	public interface ISOAPPacketGenerator
	{
		string CreateGetWebServiceInformationPacket(object[] deviceId);

		string CreateRegisterServicePacket(object[] deviceId);

		string CreateUnRegisterServicePacket(object[] deviceId);

		string CreateGetContainerItemPacket(object[] customId);

		string CreateGetValuesPacket(object[] idList);

		string CreateGetAlarmEventsPacket(object[] parameters);

		string CreateGetUpdatedAlarmEventsPacket(object[] parameters);

		string CreateSetValuesPacket(object[] parameters);

		string CreateGetHistoryPacket(object[] parameters);
	}
}
