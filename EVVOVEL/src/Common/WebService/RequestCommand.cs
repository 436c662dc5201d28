/*
 * Holds a deferred command, made of a generator method name, its arguments and a reply handler,
 * for queuing and later sending or rendering as packet text.
 */
using EVVOVEL.Common.Args;
using EVVOVEL.Common.DataAccess;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.WebService
{
    public class RequestCommand : IRequestCommand
    {
        public object[] Obj { get; set; }
        public BWSEventHandler ReceivedResponse { get; set; }
        public string MethodName { get; set; }

        public RequestCommand(string methodName, object[] obj, BWSEventHandler receivedResponse)
        {
            Obj = obj;
            ReceivedResponse = receivedResponse;
            MethodName = methodName;
        }

        /// <summary>
        /// Builds the packet by the name of its generator method, as the connector does.
        /// </summary>
        public string GenerateRequest()
        {
            // Always uses the version 13 generator.
            ISOAPPacketGenerator generator = SoapPacketGeneratorFactory.CreateSoapPacketGenerator(SBOVersion.v13);
            // Looks up the public method named MethodName and passes all of Obj as its single
            // argument; a null Obj calls it with none.
            return (string)generator.GetType().GetMethod(MethodName).Invoke(generator, Obj == null ? null : new object[] { Obj });
        }
    }
}
