/*
 * Reads the AlarmEventModel JSON from the starting Intent once in OnCreate and keeps it in the
 * alarmEvent field. OnCreate fills caption and value text view pairs from that event, then hooks
 * the source row's click. The click reuses the stored event: its SourceId goes to
 * AlarmBusiness.GetAlarmSourceItemId, whose callback gets the point in a UIResponseArgs and starts
 * PointDetailActivity with it as JSON. GetStateText is static, so other screens can map a state to
 * the same text without this activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Shows one alarm event (the AlarmEventModel JSON in SELECTED_ITEM). Tapping its source
    /// looks up the alarm's point and opens it in PointDetailActivity.
    /// </summary>
    [Activity(Label = "AlarmDetailActivity")]
    public class AlarmDetailActivity : BaseActivity
    {
        /// <summary>
        /// Kept after OnCreate because SourceClicked reads its SourceId later; it is set before the
        /// click handler is attached, so a click never finds it null.
        /// </summary>
        private AlarmEventModel alarmEvent;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_alarm_detail);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            alarmEvent = JsonSerializer<AlarmEventModel>.Deserialize(Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM));

            // Each row is a caption from ResourceStringConstants followed by the event's value.
            SetTextViewText(Resource.Id.alarmDetailSourceNameCaptionTextView, ResourceStringConstants.SOURCENAME);
            SetTextViewText(Resource.Id.alarmDetailSourceNameDataTextView, alarmEvent.SourceName);
            SetTextViewText(Resource.Id.alarmDetailSourceCaptionTextView, ResourceStringConstants.SOURCE);
            // The source id shows without its first two characters, as in the alarm list.
            SetTextViewText(Resource.Id.alarmDetailSourceDataTextView, alarmEvent.SourceId.Substring(2));
            SetTextViewText(Resource.Id.alarmDetailAlarmTextCaptionTextView, ResourceStringConstants.ALARMTEXT);
            SetTextViewText(Resource.Id.alarmDetailAlarmTextDataTextView, alarmEvent.Message);
            SetTextViewText(Resource.Id.alarmDetailPriorityCaptionTextView, ResourceStringConstants.PRIORITY);
            SetTextViewText(Resource.Id.alarmDetailPriorityDataTextView, alarmEvent.Priority);
            SetTextViewText(Resource.Id.alarmDetailStateCaptionTextView, ResourceStringConstants.STATE);
            SetTextViewText(Resource.Id.alarmDetailStateDataTextView, GetStateText(alarmEvent.State));
            SetTextViewText(Resource.Id.alarmDetailCategoryCaptionTextView, ResourceStringConstants.CATEGORY);
            SetTextViewText(Resource.Id.alarmDetailCategoryDataTextView, alarmEvent.Type);
            SetTextViewText(Resource.Id.alarmDetailTimeStampCaptionTextView, ResourceStringConstants.TIMESTAMP);
            // TimeStampTransition and TimeStampOccurance are text. FormatDateTime shows them in
            // the general date-time form, or as they are when they do not parse, so an empty stamp
            // stays empty.
            SetTextViewText(Resource.Id.alarmDetailTimeStampDataTextView, alarmEvent.TimeStampTransition.FormatDateTime(this));
            SetTextViewText(Resource.Id.alarmDetailTriggeredCaptionTextView, ResourceStringConstants.TRIGGEREDTIME);
            SetTextViewText(Resource.Id.alarmDetailTriggeredDataTextView, alarmEvent.TimeStampOccurance.FormatDateTime(this));

            FindViewById(Resource.Id.alarmDetailSourceLayout).Click += SourceClicked;
        }

        /// <summary>
        /// The texts the lists show for an alarm state; a state without one shows its name.
        /// </summary>
        public static string GetStateText(AlarmState state)
        {
            // Each listed state maps to its localized text; e.g. AlarmState.Reset gives
            // ResourceStringConstants.RESET.
            switch (state)
            {
                case AlarmState.Alarm:
                    return ResourceStringConstants.ALARM;
                case AlarmState.None:
                    return ResourceStringConstants.NONE;
                case AlarmState.Normal:
                    return ResourceStringConstants.NORMAL;
                case AlarmState.Disabled:
                    return ResourceStringConstants.DISABLED;
                case AlarmState.Acknowledged:
                    return ResourceStringConstants.ACKNOWLEDGED;
                case AlarmState.Reset:
                    return ResourceStringConstants.RESET;
                default:
                    return state.ToString();
            }
        }

        private void SourceClicked(object sender, EventArgs e)
        {
            // The alarm names its point (ValueItemId); GetAlarmSourceItem then reads that point.
            AlarmBusiness.GetAlarmSourceItemId(alarmEvent.SourceId, ReceivedAlarmSourceResponse);
        }

        private void ReceivedAlarmSourceResponse(object sender, UIResponseArgs e)
        {
            // A missing response, or one without a point, opens nothing and shows nothing, so the
            // user stays on this screen.
            if (e == null || e.pointModel == null)
            {
                return;
            }

            // RunOnUiThread starts the activity on the UI thread, whatever thread raises this
            // callback.
            RunOnUiThread(() =>
            {
                Intent intent = new Intent(this, typeof(PointDetailActivity));
                // The point goes as JSON under SELECTED_ITEM, the same key this screen reads its
                // own event from.
                intent.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize(e.pointModel));
                StartActivity(intent);
            });
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Up in the action bar acts as Back and closes this screen; the base call still runs,
            // and its result is returned.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
