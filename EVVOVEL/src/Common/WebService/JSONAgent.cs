using EVVOVEL.Common.Args;

namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Agent with no members of its own here: it sends as the BWS agent does.
    /// </summary>
    public class JSONAgent : BWSAgent
    {
        public JSONAgent()
        {
        }
    }
}
