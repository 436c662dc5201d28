/*
 * Holds the application's process-wide state in static fields: session data, user options, polling
 * timers, loaded-data flags, alarm colours, and the saved and past search filter lists. Other
 * classes read and write these fields directly; UIHelper.LogOff, for example, empties Cookie and
 * resets HasLoggedIn and SBOVersion. The two filter lists are loaded from the user settings store
 * when the class is first initialised. They are written back only when PersistSavedAndPastFilters
 * runs, so any in-memory changes are lost unless it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obmedor.Core.Configuration;
using Obmedor.Core.WebService;
using Obmedor.Core;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using System.Text;
using Android.OS;

namespace EVVOVEL.Common
{
    public class BootStrapper
    {
        public static string AppName;

        public static bool UsesMetricSystem = false;

        public static bool IsTablet = false;

        public static int SystemMajorVersion = 0;

        public static float SBOVersion = 0.0f;

        public static long SBOVersionComplete = 0;

        public static bool IsIOS = false;

        public const int PollingResetTime = 5;

        public static string Cookie;

        public static string DeviceId;

        public static bool ShouldShowHeaderName = false;

        public static TrimLongNameOption TrimOption;

        public static AutoLogOffOption AutomaticLogOffOption;

        public static PollRateOption PollRateOption;

        public static DecimalOption DecimalOption;

        public static bool AlarmPollingNotAllowed {get;set;}

        public static DateTime AutomaticLogOffTimeStamp;

        public static DefaultTabOption DefaultTabOption;

        public static string UserName;

        public static string Password;

        public static string ServerName;

        public static bool HasLoggedIn = false;

        public static string CurrentSystemViewId;

        public static string CurrentCustomViewId;

        public static ObmedorTimer alarmTimer = new ObmedorTimer();

        /// <summary>
        /// Obtained once, when the class initialises, and then shared by every reader of this
        /// field.
        /// </summary>
        public static RequestQueue alarmQueue = RequestQueue.GetInstance();
               
        public static ObmedorTimer pollTimer = new ObmedorTimer();

        public static bool isScheduleLoaded = false;

        public static bool isTrendLoaded = false;

        public static bool IsMoreTrendDataAvailable = false;

        public static string TrendMoreDataRef;

        public static int timeoutDuration = 30000;
		
        public static bool ActivityInBackground = false;

        public static bool ApplicationInBackground = false;
   
        public static bool IsAlertViewVisible = false;

        public static bool IsRetryRequested = false;

        /// <summary>
        /// Field initialisers run when the class is first used, so these lists hold the stored
        /// settings as they were at that moment.
        /// </summary>
        public static List<string> SavedFilterList = GetSavedFilters();

        public static List<string> PastSearchedList = GetPastFilters();

        /// <summary>
        /// These start with the same values as the colour constants in StringConstantsCommon, but
        /// they are writable, so the colours can be changed at runtime.
        /// </summary>
        public static string AlarmBackgroundColor = "#FF5C26";

        public static string AlarmTextColor = "#222222";

        public static string ResetAlarmBackgroundColor = "#FFEB3D";

        public static string ResetAlarmTextColor = "#222222";

        public static string AcknowledgedAlarmBackgroundColor = "#9FE63D";

        public static string AcknowledgedAlarmTextColor = "#222222";

        public static string DisabledAlarmBackgroundColor = "#00FFFFFF";

        public static string DisabledAlarmTextColor = "#222222";

        public static string FaultAlarmBackgroundColor = "#00FFFFFF";

        public static string FaultAlarmTextColor = "#222222";

        public static bool ShouldHideServerProperties = true;

        public static bool IsGraphicOpen = false;

        public static bool isOnAlarmTab = false;

        public static bool IsExpanded = false;

        public static string SxwVersion;

        public static string SBOServerTitle;

        public static bool IsAutomaticLogOff = false;

        public static char DecimalSeparator;

        /// <summary>
        /// Each list is stored as one string with its entries joined by '/'. The readers below
        /// split on the same character, so both sides must use the same separator. An entry that
        /// itself contains '/' comes back as several entries.
        /// </summary>
        public static void PersistSavedAndPastFilters()
        {
            UserSettingsManager userPreferences = UserSettingsManager.GetInstance("SBOTechnicianTool");
            userPreferences.PutString("SavedFilters", String.Join("/", SavedFilterList.ToArray()));
            userPreferences.PutString("PastFilters", String.Join("/", PastSearchedList.ToArray()));
        }

        /// <summary>
        /// A missing key gives "", which splits into one empty entry that the empty check drops, so
        /// the result is an empty list. Empty segments from doubled separators are dropped the same
        /// way.
        /// </summary>
        private static List<String> GetSavedFilters()
        {
            UserSettingsManager userPreferences = UserSettingsManager.GetInstance("SBOTechnicianTool");
            string savedFilters = userPreferences.GetString("SavedFilters", "");
            List<string> filterList = new List<string>();
            foreach (var item in savedFilters.Split('/'))
            {
                if (!string.IsNullOrEmpty(item))
                {
                    filterList.Add(item);
                }
            }

            return filterList;
        }

        /// <summary>
        /// Uses the same parsing as GetSavedFilters, applied to the "PastFilters" key.
        /// </summary>
        private static List<String> GetPastFilters()
        {
            UserSettingsManager userPreferences = UserSettingsManager.GetInstance("SBOTechnicianTool");
            string savedFilters = userPreferences.GetString("PastFilters", "");
            List<string> filterList = new List<string>();
            foreach (var item in savedFilters.Split('/'))
            {
                if (!string.IsNullOrEmpty(item))
                {
                    filterList.Add(item);
                }
            }
            return filterList;
        }
    }
}
