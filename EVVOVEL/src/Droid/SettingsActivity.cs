/*
 * Builds the settings screen in OnCreate: it sets the layout, fills each option's caption and
 * summary text, then wires five spinners through SetUpSpinner and two check boxes. Each control is
 * first set to the current BootStrapper value and only then given its change handler. A change
 * writes the new value into BootStrapper and calls SaveSettings, which opens its own SettingsData,
 * so the SettingsData used in OnCreate for the option texts is not needed once the screen is
 * built. The up arrow in the action bar behaves as the back key.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyvoVo;
using EVVOVEL.Common;
using EVVOVEL.Common.DataAccess;
using Obmedor.Core;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Shows the options SettingsData keeps, one spinner per option list and a check box per
    /// switch. Every change goes into BootStrapper and is stored at once through UpdateSettings.
    /// </summary>
    [Activity(Label = "Settings", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class SettingsActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This must run before the FindViewById lookups below, which search this layout and
            // would return null without it.
            SetContentView(Resource.Layout.activity_settings);

            ActionBar.Title = ResourceStringConstants.SETTINGS;
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetTextViewText(Resource.Id.settingsTabCaptionTextView, ResourceStringConstants.DEFAULTTAB);
            SetTextViewText(Resource.Id.settingsTabDataTextView, ResourceStringConstants.LOGINSUMMARY);
            SetTextViewText(Resource.Id.settingsTrimCaptionTextView, ResourceStringConstants.TRIMLONGNAMEAT);
            SetTextViewText(Resource.Id.settingsTrimDataTextView, ResourceStringConstants.TRIMSUMMARY);
            SetTextViewText(Resource.Id.settingsBackgroundLogOffCaptionTextView, ResourceStringConstants.AUTOMATICLOGOFF);
            SetTextViewText(Resource.Id.settingsBackgroundLogOffDataTextView, ResourceStringConstants.LOGOFFSUMMARY);
            SetTextViewText(Resource.Id.settingsPollRateCaptionTextView, ResourceStringConstants.POLLRATE);
            SetTextViewText(Resource.Id.settingsPollRateDataTextView, ResourceStringConstants.POLLRATESUMMARY);
            SetTextViewText(Resource.Id.settingsNumberOfDecimalsCaptionTextView, ResourceStringConstants.NOOFDECIMALS);
            SetTextViewText(Resource.Id.settingsNumberOfDecimalsDataTextView, ResourceStringConstants.DECIMALSUMMARY);

            // This SettingsData only supplies option texts, because SetUpSpinner calls optionText
            // in its loop before returning. The texts are therefore read before the using block
            // disposes it, and the setter lambdas the spinners keep use only BootStrapper.
            using (var settingsData = new SettingsData())
            {
                // The spinner position is the option's enum value, as SettingsData indexes its texts.
                SetUpSpinner(Resource.Id.settingsSpinner, Enum.GetValues(typeof(DefaultTabOption)).Length,
                    i => settingsData.GetDefaultTabOnLoginOptionText((DefaultTabOption)i),
                    (int)BootStrapper.DefaultTabOption, i => BootStrapper.DefaultTabOption = (DefaultTabOption)i);
                SetUpSpinner(Resource.Id.settingsTrimSpinner, Enum.GetValues(typeof(TrimLongNameOption)).Length,
                    i => settingsData.GetTrimOptionText((TrimLongNameOption)i),
                    (int)BootStrapper.TrimOption, i => BootStrapper.TrimOption = (TrimLongNameOption)i);
                SetUpSpinner(Resource.Id.settingsBackgroundLogOffSpinner, Enum.GetValues(typeof(AutoLogOffOption)).Length,
                    i => settingsData.GetAutoLogOffOptionText((AutoLogOffOption)i),
                    (int)BootStrapper.AutomaticLogOffOption, i => BootStrapper.AutomaticLogOffOption = (AutoLogOffOption)i);
                SetUpSpinner(Resource.Id.settingsPollRateSpinner, Enum.GetValues(typeof(PollRateOption)).Length,
                    i => settingsData.GetPollRateOptionText((PollRateOption)i),
                    (int)BootStrapper.PollRateOption, i => BootStrapper.PollRateOption = (PollRateOption)i);
                SetUpSpinner(Resource.Id.settingsNumberOfDecimalsSpinner, Enum.GetValues(typeof(DecimalOption)).Length,
                    i => settingsData.GetDecimalOptionText((DecimalOption)i),
                    (int)BootStrapper.DecimalOption, i => BootStrapper.DecimalOption = (DecimalOption)i);
            }

            var nameAsHeader = FindViewById<CheckBox>(Resource.Id.settingsNameAsHeaderCheckBox);
            nameAsHeader.Text = ResourceStringConstants.NAMEASHEADER;
            // Checked is set before the handler is attached, so showing the stored value does not
            // write it back.
            nameAsHeader.Checked = BootStrapper.ShouldShowHeaderName;
            nameAsHeader.CheckedChange += (sender, e) =>
            {
                BootStrapper.ShouldShowHeaderName = e.IsChecked;
                SaveSettings();
            };

            // The option is stored as "hide", the box asks "show".
            var showProperties = FindViewById<CheckBox>(Resource.Id.settingsShowPropertiesCheckBox);
            showProperties.Text = ResourceStringConstants.SHOWPROPERTIES;
            showProperties.Checked = !BootStrapper.ShouldHideServerProperties;
            showProperties.CheckedChange += (sender, e) =>
            {
                BootStrapper.ShouldHideServerProperties = !e.IsChecked;
                SaveSettings();
            };
        }

        /// <summary>
        /// Fills the spinner with count texts, position i showing optionText(i), then selects the
        /// current value's position; each later selection passes the new position to setOption and
        /// saves. Positions match enum values only while the enum runs 0, 1, 2 and so on without
        /// gaps: an enum of three members gives positions 0 to 2.
        /// </summary>
        private void SetUpSpinner(int spinnerId, int count, Func<int, string> optionText, int selected, Action<int> setOption)
        {
            var texts = new List<string>();
            for (int i = 0; i < count; i++)
            {
                texts.Add(optionText(i));
            }

            var spinner = FindViewById<Spinner>(spinnerId);
            spinner.Adapter = new ArrayAdapter<string>(this, global::Android.Resource.Layout.SimpleSpinnerItem, texts);
            spinner.SetSelection(selected);
            spinner.ItemSelected += (sender, e) =>
            {
                setOption(e.Position);
                SaveSettings();
            };
        }

        /// <summary>
        /// Each call opens a SettingsData just for UpdateSettings and disposes it at once, so every
        /// single change is stored as it happens rather than when the screen closes.
        /// </summary>
        private void SaveSettings()
        {
            Logger.Verbose("Settings changed");
            using (var settingsData = new SettingsData())
            {
                settingsData.UpdateSettings();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow enabled in OnCreate arrives with the platform's Home id and is handled
            // as back; the base call still runs and gives the return value.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
