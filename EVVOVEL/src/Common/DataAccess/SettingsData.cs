/*
 * Turns the option enums into display texts and moves user settings between UserSettingsManager
 * and static BootStrapper properties. The constructor fills five dictionaries keyed by each enum's
 * int value, and the Get...Text methods cast the enum to int and look it up.
 * LoadSettingsDataInBootstrapper reads each setting, with a default, into BootStrapper.
 * UpdateSettings writes the same BootStrapper properties back under the same keys. The static
 * value arrays line up by index with the poll rate, auto log off and decimal texts.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Obmedor.Core.Data;
using EVVOVEL.Common.Model;
using CyvoVo;
using Obmedor.Core.Configuration;

namespace EVVOVEL.Common.DataAccess
{
    public class SettingsData : SqlData
    {
        /// <summary>
        /// Load and update share these keys; renaming one leaves the saved value unread, and the
        /// default applies instead.
        /// </summary>
        const string UserNameKey = "UserName";
        const string ShouldShowHeaderKey = "ShowHeader";
        const string DefaultTabOnLoginKey = "DefaultTab";
        const string ShouldHidePropertiesKey = "ShouldHideProperties";
        const string TrimOptionKey = "TrimOption";
        const string AutoLogOffOptionKey = "AutoLogOffTime";
        const string PollRateOptionKey = "PollRate";
        const string DecimalOptionKey = "Decimal";

        /// <summary>
        /// Each dictionary maps an enum's int value to its display text, with keys running from 0
        /// and no gaps.
        /// </summary>
        Dictionary<int, string> decimalOptionTexts = new Dictionary<int, string>();
        Dictionary<int, string> pollRateOptionsTexts = new Dictionary<int, string>();
        Dictionary<int, string> autoLogOffOptionTexts = new Dictionary<int, string>();
        Dictionary<int, string> trimLongNamesOptionsTexts = new Dictionary<int, string>();
        Dictionary<int, string> defaultTabOnLoginTexts = new Dictionary<int, string>();

        /// <summary>
        /// Each Populate method adds fixed keys with Add, so calling one a second time on the same
        /// instance would throw ArgumentException.
        /// </summary>
        public SettingsData()
        {
            PopulateNumberOfDecimalsDictionary();
            PopulatePollRateDictionary();
            PopulateLogOffDictionary();
            PopulateTrimLongNameDictionary();
            PopulateDefaultTabOnLoginDictionary();
        }

        public string GetDefaultTabOnLoginOptionText(DefaultTabOption defaultTabOption)
        {
            // An enum value outside the populated keys, such as one cast from an unexpected stored
            // int, throws KeyNotFoundException.
            return defaultTabOnLoginTexts[(int)defaultTabOption];
        }

        public string GetTrimOptionText(TrimLongNameOption trimOption)
        {
            return trimLongNamesOptionsTexts[(int)trimOption];
        }

        public string GetAutoLogOffOptionText(AutoLogOffOption autoLogOffOption)
        {
            return autoLogOffOptionTexts[(int)autoLogOffOption];
        }

        public string GetPollRateOptionText(PollRateOption pollRateOption)
        {
            return pollRateOptionsTexts[(int)pollRateOption];
        }

        private void PopulateDefaultTabOnLoginDictionary()
        {
            defaultTabOnLoginTexts.Add(0, ResourceStringConstants.ALARM);
            defaultTabOnLoginTexts.Add(1, ResourceStringConstants.SYSTEM);
            defaultTabOnLoginTexts.Add(2, ResourceStringConstants.CUSTOMVIEW);
        }

        private void PopulateTrimLongNameDictionary()
        {
            trimLongNamesOptionsTexts.Add(0, ResourceStringConstants.TRIMLONGNAMESTART);
            trimLongNamesOptionsTexts.Add(1, ResourceStringConstants.TRIMLONGNAMEMIDDLE);
            trimLongNamesOptionsTexts.Add(2, ResourceStringConstants.TRIMLONGNAMEEND);
            trimLongNamesOptionsTexts.Add(3, ResourceStringConstants.TRIMLONGNAMEWORDWRAP);
        }

        /// <summary>
        /// Key i shows the number held at PollRateValues[i], e.g. key 3 shows "30" and maps to 30.
        /// </summary>
        private void PopulatePollRateDictionary()
        {
            pollRateOptionsTexts.Add(0, "5");
            pollRateOptionsTexts.Add(1, "10");
            pollRateOptionsTexts.Add(2, "15");
            pollRateOptionsTexts.Add(3, "30");
            pollRateOptionsTexts.Add(4, "60");
        }

        /// <summary>
        /// Key 0 shows the DIRECT text and pairs with 0 in AutoLogOffValues; key 4 shows the NEVER
        /// text and pairs with -1.
        /// </summary>
        private void PopulateLogOffDictionary()
        {
            autoLogOffOptionTexts.Add(0, ResourceStringConstants.DIRECT);
            autoLogOffOptionTexts.Add(1, "5");
            autoLogOffOptionTexts.Add(2, "10");
            autoLogOffOptionTexts.Add(3, "30");
            autoLogOffOptionTexts.Add(4, ResourceStringConstants.NEVER);
        }

        /// <summary>
        /// Numeric values indexed the same way as the text dictionaries, so an option's int value
        /// selects both its label and its number.
        /// </summary>
        public static int[] PollRateValues = new int[] { 5, 10, 15, 30, 60 };
        public static int[] AutoLogOffValues = new int[] { 0, 5, 10, 30, -1 };
        public static int[] DecimalOptionValues = new int[] { 0, 1, 2, 3, -1};

        public string GetDecimalOptionText(DecimalOption decimalOption)
        {
            return decimalOptionTexts[(int)decimalOption];
        }

        /// <summary>
        /// Key 0 shows the NONE text and pairs with 0 in DecimalOptionValues; key 4 shows the ALL
        /// text and pairs with -1.
        /// </summary>
        private void PopulateNumberOfDecimalsDictionary()
        {
            decimalOptionTexts.Add(0, ResourceStringConstants.NONE);
            decimalOptionTexts.Add(1, "1");
            decimalOptionTexts.Add(2, "2");
            decimalOptionTexts.Add(3, "3");
            decimalOptionTexts.Add(4, ResourceStringConstants.ALL);
        }

        /// <summary>
        /// Each Get call falls back to its default when the key has never been stored. A stored int
        /// is cast to the enum without a check, so an out-of-range number becomes an enum value
        /// that the text lookups reject.
        /// </summary>
        public void LoadSettingsDataInBootstrapper()
        {
            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            BootStrapper.DefaultTabOption = (DefaultTabOption)userSettingsManager.GetInt(DefaultTabOnLoginKey, (int)DefaultTabOption.Alarm);
            BootStrapper.TrimOption = (TrimLongNameOption)userSettingsManager.GetInt(TrimOptionKey, (int)TrimLongNameOption.Middle);
            BootStrapper.AutomaticLogOffOption = (AutoLogOffOption)userSettingsManager.GetInt(AutoLogOffOptionKey, (int)AutoLogOffOption.FiveMin);
            BootStrapper.PollRateOption = (PollRateOption)userSettingsManager.GetInt(PollRateOptionKey, (int)PollRateOption.FiveSec);
            BootStrapper.DecimalOption = (DecimalOption)userSettingsManager.GetInt(DecimalOptionKey, (int)DecimalOption.TwoPlaces);
            BootStrapper.ShouldShowHeaderName = userSettingsManager.GetBoolean(ShouldShowHeaderKey, false);
            BootStrapper.ShouldHideServerProperties = userSettingsManager.GetBoolean(ShouldHidePropertiesKey, true);
        }

        /// <summary>
        /// Saves the current BootStrapper values under the keys that LoadSettingsDataInBootstrapper
        /// reads, so a later load restores what was written here.
        /// </summary>
        public void UpdateSettings()
        {
            var userSettingsManager = UserSettingsManager.GetInstance(BootStrapper.AppName);
            userSettingsManager.PutInt(DefaultTabOnLoginKey, (int)BootStrapper.DefaultTabOption);
            userSettingsManager.PutInt(TrimOptionKey, (int)BootStrapper.TrimOption);
            userSettingsManager.PutInt(AutoLogOffOptionKey, (int)BootStrapper.AutomaticLogOffOption);
            userSettingsManager.PutInt(PollRateOptionKey, (int)BootStrapper.PollRateOption);
            userSettingsManager.PutInt(DecimalOptionKey, (int)BootStrapper.DecimalOption);
            userSettingsManager.PutBoolean(ShouldShowHeaderKey, BootStrapper.ShouldShowHeaderName);
            userSettingsManager.PutBoolean(ShouldHidePropertiesKey, BootStrapper.ShouldHideServerProperties);
        }
    }
}
