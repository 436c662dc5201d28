namespace EVVOVEL.Droid
{
	/// <summary>
	/// Refresh view.
	/// </summary>
	public interface IRefreshView
	{
		/// <summary>
		/// Executes the pull to refresh.
		/// </summary>
		void ExecutePullToRefresh();
	}
}
