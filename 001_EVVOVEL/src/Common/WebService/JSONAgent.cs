using EVVOVEL.Common.Args;

namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Agent with no members of its own here.
    /// </summary>
    public class JSONAgent : ISBOAgent
    {
        public JSONAgent()
        {
        }
    }
}
