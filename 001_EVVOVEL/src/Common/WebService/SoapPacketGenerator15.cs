namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Generator with no methods here.
    /// </summary>
    public class SoapPacketGenerator15 : ISOAPPacketGenerator
    {
    }
}
