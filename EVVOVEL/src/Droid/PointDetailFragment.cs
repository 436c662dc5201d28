/*
 * OnCreateView deserializes a point from the SELECTED_ITEM argument and shows a text field, or a
 * spinner for enum points. It enables editing and forcing from the point's flags. ShowPoint fills
 * value, unit, state and editors from the shared pointModel field, and it runs again after each
 * successful write. SaveClicked checks the input, converts it back to the point's unit, matches it
 * against the point's pattern and sends it with the force state through
 * CustomSystemBusiness.SetValue. ReceivedSetValueResponse then runs on the UI thread, updates
 * pointModel and hands it to the tree fragment beside this pane or to the calling activity's
 * result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;
using Obmedor.Core;
using Obmedor.Core.Notification;
using Obmedor.Core.Unit;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Shows one point (the PointModel JSON in SELECTED_ITEM) with its value in the user's units,
    /// and writes a new value, forces it or releases it. A point that is not writeable offers no
    /// change.
    /// </summary>
    public class PointDetailFragment : BaseFragment
    {
        /// <summary>
        /// The point being shown and the state the methods share: ShowPoint reads it, and
        /// ReceivedSetValueResponse changes its Value and State after a write.
        /// </summary>
        PointModel pointModel;
        EditText valueEdit;
        Spinner enumSpinner;
        CheckBox forceCheckBox;
        Button saveButton;
        /// <summary>
        /// A spinner position indexes this list of EnumDictionary.Keys, while the spinner shows
        /// EnumDictionary.Values, so both must come in matching order; it is set only for enum
        /// points.
        /// </summary>
        List<string> enumKeys;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.activity_point_detail, container, false);
            pointModel = JsonSerializer<PointModel>.Deserialize(Arguments.GetString(ArgumentConstants.SELECTED_ITEM));

            // A unit that cannot be converted makes the point read-only, as the list does.
            bool unitCannotBeConverted = UnitConversion.unitsThatCannotBeConverted.Contains(pointModel.Unit);
            // pointModel is deserialized here, so clearing the flags changes only this fragment's
            // object; the editor setup below then disables the editors and hides the save button.
            if (unitCannotBeConverted)
            {
                pointModel.IsWriteable = false;
                pointModel.IsForceable = false;
            }

            SetTextViewText(Resource.Id.pointDetailNameCaptionTextView, ResourceStringConstants.NAME);
            SetTextViewText(Resource.Id.pointDetailDescriptionCaptionTextView, ResourceStringConstants.DESCRIPTION);
            SetTextViewText(Resource.Id.pointDetailValueCaptionTextView, ResourceStringConstants.VALUE);
            SetTextViewText(Resource.Id.pointDetailStateCaptionTextView, ResourceStringConstants.STATE);
            SetTextViewText(Resource.Id.pointDetailNameDataTextView, pointModel.Name);
            SetTextViewText(Resource.Id.pointDetailDescriptionDataTextView, pointModel.Description);

            // Both warning texts are always filled and then hidden unless the unit cannot be
            // converted, so only those read-only points show the warning.
            SetTextViewText(Resource.Id.warningTextView, ResourceStringConstants.UNIT_CONVERSION_WARNING_CAPTION);
            SetTextViewText(Resource.Id.warningTextDesc, ResourceStringConstants.UNIT_CONVERSION_WARNING_MESSAGE_READONLY);
            if (!unitCannotBeConverted)
            {
                GetTextViewById(Resource.Id.warningTextView).Visibility = ViewStates.Gone;
                GetTextViewById(Resource.Id.warningTextDesc).Visibility = ViewStates.Gone;
            }

            // These lookups must come before ShowPoint, which writes into the text field, the
            // spinner and the checkbox.
            valueEdit = GetEditTextById(Resource.Id.valueEdit);
            enumSpinner = rootView.FindViewById<Spinner>(Resource.Id.pointDetailEnumSpinner);
            forceCheckBox = GetCheckBoxById(Resource.Id.pointDetailForceCheckBox);
            saveButton = rootView.FindViewById<Button>(Resource.Id.saveButton);
            forceCheckBox.Text = ResourceStringConstants.FORCE;
            saveButton.Text = ResourceStringConstants.DONE;

            if (pointModel.IsEnum)
            {
                // The spinner offers the enum texts; the chosen text's key is the value written.
                enumKeys = pointModel.EnumDictionary.Keys.ToList();
                enumSpinner.Adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, pointModel.EnumDictionary.Values.ToList());
                // Enum points are edited only through the spinner; the hidden text field still
                // gets the display value in ShowPoint.
                valueEdit.Visibility = ViewStates.Gone;
            }
            else
            {
                enumSpinner.Visibility = ViewStates.Gone;
            }

            valueEdit.Enabled = pointModel.IsWriteable;
            enumSpinner.Enabled = pointModel.IsWriteable;
            // Forcing needs both flags. On a writeable point that is not forceable, the checkbox
            // stays disabled at whatever ShowPoint sets, so a point already Forced keeps sending
            // Forced on save.
            forceCheckBox.Enabled = pointModel.IsWriteable && pointModel.IsForceable;
            if (!pointModel.IsWriteable)
            {
                saveButton.Visibility = ViewStates.Gone;
            }
            saveButton.Click += SaveClicked;

            ShowPoint();
            return rootView;
        }

        /// <summary>
        /// Shows value, unit and state as the list row does (BaseAdapter.AssignValueDetails), and
        /// puts the value, unrounded, into the editors.
        /// </summary>
        void ShowPoint()
        {
            if (pointModel.IsEnum)
            {
                string enumString = null;
                // A null Value is looked up as the empty string, and a missing key leaves
                // enumString null, so DisplayValue ends empty rather than null; e.g. Value "2"
                // with entries "1"→"Off" and "2"→"On" shows "On".
                pointModel.EnumDictionary.TryGetValue(pointModel.Value ?? string.Empty, out enumString);
                pointModel.DisplayValue = enumString ?? string.Empty;
                // A Value with no key leaves the spinner where it was, so a save then writes that
                // position's key, not the old value.
                if (enumKeys.Contains(pointModel.Value))
                {
                    enumSpinner.SetSelection(enumKeys.IndexOf(pointModel.Value));
                }
            }
            else
            {
                CustomSystemBusiness.ConvertValueUnitForDisplay(pointModel);
            }

            string shownValue = pointModel.DisplayValue ?? string.Empty;
            if ((pointModel.ModelType == ModelType.MultistatePoint && (shownValue.Contains("E") || shownValue.Contains("e"))) || pointModel.ModelType == ModelType.AnalogPoint)
            {
                shownValue = ExtensionMethods.ToDoubleFormatted(shownValue, BootStrapper.DecimalOption);
            }
            SetTextViewText(Resource.Id.pointDetailValueDataTextView, shownValue);
            valueEdit.Text = pointModel.DisplayValue;

            string unit = pointModel.IsEnum ? null : pointModel.ConvertedUnit;
            // No unit is shown for enum points, for a null, "none" or "NoUnit" unit, or when there
            // is no value; e.g. an empty value with unit "kW" shows no unit.
            bool showUnit = unit != null && unit != "none" && unit != "NoUnit" && !string.IsNullOrEmpty(shownValue);
            SetTextViewText(Resource.Id.pointDetailUnitTextView, showUnit ? unit : string.Empty);

            SetTextViewText(Resource.Id.pointDetailStateDataTextView, GetStateText(pointModel.State));
            // The checkbox mirrors the state, so after a successful write it shows the force state
            // that was just sent.
            forceCheckBox.Checked = pointModel.State == ValueItemState.Forced;
        }

        /// <summary>
        /// Normal, Offline and Error map to resource texts; any other state, Forced included, shows
        /// its enum name.
        /// </summary>
        static string GetStateText(ValueItemState state)
        {
            switch (state)
            {
                case ValueItemState.Normal:
                    return ResourceStringConstants.NORMAL;
                case ValueItemState.Offline:
                    return ResourceStringConstants.OFFLINE;
                case ValueItemState.Error:
                    return ResourceStringConstants.ERROR;
                default:
                    return state.ToString();
            }
        }

        void SaveClicked(object sender, EventArgs e)
        {
            string value;
            if (pointModel.IsEnum)
            {
                // SelectedItemPosition indexes enumKeys, so the key is sent. Enum values skip the
                // empty, numeric, unit and pattern checks below.
                value = enumKeys[enumSpinner.SelectedItemPosition];
            }
            else
            {
                // The shown value uses the device's decimal separator; the server takes '.'.
                value = valueEdit.Text.Trim().Replace(BootStrapper.DecimalSeparator, '.');
                double number;
                bool isNumeric = pointModel.ModelType == ModelType.AnalogPoint || pointModel.ModelType == ModelType.MultistatePoint;
                // Empty input is refused for every type, but only analog and multistate points
                // must parse as a number, in invariant culture after the separator swap; e.g. with
                // ',' as separator, " 12,5 " becomes "12.5" and passes, while "1,2,3" becomes
                // "1.2.3" and is refused.
                if (value.Length == 0 || (isNumeric && !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
                {
                    ShowAlert(ResourceStringConstants.INVALIDVALUEENTEREDMESSAGE, ResourceStringConstants.INVALIDVALUEENTEREDTITLE);
                    return;
                }
                try
                {
                    // The value typed in the shown unit goes back to the point's own unit.
                    CustomSystemBusiness.ConvertValueUnitForEditing(pointModel, ref value);
                }
                catch (Exception ex)
                {
                    // A failed conversion is logged and the conversion warning is shown; nothing
                    // is sent.
                    Logger.Error(ex.Message);
                    ShowAlert(ResourceStringConstants.UNIT_CONVERSION_WARNING_MESSAGE, ResourceStringConstants.UNIT_CONVERSION_WARNING_CAPTION);
                    return;
                }
                // The server sends the pattern its values must match with the point's id.
                if (!string.IsNullOrEmpty(pointModel.Regexp) && !Regex.IsMatch(value, pointModel.Regexp))
                {
                    ShowAlert(ResourceStringConstants.INVALIDVALUEENTEREDMESSAGE, ResourceStringConstants.INVALIDVALUEENTEREDTITLE);
                    return;
                }
            }

            // The force state becomes the point's state: Forced to force, Normal to release.
            int forceState = (int)(forceCheckBox.Checked ? ValueItemState.Forced : ValueItemState.Normal);
            // The button stays disabled until the reply arrives, so a second tap cannot send a
            // second write; ReceivedSetValueResponse enables it again on both success and failure.
            saveButton.Enabled = false;
            CustomSystemBusiness.SetValue(pointModel.ContainerItemId, pointModel.Id, value, forceState, (s, args) =>
            {
                // The reply is moved onto the UI thread before any view is touched; value and
                // forceState are the ones sent, captured for this call.
                Activity.RunOnUiThread(() => ReceivedSetValueResponse(args, value, forceState));
            });
        }

        void ReceivedSetValueResponse(UIResponseArgs args, string value, int forceState)
        {
            saveButton.Enabled = true;
            // Only a SuccessState of "1" counts as success; any other value leaves pointModel
            // unchanged and shows a toast.
            if (args.SuccessState != "1")
            {
                Toast.MakeText(Activity, ResourceStringConstants.UNSUCCESSFULUPDATE, ToastLength.Long).Show();
                return;
            }

            // The value is stored as sent, after the unit conversion in SaveClicked (for enum
            // points, the key), and ShowPoint then refreshes every shown field from it.
            pointModel.Value = value;
            pointModel.State = (ValueItemState)forceState;
            ShowPoint();

            // On a tablet the tree is beside this pane; on a phone the caller gets the point back
            // as the result (CustomSystemAlarmActivity.OnActivityResult).
            var treeFragment = FragmentManager.FindFragmentById(Resource.Id.fragment_container) as CustomSystemTabFragment;
            if (treeFragment != null)
            {
                // The tree fragment gets this fragment's own pointModel object, not a serialized
                // copy.
                treeFragment.UpdateEditedItemModel(pointModel);
            }
            else
            {
                Intent result = new Intent();
                result.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize(pointModel));
                // Each successful save replaces the result, so the caller reads the last saved
                // point when this activity ends.
                Activity.SetResult(Result.Ok, result);
            }
        }

        void ShowAlert(string message, string title)
        {
            // The alert has OK as its button text, an empty second text and a handler that does
            // nothing, so it only informs.
            new ObmedorNotification().GenerateAlert(message, title, ResourceStringConstants.OK, "", (s, e) => { }, Activity);
        }
    }
}
