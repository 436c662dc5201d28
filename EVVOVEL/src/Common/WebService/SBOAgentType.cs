namespace EVVOVEL.Common.WebService
{
	/// <summary>
	/// SBO Agent Type.
	/// </summary>
	public enum SBOAgentType
	{
		/// <summary>
		/// BWSAgent is 0 and so the default value.
		/// </summary>
		BWSAgent,
		JSONAgent,
		EWSAgent
	}
}
