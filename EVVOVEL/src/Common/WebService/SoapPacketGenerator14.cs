namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Builds the same packets as the version 13 generator.
    /// </summary>
    public class SoapPacketGenerator14 : SoapPacketGenerator13
    {
    }
}
