using EVVOVEL.Common.Args;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Queued request replayed later by the alarm polling timer through the same agent path.
    /// </summary>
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
    }
}
