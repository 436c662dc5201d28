/*
 * Binds a list of BaseItemModel items to row views for a ListView. GetView drives each row:
 * InstantiateRowElements inflates a new row or reuses a recycled one with its ItemRow holder, and
 * GetViewType chooses a navigation row (0) or a value row (1). Text, icons, colours and the
 * maximum value width are then applied. The selected position gets a short highlight, undone by a
 * Timer callback on the UI thread. The constructor used decides which child view ids are known,
 * and CurrentConfiguration must be set before binding because the width sizing reads it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Threading;
using Android.Graphics;
using Obmedor.Core;
using Obmedor.Core.Unit;
using EVVOVEL.Common;
using EVVOVEL.Common.Model;
using Android.Content.Res;
using EVVOVEL.Common.DataAccess;
using CyvoVo;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// T only guarantees BaseItemModel, but value binding casts items to ItemModel and PointModel
    /// and relies on members of those types.
    /// </summary>
    public class BaseAdapter<T> : Android.Widget.BaseAdapter<T> where T : BaseItemModel
    {
        protected Context context;
        /// <summary>
        /// Keeping the Timer in a field leaves it reachable until it fires; a
        /// System.Threading.Timer with no live reference can be garbage collected first. Each new
        /// highlight replaces the reference.
        /// </summary>
        private Timer delay;

        /// <summary>
        /// Used both as the layout to inflate and as the key under which a row stores its ItemRow
        /// holder.
        /// </summary>
        protected int layoutResourceId = 0;
        protected int imageViewId = 0;
        protected int nameViewId = 0;
        protected int unitViewId = 0;
        protected int descriptionViewId = 0;
        protected int NavigateArrowId = 0;
        protected int valueItemId = 0;
        public List<T> DataToLoad = new List<T>();
        public List<ItemModel> BackUp = new List<ItemModel>();
        /// <summary>
        /// Set when the highlighted row holds a forced point. HighlightHandler then restores the
        /// orange forced colour instead of the list colour and clears the flag.
        /// </summary>
        private bool IsHighlightedPointForced;
        /// <summary>
        /// Must be assigned before a forced point is highlighted on a phone, because GetView
        /// disables it and HighlightHandler re-enables it.
        /// </summary>
        public ListView AssociatedListView;
        private const int rowTagKey = 1;
        /// <summary>
        /// Read by HandleOrientationChange and HandleRealEstateOnExpand, so it has to be assigned
        /// before the first row is bound.
        /// </summary>
        protected Configuration CurrentConfiguration;

        private float dpScale = 0;

        /// <summary>
        /// -1 means no row is highlighted. HighlightHandler resets it to -1 so a later rebind does
        /// not highlight the same row again.
        /// </summary>
        public int PositionOfItemSelected = -1;

        /// <summary>
        /// Leaves valueItemId and unitViewId at 0, so the value and unit lookups in the row find no
        /// view.
        /// </summary>
        public BaseAdapter(Context context, int textViewResourceId, List<T> objects, int imageViewId, int nameViewId, int descriptionViewId, int navigateArrowId)
        {
            this.context = context;
            this.layoutResourceId = textViewResourceId;
            this.DataToLoad = objects;
            this.imageViewId = imageViewId;
            this.nameViewId = nameViewId;
            this.descriptionViewId = descriptionViewId;
            this.NavigateArrowId = navigateArrowId;
        }

        /// <summary>
        /// Leaves unitViewId at 0, so the unit lookup in the row finds no view.
        /// </summary>
        public BaseAdapter(Context context, int textViewResourceId, List<T> objects,
                       int imageViewId, int nameViewId, int descriptionViewId, int valueViewId, int navigateArrowId)
        {
            this.context = context;
            this.layoutResourceId = textViewResourceId;
            this.DataToLoad = objects;
            this.imageViewId = imageViewId;
            this.nameViewId = nameViewId;
            this.descriptionViewId = descriptionViewId;
            this.valueItemId = valueViewId;
            this.NavigateArrowId = navigateArrowId;
        }

        public BaseAdapter(Context context, int textViewResourceId, List<T> objects,
                      int imageViewId, int nameViewId, int descriptionViewId, int valueViewId, int unitViewId, int navigateArrowId)
        {
            this.context = context;
            this.layoutResourceId = textViewResourceId;
            this.DataToLoad = objects;
            this.imageViewId = imageViewId;
            this.nameViewId = nameViewId;
            this.descriptionViewId = descriptionViewId;
            this.valueItemId = valueViewId;
            this.unitViewId = unitViewId;
            this.NavigateArrowId = navigateArrowId;
            // Only this constructor sets dpScale. With the other two it stays 0 until
            // HandleRealEstateOnExpand runs on a tablet, so HandleOrientationChange divides by
            // zero before that.
            this.dpScale = context.Resources.DisplayMetrics.Density;
        }

        public override long GetItemId(int position)
        {
            // Row ids are just positions, so they are not stable when DataToLoad is reordered or
            // replaced.
            return position;
        }

        public override int Count
        {
            // The row count always follows DataToLoad, so replacing or changing that list changes
            // what the ListView asks for.
            get { return DataToLoad.Count; }
        }

        public override T this[int index]
        {
            get { return default(T); }
        }

        /// <summary>
        /// Populate new items in the list.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView">View we want to recycle. If all child views are scrolled out of the screen,
        ///                           convertView is null.</param>
        /// <param name="parent">The overall layout object in which this row(child) exists.</param>
        /// <returns></returns>
        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            Android.Views.View row = convertView;
            try
            {
                ItemRow itemRow = null;
                // Computed before the row is bound because SetNavigationTypeOrPointType needs it,
                // and it returns 0 for an empty list.
                int viewType = GetViewType(position);


                // After this call row is never null, and itemRow is either new or taken from the
                // recycled row's tag.
                InstantiateRowElements(parent, ref row, ref itemRow);

                SetNavigationTypeOrPointType(row, viewType);

                if (DataToLoad.Count == 0)
                    return row;


                var item = DataToLoad[position];

                itemRow.name.Text = item.Name;


                // Set for every row because recycled rows keep the centering rule left by their
                // previous item.
                ReAssignTextViewPositionBasedOnDesc(itemRow, item);


                // Runs before the tablet sizing so that, in split-screen state,
                // HandleRealEstateOnExpand's maximum width replaces the orientation-based one.
                HandleOrientationChange(itemRow);

                if(BootStrapper.IsTablet)
                    HandleRealEstateOnExpand(itemRow);
                itemRow.icon.SetImageResource(item.Icon);
                itemRow.offlineicon.SetImageResource(Resource.Drawable.offline_icon);

                itemRow.description.Text = item.Description;
                itemRow.description.SetTextColor(Android.Graphics.Color.Rgb(119, 119, 119));
              

                // Only value rows fill value, unit, background and icon from the item; navigation
                // rows keep the values InstantiateRowElements reset.
                if (viewType == 1)
                {
                    AssignValueDetails(row, itemRow, item);
                }
               
                // Schedules never show a value or unit, even after AssignValueDetails filled them.
                if (item.ModelType == EVVOVEL.Common.Model.ModelType.Schedule)
                {
                    itemRow.unit.Text = "";
                    itemRow.value.Text = "";
                }

               

                // The highlight colour is applied for this bind. A timer started below may restore
                // the normal colour 300 ms later.
                if (PositionOfItemSelected == position)
                {
                    if (item is PointModel)
                    {
                        IsHighlightedPointForced = (item as PointModel).State == ValueItemState.Forced;
                    }
                    row.SetBackgroundColor(((Activity)context).Resources.GetColor(Resource.Color.highlightedcolor));

                    // Because of how the terms group, the inner !IsTablet term makes this true for
                    // every model type on a phone. On a tablet it holds for structures, devices,
                    // folders, servers, graphics, schedules and calendars, so only those rows are
                    // un-highlighted by the timer.
                    if (item.ModelType == ModelType.Structure || item.ModelType == ModelType.Device
                        || item.ModelType == ModelType.Folder || item.ModelType == ModelType.Server
                        || (BootStrapper.SBOVersion < 1.6 &&
                              item.ModelType == ModelType.Graphic ||
                              (!BootStrapper.IsTablet || (BootStrapper.IsTablet &&
                              (item.ModelType == ModelType.Graphic || item.ModelType == ModelType.Schedule || item.ModelType == ModelType.Calendar)))))
                        
                        delay = new Timer(HighlightHandler, row, 300, Timeout.Infinite);
                    // On phones the list is blocked while a forced point shows its highlight;
                    // HighlightHandler re-enables it when the timer fires.
                    if (IsHighlightedPointForced && !BootStrapper.IsTablet)
                        AssociatedListView.Enabled = false;
                }

                // Stale values are shown in black and live ones in the normalValues colour, so the
                // user can tell the two apart.
                if((item as ItemModel).IsStale)
                {
                    itemRow.value.SetTextColor(Android.Graphics.Color.Black);
                    itemRow.unit.SetTextColor(Android.Graphics.Color.Black);
                }
                else
                {
                    itemRow.value.SetTextColor(((Activity)context).Resources.GetColor(Resource.Color.normalValues));
                    itemRow.unit.SetTextColor(((Activity)context).Resources.GetColor(Resource.Color.normalValues));
     
                }

                // Applied on every bind because a recycled row keeps the single-line and ellipsis
                // settings of its previous item.
                ModifyViewBySettings(itemRow);

                // The offline icon is made Invisible rather than Gone, so the row keeps the same
                // layout whether or not it shows.
                if ((item as ItemModel).Status == StatusEnum.Offline)
                {
                    itemRow.offlineicon.Visibility = ViewStates.Visible;
                }
                else
                {
                    itemRow.offlineicon.Visibility = ViewStates.Invisible;
                }
            }
            catch (Exception ex)
            {
                // Any exception while binding is only logged, and the row is returned in whatever
                // state it had reached.
                Logger.Error(ex.Message);
            }
            return row;
        }

        public void AssignLayoutResource(int resourceId)
        {
            layoutResourceId = resourceId;
        }

        /// <summary>
        /// First derives DisplayValue on the model, then writes it to the row. Enum values are
        /// looked up in EnumDictionary, a missing key giving "". Alarm points map the state name to
        /// a resource string, and any other item copies Value. An alarm value that matches no
        /// listed state leaves DisplayValue as it was.
        /// </summary>
        private static void AssignValueDetails(Android.Views.View row, ItemRow itemRow, T item)
        {
            ItemModel itemModel = item as ItemModel;
            if (itemModel.IsEnum)
            {
                string enumString = null;
                itemModel.EnumDictionary.TryGetValue(itemModel.Value, out enumString);
                if (enumString == null)
                    enumString = "";
                itemModel.DisplayValue = enumString;
            }
            else
            {
                if (itemModel.ModelType == ModelType.AlarmPoint)
                {
                    if (itemModel.Value == AlarmState.Alarm.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.ALARM;
                    }
                    else if (itemModel.Value == AlarmState.None.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.NONE;
                    }
                    else if (itemModel.Value == AlarmState.Normal.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.NORMAL;
                    }
                    else if (itemModel.Value == AlarmState.Disabled.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.DISABLED;
                    }
                    else if (itemModel.Value == AlarmState.Acknowledged.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.ACKNOWLEDGED;
                    }
                    else if (itemModel.Value == AlarmState.Reset.ToString())
                    {
                        itemModel.DisplayValue = ResourceStringConstants.RESET;
                    }
                }

                else
                {
                    itemModel.DisplayValue = itemModel.Value;
                }
            }
            // Items that are not PointModel only get the value text on a white background with no
            // unit.
            PointModel pointModel = item as PointModel;
            if (pointModel == null)
            {
                itemRow.value.Text = itemModel.DisplayValue;
                row.SetBackgroundColor(Color.White);
                itemRow.unit.Text = String.Empty;
                return;
            }
            // Enum points skip unit conversion because their DisplayValue is already the mapped
            // label.
            if(!itemModel.IsEnum)
                EVVOVEL.Common.Business.CustomSystemBusiness.ConvertValueUnitForDisplay(pointModel);
            

            // A null DisplayValue returns before any text, unit, background or icon is set, so
            // those keep what the row had before.
            if (pointModel.DisplayValue == null)
                return;

            itemRow.value.Text = pointModel.DisplayValue;

            // Analog values are always reformatted with the decimal option. Multistate values are
            // reformatted only when shown in exponent form, for example "1E3".
            if ((itemModel.ModelType == ModelType.MultistatePoint && (pointModel.DisplayValue.Contains("E") || pointModel.DisplayValue.Contains("e"))) || itemModel.ModelType == ModelType.AnalogPoint)
                itemRow.value.Text = EVVOVEL.Common.ExtensionMethods.ToDoubleFormatted(pointModel.DisplayValue, EVVOVEL.Common.BootStrapper.DecimalOption);


            // The unit is shown only when ConvertedUnit is set, is not "none" or "NoUnit", and
            // there is a value to go with it.
            if (pointModel.ConvertedUnit != null && pointModel.ConvertedUnit != "none" && !(pointModel.ConvertedUnit == "NoUnit") && !string.IsNullOrEmpty(pointModel.DisplayValue))
            {
                itemRow.unit.Text = pointModel.ConvertedUnit;
            }
            else
            {
                itemRow.unit.Text = String.Empty;
            }

            if (pointModel.State == ValueItemState.Forced)
            {
                row.SetBackgroundColor(Android.Graphics.Color.Rgb(240, 155, 20));
            }
            else
            {
                row.SetBackgroundColor(Android.Graphics.Color.White);
            }
            // This changes the model as well as the view: points with a unit that cannot be
            // converted get the unsupported icon and lose IsForceable and IsWriteable. That also
            // sends them into the non-writeable branch below.
            if (UnitConversion.unitsThatCannotBeConverted.Contains(itemModel.Unit))
            {
                itemRow.icon.SetImageResource(Resource.Drawable.UnSupportedUnitPoint);
                pointModel.IsForceable = false;
                pointModel.IsWriteable = false;
            }
            if (!pointModel.IsWriteable)
            {
                itemRow.name.SetTextColor(Color.Gray);
                // Points with an unconvertible unit keep the unsupported icon and the gray name.
                // For the other types, each case replaces the icon and returns, so only a model
                // type outside this switch reaches the line that turns the name black again.
                if (!UnitConversion.unitsThatCannotBeConverted.Contains(itemModel.Unit))
                {
                    switch (pointModel.ModelType)
                    {
                        case ModelType.AnalogPoint:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableAnalogIcon);
                            return;
                        case ModelType.DigitalPoint:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableDigitalIcon);
                            return;
                        case ModelType.MultistatePoint:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableMultiStateIcon);
                            return;
                        case ModelType.StringPoint:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableStringIcon);
                            return;
                        case ModelType.DateTimePoint:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableDateTimeIcon);
                            return;
                        case ModelType.Point:
                            itemRow.icon.SetImageResource(Resource.Drawable.NonWriteableDateTimeIcon);
                            return;
                    }
                    itemRow.name.SetTextColor(Color.Black);
                }
            }
        }

        /// <summary>
        /// Applies the global BootStrapper.TrimOption to the name view. WordWrap allows up to 2000
        /// lines, and any other option leaves the view as it was.
        /// </summary>
        private static void ModifyViewBySettings(ItemRow itemRow)
        {
            switch (BootStrapper.TrimOption)
            {
                case TrimLongNameOption.End:
                    itemRow.name.SetSingleLine(true);
                    itemRow.name.Ellipsize = TextUtils.TruncateAt.End;
                    break;
                case TrimLongNameOption.Middle:
                    itemRow.name.SetSingleLine(true);
                    itemRow.name.Ellipsize = TextUtils.TruncateAt.Middle;
                    break;
                case TrimLongNameOption.Start:
                    itemRow.name.SetSingleLine(true);
                    itemRow.name.Ellipsize = TextUtils.TruncateAt.Start;
                    break;
                case TrimLongNameOption.WordWrap:
                    itemRow.name.SetSingleLine(false);
                    itemRow.name.SetMaxLines(2000);
                    break;
            }

        }

        /// <summary>
        /// Navigation rows (type 0) show the arrow and shrink value and unit to zero width; value
        /// rows do the reverse. This only changes LayoutParameters on the existing views.
        /// </summary>
        private void SetNavigationTypeOrPointType(Android.Views.View row, int type)
        {
            var navigateImageView = (ImageView)row.FindViewById(NavigateArrowId);
            var valueTextView = (TextView)row.FindViewById(valueItemId);
            var unitTextview = (TextView)row.FindViewById(unitViewId);



            if (type == 0)
            {
                navigateImageView.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent; //rowcontent changes
                valueTextView.LayoutParameters.Width = 0;
                unitTextview.LayoutParameters.Width = 0;
            }

            else
            {
                navigateImageView.LayoutParameters.Width = 0;
                valueTextView.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
                unitTextview.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
            }
        }

        /// <summary>
        /// Only in split-screen state of the selected tab is the value width capped again, to 250
        /// dp in portrait or 350 dp in landscape. For example, at density 2.0 portrait gives
        /// (int)(500 + 0.05) = 500 px and landscape gives (int)(700 + 0.5) = 700 px.
        /// </summary>
        private void HandleRealEstateOnExpand(ItemRow itemRow)
        {
            // Refreshed from the display on every call, which also gives dpScale a value under the
            // constructors that never set it.
            dpScale = context.Resources.DisplayMetrics.Density;

            switch (CustomSystemTabFragment.TabSelected)
            {
                case (int)TabInfo.SystemView:
                    if(CustomSystemTabFragment.ExpandCollapseStatusSystemView == Constants.SplitScreenState)
                    {
                        int initialvalueWidth = CurrentConfiguration.Orientation != Android.Content.Res.Orientation.Landscape ? (int)(250 * dpScale + 0.05f): (int)(350 * dpScale + 0.5f);
                        itemRow.value.SetMaxWidth(initialvalueWidth);
                    }
                   
                    break;
                case (int)TabInfo.CustomList:

                    if (CustomSystemTabFragment.ExpandCollapseStatusCustomView == Constants.SplitScreenState)
                    {
                        int initialvalueWidth = CurrentConfiguration.Orientation != Android.Content.Res.Orientation.Landscape ? (int)(250 * dpScale + 0.05f) : (int)(350 * dpScale + 0.5f);
                        itemRow.value.SetMaxWidth(initialvalueWidth);
                    }
                    break;
            }
        }


        /// <summary>
        /// Called on a timer thread 300 ms after a highlighted bind, so any view work is posted to
        /// the UI thread. The row passed as state must be a RelativeLayout for the background reset
        /// to take effect.
        /// </summary>
        private void HighlightHandler(Object state)
        {
            ((Activity)context).RunOnUiThread(() =>
            {
                if (!BootStrapper.IsTablet)
                {
                    if (IsHighlightedPointForced)
                    {
                        (state as RelativeLayout).SetBackgroundColor(Android.Graphics.Color.Rgb(240, 155, 20));
                        IsHighlightedPointForced = false;

                    }
                    else
                    {
                        (state as RelativeLayout).SetBackgroundColor(((Activity)context).Resources.GetColor(Resource.Color.itemlistcolor));
                    }
                    AssociatedListView.Enabled = true;
                }
                else
                    (state as RelativeLayout).SetBackgroundColor(((Activity)context).Resources.GetColor(Resource.Color.itemlistcolor));
            });

            // Runs on the timer thread straight away, not inside the posted UI action.
            PositionOfItemSelected = -1;
        }

        /// <summary>
        /// Caps the value width by orientation. For example, a tablet 1200 px wide at density 2.0
        /// is 600 dp, which takes the &lt;=600 branch: (int)(100 * 2 + 0.05) = 200 px. A wider
        /// tablet gets 150 dp, and phones get 150 dp in portrait. Landscape is 250 dp for every
        /// device, and other orientations leave the width untouched.
        /// </summary>
        private void HandleOrientationChange(ItemRow itemRow)
        {
            int initialvalueWidth;
            int widthOfDeviceDP = (int)(context.Resources.DisplayMetrics.WidthPixels / dpScale);

            Android.Content.Res.Orientation orientation = CurrentConfiguration.Orientation;
            switch (orientation)
            {
                case Android.Content.Res.Orientation.Portrait:
                    if (BootStrapper.IsTablet)
                    {
                        if (widthOfDeviceDP <= 600)
                            initialvalueWidth = (int)(100 * dpScale + 0.05f);
                        else
                            initialvalueWidth = (int)(150 * dpScale + 0.5f);
                    }
                       
                    else 
                        initialvalueWidth = (int)(150 * dpScale + 0.05f);

                    itemRow.value.SetMaxWidth(initialvalueWidth);
                    break;

                case Android.Content.Res.Orientation.Landscape:
                    initialvalueWidth = (int)(250 * dpScale + 0.05f);
                    itemRow.value.SetMaxWidth(initialvalueWidth);
                    break;
            }
        }

        /// <summary>
        /// 0 marks a navigation row with an arrow, meaning folder, structure, device, server, or a
        /// graphic when SBOVersion is below 1.6. Every other model type is a value row (1), and an
        /// empty list also gives 0.
        /// </summary>
        public int GetViewType(int position)
        {
            return DataToLoad.Count == 0 || DataToLoad[position].ModelType == ModelType.Folder || DataToLoad[position].ModelType == ModelType.Structure
                                     || DataToLoad[position].ModelType == ModelType.Device || DataToLoad[position].ModelType == ModelType.Server
                                    || (BootStrapper.SBOVersion < 1.6 && DataToLoad[position].ModelType == ModelType.Graphic) ? 0 : 1;
        }

        /// <summary>
        /// A recycled row brings its holder back through its tag and only has its name colour and
        /// background reset, since earlier binds may have made them gray or orange. A new row is
        /// inflated without attaching it to the parent and gets a fresh holder.
        /// </summary>
        private void InstantiateRowElements(ViewGroup parent, ref Android.Views.View row, ref ItemRow itemRow)
        {
            if (row != null)
            {
                itemRow = (ItemRow)row.GetTag(layoutResourceId);
                itemRow.name.SetTextColor(Color.Black);
                row.SetBackgroundColor(Color.White);
                return;
            }
            LayoutInflater inflater = ((Activity)context).LayoutInflater;
            itemRow = new ItemRow();
            row = inflater.Inflate(layoutResourceId, parent, false);
            itemRow.value = (TextView)row.FindViewById(valueItemId);
            itemRow.unit = (TextView)row.FindViewById(unitViewId);
            // The tag is keyed by the layout resource id, so a row can only be recycled while the
            // same layoutResourceId is in use.
            row.SetTag(layoutResourceId, itemRow);
            itemRow.icon = (ImageView)row.FindViewById(imageViewId);
            itemRow.offlineicon = (ImageView)row.FindViewById(Resource.Id.OfflineicoId);
            itemRow.navigate = (ImageView)row.FindViewById(NavigateArrowId);
            itemRow.name = (TextView)row.FindViewById(nameViewId);
            itemRow.description = (TextView)row.FindViewById(descriptionViewId);
            itemRow.name.SetTextColor(Color.Black);
            row.SetBackgroundColor(Color.White);
        }

        /// <summary>
        /// A row with a description lets the name sit in its normal place, and a row without one
        /// centers the name vertically. Here 0 clears the CenterVertical rule and 1 sets it.
        /// </summary>
        private static void ReAssignTextViewPositionBasedOnDesc(ItemRow itemRow, T item)
        {
            var rowNameParams = itemRow.name.LayoutParameters as RelativeLayout.LayoutParams;

            if (!String.IsNullOrEmpty(item.Description))
            {
                rowNameParams.AddRule(LayoutRules.CenterVertical, 0);
            }
            else
            {
                rowNameParams.AddRule(LayoutRules.CenterVertical, 1);
            }

        }

        /// <summary>
        /// Holds a row's child views so a recycled row is bound without repeating the FindViewById
        /// lookups. It derives from Java.Lang.Object so that it can be stored as a view tag.
        /// </summary>
        protected class ItemRow : Java.Lang.Object
        {
            public ImageView icon;
            public ImageView offlineicon;
            public TextView name;
            public TextView description;
            public TextView value;
            public TextView unit;
            public ImageView navigate;
        }
    }
}
