/*
 * Picks a packet generator for a server version; the version 14 and 15 classes inherit version 13
 * unchanged, so all three build the same packets.
 */
using EVVOVEL.Common.DataAccess;

namespace EVVOVEL.Common.WebService
{
    public class SoapPacketGeneratorFactory
    {
        public static ISOAPPacketGenerator CreateSoapPacketGenerator(SBOVersion sboVersion)
        {
            if (sboVersion == SBOVersion.v13)
            {
                return new SoapPacketGenerator13();
            }
            else if (sboVersion == SBOVersion.v14)
            {
                return new SoapPacketGenerator14();
            }
            else if (sboVersion == SBOVersion.v15)
            {
                return new SoapPacketGenerator15();
            }
            else if (sboVersion == SBOVersion.Others)
            {
                return new SoapPacketGeneratorEWS();
            }
            // Any value outside the four listed yields null, which callers must check before use.
            return null;
        }
    }
}
