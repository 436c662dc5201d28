/*
 * Shows the history records of one trend log as a searchable, paged list over a chosen date range,
 * with a second panel for the log's properties. OnCreateView reads the TrendLogModel from
 * Arguments, sets the range to the 24 hours before now and calls LoadTrendList, which asks the web
 * service for the first page. Every page request passes ReceivedGetHistoryResponse as its
 * callback. That handler records each new page's first GUID and size in listTrendPageInfo, so Prev
 * and Next can re-read known pages from the local database. A range picked in
 * DateTimePickerFragment comes back through OnActivityResult, which resets paging and reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;
using Obmedor.Core;
using Obmedor.Core.Unit;
using AlertDialog = Android.App.AlertDialog;
using Object = Java.Lang.Object;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Registered as the click listener of the properties panel's source row, where OnClick starts
    /// a lookup of the trend's source point.
    /// </summary>
    public class TrendLogFragment : BaseListFragment, View.IOnClickListener
    {
        TrendLogListAdapter mListAdapter;
        /// <summary>
        /// Records of the page on screen; replaced by a new list on every response that has items,
        /// and set to null in OnDestroy.
        /// </summary>
        JavaList<BaseModel> listOfTrends = new JavaList<BaseModel>();
        TrendLogModel trendLogModel;
        /// <summary>
        /// One query object reused for every request: TrendModelId and the time range are set once
        /// per range, while GuidSequenceNumber, CountOfTrends and TrendMoreDataRef are overwritten
        /// before each page fetch.
        /// </summary>
        TrendsDataQueryModel trendsDataQuery = new TrendsDataQueryModel();
        Button dateButton, prevButton, nextButton;
        DateTime startDateTimeTrend, endDateTimeTrend;
        /// <summary>
        /// Request code under which the date picker targets this fragment; OnActivityResult does
        /// not check it.
        /// </summary>
        const int targetRequestCode = 0;
        SearchView trendSearchView;
        ProgressDialog waitForPointsLoad;
        TableLayout propertiesTableLayout;
        LinearLayout trendLogLayout;
        /// <summary>
        /// List scroll state saved in OnStop and OnDestroyView and reapplied in OnResume.
        /// </summary>
        IParcelable stateOfScrollPosition;
        const string TAG = "tag";
        TableRow sourceRow;
        /// <summary>
        /// Host activity captured in OnCreate; UpdateListAdapter casts it to
        /// CustomSystemAlarmActivity and the response handler casts it to Activity.
        /// </summary>
        Context TrendContext;
        /// <summary>
        /// One entry per page of the current range, appended in the order each page's first
        /// response arrived, so index N describes page N.
        /// </summary>
        List<TrendPageInfo> listTrendPageInfo = new List<TrendPageInfo>();
        /// <summary>
        /// Zero-based index into listTrendPageInfo of the page on screen; reset to 0 together with
        /// the page list when a new range is picked.
        /// </summary>
        int pageCounter;

        /// <summary>
        /// Identifies a page by its first record's ObjectGUID and its record count, the two values
        /// GetHistoryFromDatabase is given to re-read that page.
        /// </summary>
        struct TrendPageInfo
        {
            public Guid trendGuid;
            public int trendlistCount;

            public TrendPageInfo(Guid guid, int count)
            {
                trendGuid = guid;
                trendlistCount = count;
            }
        }

        #region Lifecycle_Hooks
        /// <summary>
        /// TrendContext is set here, before OnCreateView can start any request whose callback uses
        /// it; SetHasOptionsMenu lets the menu callbacks below run.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            SetHasOptionsMenu(true);
            TrendContext = Activity;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Reattaches the adapter and scroll state kept across OnStop, then pushes listOfTrends
        /// into the adapter again.
        /// </summary>
        public override void OnResume()
        {
            if (mListAdapter != null)
            {
                ListAdapter = mListAdapter;
            }

            if (stateOfScrollPosition != null)
            {
                ListView.OnRestoreInstanceState(stateOfScrollPosition);
            }

            UpdateListAdapter(listOfTrends);

            base.OnResume();
        }

        public override void OnStop()
        {
            stateOfScrollPosition = ListView.OnSaveInstanceState();
            base.OnStop();
        }
        #endregion

        /// <summary>
        /// Data and BackUpData both receive the same list, then the list scrolls to its first row.
        /// The work runs on the UI thread through the host, which must be a
        /// CustomSystemAlarmActivity; any exception is logged and not rethrown.
        /// </summary>
        void UpdateListAdapter(JavaList<BaseModel> listOfTrendValues)
        {
            (TrendContext as CustomSystemAlarmActivity).RunOnUiThread(() =>
            {
                try
                {
                    mListAdapter.Data = listOfTrendValues;
                    mListAdapter.BackUpData = listOfTrendValues;
                    mListAdapter.NotifyDataSetChanged();
                    ListView.SetSelection(0);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            });
        }

        /// <summary>
        /// Empties the query without submitting it and drops focus, so each page request starts
        /// with an empty search box.
        /// </summary>
        void ResetSearchView()
        {
            if (trendSearchView != null)
            {
                trendSearchView.SetQuery("", false);
                trendSearchView.ClearFocus();
            }
        }

        /// <summary>
        /// pageCounter is incremented before the range check, so it also counts a page being
        /// fetched for the first time, but not past it while that page has not come. That page's
        /// entry is appended to listTrendPageInfo when its response arrives.
        /// </summary>
        void LoadNextTrendLogClicked(object sender, EventArgs e)
        {
            waitForPointsLoad.Show();
            // Example: with only the first page known, Count is 1 and pageCounter 0; Next gives
            // min(1, 1) = 1, which is not below Count, so the web service is asked. Once pages 0
            // to 2 are known (Count 3), Next from page 0 gives 1 and page 1 is re-read from the
            // database.
            pageCounter = Math.Min(pageCounter + 1, listTrendPageInfo.Count);
            ResetSearchView();
            // Copies the server's continuation reference into the query; Prev and LoadTrendList
            // clear it again.
            trendsDataQuery.TrendMoreDataRef = BootStrapper.TrendMoreDataRef;
            if (pageCounter < listTrendPageInfo.Count)
            {
                trendsDataQuery.GuidSequenceNumber = listTrendPageInfo[pageCounter].trendGuid;
                trendsDataQuery.CountOfTrends = listTrendPageInfo[pageCounter].trendlistCount;
                CustomSystemBusiness.GetHistoryFromDatabase(trendsDataQuery,
                    ReceivedGetHistoryResponse);
            }
            else
            {
                // Past the known pages, Next is enabled only while the server reports more data.
                if (BootStrapper.IsMoreTrendDataAvailable)
                {
                    CustomSystemBusiness.GetHistoryFromWebService(trendsDataQuery,
                        ReceivedGetHistoryResponse);
                }
            }
            // Prev is enabled here without waiting for the response.
            prevButton.Enabled = true;
        }

        /// <summary>
        /// Steps back one page and re-reads it from the local database by its stored first GUID and
        /// count. There is no lower bound here; the response handler enables Prev only when
        /// pageCounter &gt; 0. The progress dialog is not shown for this request.
        /// </summary>
        void LoadPreviousTrendLogClicked(object sender, EventArgs e)
        {
            pageCounter--;
            ResetSearchView();
            trendsDataQuery.GuidSequenceNumber = listTrendPageInfo[pageCounter].trendGuid;
            trendsDataQuery.TrendMoreDataRef = "";
            trendsDataQuery.CountOfTrends = listTrendPageInfo[pageCounter].trendlistCount;
            CustomSystemBusiness.GetHistoryFromDatabase(trendsDataQuery,
                ReceivedGetHistoryResponse);
        }

        /// <summary>
        /// Fills the properties panel from trendLogModel each time it is shown; any of the views
        /// not found in rootView is skipped. Name and detail get a scrolling movement method so
        /// long text scrolls inside the view.
        /// </summary>
        void SetUpPropertiesContent()
        {
            TextView nameView = (TextView)rootView.FindViewById(Resource.Id.TLName);
            TextView srcView = (TextView)rootView.FindViewById(Resource.Id.TLSource);
            TextView detailTextView = (TextView)rootView.FindViewById(Resource.Id.TLDetail);

            if (nameView != null)
            {
                nameView.Text = trendLogModel.Name;
                nameView.MovementMethod = new Android.Text.Method.ScrollingMovementMethod();
            }
            if (detailTextView != null)
            {
                detailTextView.Text = trendLogModel.Description;
                detailTextView.MovementMethod = new Android.Text.Method.ScrollingMovementMethod();
            }
            if (srcView != null)
            {
                srcView.Text = trendLogModel.TrendSourceName;
                srcView.SetTextColor(Color.Black);
            }

            UIHelper.SetTextViewText(Resource.Id.TLtype, trendLogModel.ModelType.ToString(), Activity);

            // The source row sends its taps to this fragment's OnClick.
            sourceRow = (TableRow)rootView.FindViewById(Resource.Id.row_Source);
            if (sourceRow != null)
            {
                sourceRow.SetOnClickListener(this);
            }

        }

        /// <summary>
        /// Receives the result of OnClick's source lookup. The row is re-enabled first, so a later
        /// tap still works when the result is not a PointModel and the method returns early.
        /// </summary>
        void ReceivedTrendSourceResponse(object sender, UIResponseArgs e)
        {
           Activity.RunOnUiThread(() =>
            {
                if (sourceRow != null)
                {
                    sourceRow.Enabled = true;
                }
            });

            PointModel clickedPoint = e.itemModel as PointModel;
            if (clickedPoint == null)
            {
                return;
            }

            // Points whose unit is listed as non-convertible are marked neither writable nor
            // forceable before being shown.
            if (UnitConversion.unitsThatCannotBeConverted.Contains(clickedPoint.Unit))
            {
                clickedPoint.IsWriteable = false;
                clickedPoint.IsForceable = false;
            }

            if (!string.IsNullOrEmpty(clickedPoint.Value))
            {
                // The converted value and unit replace the display fields only when conversion
                // returns a result; otherwise the point keeps its own values.
                ValueWithUnit convertedUnit = CustomSystemBusiness.GetConvertedUnit(clickedPoint);

                if (convertedUnit != null)
                {
                    clickedPoint.ConvertedUnit = convertedUnit.UnitWithoutPrefix;
                    clickedPoint.DisplayValue = convertedUnit.Value;
                }
            }

            Intent detailPointActivity = new Intent(Activity, typeof(PointDetailActivity));
            // PointDetailActivity receives the point as JSON under SELECTED_ITEM.
            string pointJson = JsonSerializer<PointModel>.Serialize(clickedPoint);
            detailPointActivity.PutExtra(ArgumentConstants.SELECTED_ITEM, pointJson);
            StartActivity(detailPointActivity);
        }

        /// <summary>
        /// Disables the tapped row until ReceivedTrendSourceResponse re-enables it, so repeated
        /// taps do not start several lookups.
        /// </summary>
        public void OnClick(View v)
        {
            v.Enabled = false;
            CustomSystemBusiness.GetItem(trendLogModel.TrendSourceId, ReceivedTrendSourceResponse);
        }

        void LoadDateTimeClicked(object sender, EventArgs e)
        {
            // The date button stays disabled until OnActivityResult receives the picker's Ok
            // result.
            if (dateButton != null)
            {
                dateButton.Enabled = false;
            }

            Bundle bundle = new Bundle();
            // The current range goes to the picker as text with a 24-hour time followed by the
            // AM/PM designator.
            bundle.PutString(ArgumentConstants.STARTDATE, startDateTimeTrend.ToString("yyyy-MM-dd HH:mm:ss tt"));
            bundle.PutString(ArgumentConstants.ENDDATE, endDateTimeTrend.ToString("yyyy-MM-dd HH:mm:ss tt"));
            FragmentTransaction fragmentTransaction = FragmentManager.BeginTransaction();
            DateTimePickerFragment dateTimePickerFragment = new DateTimePickerFragment() { Arguments = bundle };
            // Targeting this fragment with targetRequestCode routes the picker's result to
            // OnActivityResult below.
            dateTimePickerFragment.SetTargetFragment(this, targetRequestCode);
            dateTimePickerFragment.Show(fragmentTransaction, Tag);
        }

        /// <summary>
        /// Arguments must hold the trend log as JSON under SELECTED_ITEM. The range is converted
        /// from local time to UTC, so the literal Z in the format matches the values.
        /// </summary>
        void FeedTrendQueryData()
        {
            Bundle bundle = Arguments;
            trendLogModel = JsonSerializer<TrendLogModel>.Deserialize(bundle.GetString(ArgumentConstants.SELECTED_ITEM));
            trendsDataQuery.TrendModelId = trendLogModel.Id;
            trendsDataQuery.TimeFrom = startDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
            trendsDataQuery.TimeTo = endDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        /// <summary>
        /// A view kept from an earlier call is returned as is, without reloading. Order below
        /// matters: the buttons must exist before SetDateTime writes the date button, the progress
        /// dialog before a response cancels it, and the model and range before LoadTrendList sends
        /// the query.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstance)
        {
            if (rootView != null)
            {
                return rootView;
            }

	    rootView = inflater.Inflate(Resource.Layout.TrendLogFragment, container, false);
            LoadButtons();
            DesignSearchView();

            endDateTimeTrend = DateTime.Now;
            startDateTimeTrend = DateTime.Now.Subtract(TimeSpan.FromDays(1));
            SetDateTime();

            propertiesTableLayout = (TableLayout)rootView.FindViewById(Resource.Id.attributeTableLayout);
            trendLogLayout = (LinearLayout)rootView.FindViewById(Resource.Id.trendLogLayout);
            // The list shows first; the properties table stays hidden until the attributes menu
            // item is chosen.
            HidePropertiesTable();

            InstantiateProgressDialog();
            FeedTrendQueryData();
            LoadTrendList();

            return rootView;
        }

        void DesignSearchView()
        {
            trendSearchView = (SearchView)rootView.FindViewById(Resource.Id.trend_searchview);
            trendSearchView.SetQueryHint(ResourceStringConstants.SEARCH + "...");
            trendSearchView.SetIconifiedByDefault(false);
            trendSearchView.QueryTextSubmit += SearchViewQueryTextSubmitted;
            trendSearchView.QueryTextChange += TrendSearchQueryTextChanged;
        }

        void TrendSearchQueryTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (mListAdapter != null)
            { 
                mListAdapter.SearchInAdapter(e.NewText);
            }
        }

        /// <summary>
        /// Focus is dropped on scroll only while the search box is empty, so typed filter text
        /// keeps focus.
        /// </summary>
        void HandleScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            if (trendSearchView != null && string.IsNullOrEmpty(trendSearchView.Query))
            {
                trendSearchView.ClearFocus();
            }
        }

        void SearchViewQueryTextSubmitted(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            if (trendSearchView != null)
            {
                trendSearchView.ClearFocus();
            }
        }

        /// <summary>
        /// Shown at once and not cancelable by the user; only ReceivedGetHistoryResponse and
        /// OnDestroy close it.
        /// </summary>
        void InstantiateProgressDialog()
        {
            //wait for points to get loaded
            waitForPointsLoad = ProgressDialog.Show(Activity, null, "");
            waitForPointsLoad.SetContentView(Resource.Layout.StylishProgressBar);
            waitForPointsLoad.SetCancelable(false);
            waitForPointsLoad.SetCanceledOnTouchOutside(false);
        }

        void LoadButtons()
        {
            dateButton = (Button)rootView.FindViewById(Resource.Id.dateButton);
            prevButton = (Button)rootView.FindViewById(Resource.Id.prevButton);
            nextButton = (Button)rootView.FindViewById(Resource.Id.nextButton);
            dateButton.Click += LoadDateTimeClicked;
            nextButton.Click += LoadNextTrendLogClicked;
            prevButton.Click += LoadPreviousTrendLogClicked;
            // Prev and Next start disabled; the first response with items sets them from the
            // paging state.
            prevButton.Enabled = false;
            nextButton.Enabled = false;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.actionbar, menu);
        }

        void SetDateTime()
        {
            dateButton.Text = ExtensionsAndroid.FormatDateTime(startDateTimeTrend.ToString(), TrendContext) + " - " +
                ExtensionsAndroid.FormatDateTime(endDateTimeTrend.ToString(), TrendContext);
        }

        /// <summary>
        /// Shows only the action item that leads away from the visible panel; before the properties
        /// table is found, the menu is left as inflated.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            if (propertiesTableLayout == null)
            {
                return;
            }

            if (propertiesTableLayout.Visibility.Equals(ViewStates.Visible))
            {
                menu.FindItem(Resource.Id.action_home).SetVisible(true);
                menu.FindItem(Resource.Id.action_attributes).SetVisible(false);
            }
            else
            {
                menu.FindItem(Resource.Id.action_home).SetVisible(false);
                menu.FindItem(Resource.Id.action_attributes).SetVisible(true);
            }
        }

        /// <summary>
        /// Every branch falls through to the base handler and returns its result. Home-up drops
        /// search focus and removes this fragment.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            switch (menuItem.ItemId)
            {
                case Resource.Id.action_home:
                    HidePropertiesTable();
                    ShowTrendList();
                    if (BootStrapper.IsTablet)
                    {
                        UIHelper.DisplayDualView(Activity);
                    }
                    break;
                case Resource.Id.action_attributes:
                    HideTrendLogList();
                    ShowPropertiesTable();
                    SetUpPropertiesContent();
                    if (BootStrapper.IsTablet)
                    {
                        UIHelper.DisplayDualView(Activity);
                    }
                    break;

                case Android.Resource.Id.Home:
                    if (trendSearchView != null)
                    {
                        trendSearchView.ClearFocus();
                    }

                    FragmentManager.BeginTransaction()
                        .Remove(this).Commit();
                    break;
            }
            return base.OnOptionsItemSelected(menuItem);
        }

        /// <summary>
        /// The properties table is made Invisible, which keeps its space in the layout, while the
        /// list panel below is made Gone.
        /// </summary>
        void HidePropertiesTable()
        {
            if (propertiesTableLayout != null)
            {
                propertiesTableLayout.Visibility = ViewStates.Invisible;
            }
        }

        void ShowPropertiesTable()
        {
            if (propertiesTableLayout != null)
            {
                propertiesTableLayout.Visibility = ViewStates.Visible;
            }
        }

        void HideTrendLogList()
        {
            if (trendLogLayout != null)
            {
                trendLogLayout.Visibility = ViewStates.Gone;
            }
        }

        void ShowTrendList()
        {
            if (trendLogLayout != null)
            {
                trendLogLayout.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Closes the progress dialog first, so it also closes when the response carries no items.
        /// Null items leave the list and buttons unchanged.
        /// </summary>
        void ReceivedGetHistoryResponse(object sender, UIResponseArgs e)
        {
            if (waitForPointsLoad != null)
            {
                waitForPointsLoad.Cancel();
            }
            if (e.ContainerItems == null)
            {
                return;
            }

            if (e.ContainerItems.Count == 0)
            {
                // An empty page clears the list and leaves the page index unchanged; Next follows
                // what the server now reports.
                (TrendContext as Activity).RunOnUiThread(() => nextButton.Enabled = BootStrapper.IsMoreTrendDataAvailable || pageCounter < listTrendPageInfo.Count-1);
                listOfTrends = new JavaList<BaseModel>(e.ContainerItems);
                UpdateListAdapter(listOfTrends);
                return;
            }

            (TrendContext as Activity).RunOnUiThread(() =>
            {
                listOfTrends = new JavaList<BaseModel>(e.ContainerItems);

                // The page's first record, cast to TrendHistoryRecordModel, gives the GUID that
                // identifies the page.
                Guid firstTrendGuid = (listOfTrends[0] as TrendHistoryRecordModel).ObjectGUID;

                // A page re-read from the database already has its entry, so it is not appended
                // twice.
                if (listTrendPageInfo.FindIndex(x => x.trendGuid == firstTrendGuid) == -1)
                {
                    listTrendPageInfo.Add(new TrendPageInfo(firstTrendGuid, listOfTrends.Count));
                }

                prevButton.Enabled = pageCounter > 0;
                // Example: with Count 3 and pageCounter 1, 1 < 2 enables Next even when the server
                // reports no more data, since page 2 can be read from the database.
                nextButton.Enabled = BootStrapper.IsMoreTrendDataAvailable || pageCounter < listTrendPageInfo.Count-1;
                UpdateListAdapter(listOfTrends);
            });
        }

        /// <summary>
        /// Starts a range from scratch: binds a fresh adapter over listOfTrends, drops and
        /// recreates the local trends database, then asks the web service for the first page with
        /// an empty GUID and no continuation reference.
        /// </summary>
        void LoadTrendList()
        {
            mListAdapter = new TrendLogListAdapter(Activity, Resource.Layout.TrendLogsListItem, listOfTrends);
            ListAdapter = mListAdapter;
            CustomSystemBusiness.DropTrendsDB();
            CustomSystemBusiness.CreateTrendsDB();

            trendsDataQuery.GuidSequenceNumber = Guid.Empty;
            trendsDataQuery.TrendMoreDataRef = "";

            CustomSystemBusiness.GetHistoryFromWebService(trendsDataQuery, ReceivedGetHistoryResponse);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The scroll handler is attached only when the list view exists.
            if (ListView == null)
                return;

            ListView.ScrollStateChanged += HandleScrollStateChanged;
        }

        /// <summary>
        /// Only Result.Ok is handled. The date button is re-enabled before the dismiss check, so
        /// closing the picker without a choice keeps the current range, pages and buttons.
        /// </summary>
        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result result, Intent data)
        {
            if (result == Result.Ok)
            {
                string startDateString = data.GetStringExtra(ArgumentConstants.STARTDATE);
                string endDateString = data.GetStringExtra(ArgumentConstants.ENDDATE);
                string outsideCancel = data.GetStringExtra(ArgumentConstants.DISMISS);
                if (dateButton != null)
                {
                    dateButton.Enabled = true;
                }
                if (outsideCancel != null && outsideCancel.Equals(ArgumentConstants.DISMISS))
                {
                    return;
                }
                // A new range invalidates every stored page, so paging restarts at page 0 with
                // both buttons off until the first response.
                pageCounter = 0;
                listTrendPageInfo.Clear();
                nextButton.Enabled = false;
                prevButton.Enabled = false;
                // If either date is missing, paging stays reset and no request is sent.
                if (startDateString != null && endDateString != null)
                {
                    // The dates come back JSON-serialized, unlike the plain formatted text sent to
                    // the picker.
                    startDateTimeTrend = JsonSerializer<DateTime>.Deserialize(startDateString);
                    endDateTimeTrend = JsonSerializer<DateTime>.Deserialize(endDateString);
                    SetDateTime();

                    waitForPointsLoad.Show();
                    trendsDataQuery.TimeFrom = startDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                    trendsDataQuery.TimeTo = endDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                    LoadTrendList();
                }
            }
        }

        public override void OnDestroyView()
        {
            stateOfScrollPosition = ListView.OnSaveInstanceState();
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            if (waitForPointsLoad != null)
            {
                waitForPointsLoad.Cancel();
            }
            mListAdapter = null;
            listOfTrends = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Picks the date button's text size from the screen width: Width_600 gets 12sp, Width_1280
        /// and Width_1920 get 17sp, the other listed widths 11sp, and any other width keeps the
        /// current size.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            DisplayMetrics displaymetrics = new DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(displaymetrics);
            switch (displaymetrics.WidthPixels)
            {
                case Resolution.Width_240:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_320:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_480:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_800:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_600:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 12f);
                    break;
                case Resolution.Width_720:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_1080:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 11f);
                    break;
                case Resolution.Width_1280:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 17f);
                    break;
                case Resolution.Width_1920:
                    dateButton.SetTextSize(ComplexUnitType.Sp, 17f);
                    break;
            }
            base.OnConfigurationChanged(newConfig);
        }
    }
}
