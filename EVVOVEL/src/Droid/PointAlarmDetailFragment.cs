/*
 * Fills the alarm detail layout from an AlarmModel deserialized from the SELECTED_ITEM argument,
 * pairing each caption text view with the data text view beside it. The state row takes its text
 * from AlarmDetailActivity.GetStateText, not from this fragment.
 */
using Android.OS;
using Android.Views;
using EVVOVEL.Common;
using EVVOVEL.Common.Model;
using CyvoVo;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Shows an alarm object of the tree (the AlarmModel JSON in SELECTED_ITEM): its name,
    /// description, state and source.
    /// </summary>
    public class PointAlarmDetailFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.activity_pointalarm_detail, container, false);
            // SELECTED_ITEM must hold AlarmModel JSON before OnCreateView runs, because every data
            // row below is read straight from this model.
            AlarmModel alarmModel = JsonSerializer<AlarmModel>.Deserialize(Arguments.GetString(ArgumentConstants.SELECTED_ITEM));

            SetTextViewText(Resource.Id.alarmDetailAlarmNameCaptionTextView, ResourceStringConstants.NAME);
            SetTextViewText(Resource.Id.alarmDetailAlarmNameDataTextView, alarmModel.Name);
            SetTextViewText(Resource.Id.alarmDetailDescriptionCaptionTextView, ResourceStringConstants.DESCRIPTION);
            SetTextViewText(Resource.Id.alarmDetailDescriptionDataTextView, alarmModel.Description);
            SetTextViewText(Resource.Id.alarmDetailStateCaptionTextView, ResourceStringConstants.STATE);
            SetTextViewText(Resource.Id.alarmDetailStateDataTextView, AlarmDetailActivity.GetStateText(alarmModel.State));
            SetTextViewText(Resource.Id.alarmDetailSourceNameCaptionTextView, ResourceStringConstants.SOURCENAME);
            SetTextViewText(Resource.Id.alarmDetailSourceNameDataTextView, alarmModel.SourceName);
            SetTextViewText(Resource.Id.alarmDetailSourceCaptionTextView, ResourceStringConstants.SOURCE);
            // The source row shows SourceId, while the row above it shows SourceName.
            SetTextViewText(Resource.Id.alarmDetailSourceDataTextView, alarmModel.SourceId);
            return rootView;
        }
    }
}
