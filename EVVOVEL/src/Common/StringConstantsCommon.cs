/*
 * Shared constants for the app: labels and keys, view-state and tab indices, date-time format
 * strings, colour values and web paths. It also holds two writable static fields for the device's
 * screen size, which stay 0 until something assigns them.
 */
namespace EVVOVEL.Common
{
    public class StringConstantsCommon
    {
        public const string APPVersion = "1.3.0.4";
        public const string SCHEDULE = "Schedule";
        public const string BOOLEAN = "boolean";
        public const string NEXTTRANSITIONTIME = "NextTransitionTime";
        public const string NEXTTRANSITIONVALUE = "NextTransitionValue";
        public const string PREVIOUSTRANSITIONTIME = "PreviousTransitionTime";
        public const string TIMESINCEPREVIOUSTRANSITION = "TimeSincePreviousTransition";
        public const string TIMETONEXTTRANSITION = "TimeToNextTransition";
        public const string VALUE = "Value";
        public const string NEXTVALUE = "NEXT VALUE";
        public const string DIGITAL = "Digital";
        public const string ON = "ON";
        public const string OFF = "OFF";
        public const string CALENDAR = "Calendar";
        public const string POINT = "Point";
        public const string NONE = "none";
        public const string NOUNIT = "NoUnit";
        public const string SYSTEMVIEW = "System";
        public const string RootServer = "00/server1";
        public const string CUSTOMVIEW = "Custom View";
        public const string NextTrend = "Next";
        public const string PrevTrend = "Previous";
        /// <summary>
        /// Expand/collapse states. UIHelper.DisplayDualView switches to the dual view only when the
        /// fragment reports NORMAL_STATE.
        /// </summary>
        public const int NORMAL_STATE = 0;
        public const int DUAL_STATE = 1;
        public const int EXPAND_STATE = 2;
        /// <summary>
        /// Tab indices: alarm view 0, system view 1, custom view 2. Values repeat across groups
        /// here (TAB_CUSTOMVIEW and EXPAND_STATE are both 2), so compare a value only against
        /// constants from its own group.
        /// </summary>
        public const int TAB_CUSTOMVIEW = 2;
        public const int TAB_SYSTEMVIEW = 1;
        public const int TAB_ALARMVIEW = 0;
        public const int EXPAND_BUTTON_POSITION = 0;

        /// <summary>
        /// device width
        /// </summary>
        /// <remarks>Used Android mainly</remarks>
        public static int DEVICE_WIDTH;
        /// <summary>
        /// device height
        /// </summary>
        /// <remarks>Used Android mainly</remarks>
        public static int DEVICE_HEIGHT;
        /// <summary>
        /// In .NET custom format strings 'T' and 'Z' are not specifiers, so they are written
        /// literally between the date and time and at the end.
        /// </summary>
        public const string BWSTrendDateTimeFormat = "yyyy-MM-ddTHH:mm:ssZ";
        /// <summary>
        /// hh is the 12-hour clock, paired here with tt for the AM/PM designator.
        /// </summary>
        public const string UITrendDateTimeFormat = "yyyy-MM-dd hh:mm:ss tt";
        public const string PICKERFORMAT = "yyyy-MM-dd HH:mm:ss tt";
        public const string UITrendDateFormat = "yyyy-MM-dd";
        public const string UIScheduleDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
 
        public const string AutomationServer = "AutomationServer";
        public const string EnterpriseServer = "EnterpriseServer";
        /// <summary>
        /// Edit and EDITFAVORITE differ only in case, so they are distinct under an ordinal
        /// comparison but equal under a case-insensitive one.
        /// </summary>
        public const string Edit = "EDIT";
        public const string DELETEFAVORITE = "Delete";
        public const string EDITFAVORITE = "Edit";
        public const string Add = "ADD";

        public const string SXWversion = "SWVersion";
        public const string WAITTILLLOAD = "WaitTillLoad";
        public const string CONTINUEBEFORELOAD = "ContinueBeforLoad";

        /// <summary>
        /// These have the same values as the writable colour defaults in BootStrapper; changing one
        /// set does not affect the other.
        /// </summary>
        public const string ActiveAlarmColor = "#FF5C26";
        public const string ResetAlarmColor = "#FFEB3D";
        public const string AcknowledgedAlarmColor = "#9FE63D";
        public const string AlarmTextColor = "#222222";
        public const string DisabledAlarmColor = "#00FFFFFF";
        public const string FaultAlarmColor = "#00FFFFFF";
        public const string NormalAlarmColor = "#00FFFFFF";

        /// <summary>
        /// The Android path writes "&lt;&gt;" literally, while the iOS paths use its
        /// percent-encoded form "%3C%3E". iOSWebUrlPath5 adds the Administration and Local segments
        /// that the Android path also has.
        /// </summary>
        public const string AndroidWebUrlPath = "/gwt.html##new_window<>Administration<>Local<>/";
        public const string iOSWebUrlPath = "/gwt.html#new_window%3C%3E/";
        public const string iOSWebUrlPath5 = "/gwt.html#new_window%3C%3EAdministration%3C%3ELocal%3C%3E/";

        public const string DarkGrayColor = "#FF626469";
        public const string ASIpAddress = "192.168.42.116";
    }
}
