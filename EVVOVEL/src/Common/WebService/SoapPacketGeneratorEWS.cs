using System;
namespace EVVOVEL.Common.WebService
{
	public class SoapPacketGeneratorEWS: SoapPacketGenerator13
	{
		private const string H1 = "<soap:Envelope ";
		private const string H2 = "xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" ";
		private const string H3 = "xmlns:ns=\"http://www.schneider-electric.com/common/dataexchange/2011/05\">";
		private const string H4 = "<soap:Header/><soap:Body>";
		/// <summary>
		/// The request body goes between ENVELOPE_START and ENVELOPE_END to form one SOAP 1.2
		/// envelope; the packets of the base generator are built in this namespace.
		/// </summary>
		protected override string ENVELOPE_START { get { return H1 + H2 + H3 + H4; } }
		private const string ENVELOPE_END = "</soap:Body></soap:Envelope>";

		/// <summary>
		/// The argument is not used; the packet is always the same.
		/// </summary>
		public override String CreateGetWebServiceInformationPacket(Object[] deviceId)
		{
			return ENVELOPE_START + "<ns:GetWebServiceInformationRequest version=\"1.2\"/>" + ENVELOPE_END;
		}
	}
}
