/*
 * Holds the string constants used as setting keys, plus the AppName value. Code that reads and
 * writes a setting should use the same constant so both name it the same way. Every key except
 * AppName has text equal to its constant's name.
 */
namespace EVVOVEL.Common
{
	public static class UserSettingsKeys
	{
		/// <summary>
		/// This is the only constant whose value differs from its name.
		/// </summary>
		public const string AppName = "SBOTechnicianTool";

		//Different User Setting Keys

		public const string ServerName = "ServerName";

		public const string UserName = "UserName";

		public const string Password = "Password";

		public const string RememberMe = "RememberMe";

		public const string TrimLongNamesFromList = "TrimLongNamesFromList";

		public const string EnableBackgroundLogoff = "EnableBackgroundLogoff";

		public const string PollingRate = "PollingRate";

		public const string NoOfDecimals = "NoOfDecimals";

		public const string ShowNameAsHeader = "ShowNameAsHeader";

		public const string CustomViewId = "CustomViewId";

		public const string CustomView = "CustomView";

		public const string SystemView = "SystemView";

		public const string AlarmMoreDataRef = "AlarmMoreDataRef";
		
		public const string AlarmLastUpdateRef = "AlarmLastUpdateRef";

		public const string TrendMoreDataRef = "TrendMoreDataRef";

		public const string SystemViewId = "SystemViewId";

		public const string DBFileName = "DBFileName";

		public const string SavedFilters = "SavedFilters";

		public const string PastFilters = "PastFilters";

		public const string USBConnectStatus = "USBConnectStatus";

		public const string DefaultTabOnLogin = "DefaultTabOnLogin";

		public const string ShowProperties = "ShowProperties";
	}
}
