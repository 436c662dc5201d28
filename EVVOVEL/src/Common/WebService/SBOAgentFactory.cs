/*
 * Maps an agent type to an agent: BWSAgent and JSONAgent get those classes, and every other value
 * gets an EWSAgent.
 */
namespace EVVOVEL.Common.WebService
{
    public class SBOAgentFactory
    {

        public static ISBOAgent CreateSBOAgent(SBOAgentType agentType)
        {

            if (agentType == SBOAgentType.BWSAgent)
            {
                return new BWSAgent();
            }
            else if (agentType == SBOAgentType.JSONAgent)
            {
                return new JSONAgent();
            }

            return new EWSAgent();
        }
    }
}
