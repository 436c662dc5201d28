/*
 * Shows a paged history of values for one trend log and a properties view of that log, on a screen
 * that is filled from a serialized TrendLogModel passed in the starting Intent. OnCreate builds
 * the query for the last 24 hours and starts a web-service fetch, and every fetch, whether from
 * the web service or the local database, returns through ReceivedGetHistoryResponse. That callback
 * records the first record GUID and the row count of each new page in listTrendPageInfo.
 * pageCounter indexes that cache, so Previous and already-seen Next pages are read back from the
 * database, and only unseen pages go to the web service. OnStop and OnResume share static
 * BootStrapper flags to track background time and apply automatic log-off.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using Java.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoVo;
using Obmedor.Core;
using Obmedor.Core.Unit;

namespace EVVOVEL.Droid
{ 
    [Activity(Label = "TrendLogActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TrendLogActivity : ListActivity, View.IOnClickListener
    {
        /// <summary>
        /// Rows shown by the list; it is replaced, not mutated, on each response and handed to the
        /// adapter.
        /// </summary>
        private JavaList<BaseModel> listOfTrends = new JavaList<BaseModel>();
        private TrendLogListAdapter mListAdapter;
        private const int DateTimeRequestCode = 1;
        private TrendLogModel trendLogModel;
        private TrendsDataQueryModel trendsDataQuery = new TrendsDataQueryModel();
        private Button dateButton;
        private Button prevButton;
        private Button nextButton;
        private DateTime startDateTimeTrend;
        private DateTime endDateTimeTrend;
        private SearchView trendSearchView;
        private ProgressDialog waitForPointsLoad;
        private TableLayout propertiesTableLayout;
        private LinearLayout trendLogLayout;
        /// <summary>
        /// Scroll position saved in OnStop and restored in OnResume, so returning from another
        /// screen keeps the list where it was.
        /// </summary>
        private IParcelable stateOfScrollPosition;
        private TableRow sourceRow;
        /// <summary>
        /// Index of the page now shown in listTrendPageInfo; it equals listTrendPageInfo.Count only
        /// while a page that has not yet been cached is being fetched.
        /// </summary>
        private int pageCounter = 0;
        /// <summary>
        /// One entry per distinct page received, in the order received, keyed by the GUID of its
        /// first record; used to re-query a known page from the local database.
        /// </summary>
        List<TrendPageInfo> listTrendPageInfo = new List<TrendPageInfo>();
        
        private void LoadTrendList()
        {
                // A new adapter is bound to the current list before any data arrives, so the
                // response callback always has an adapter to update.
                mListAdapter = new TrendLogListAdapter(this, Resource.Layout.Assemblies, listOfTrends);
                ListAdapter = mListAdapter;

                // The trends database is dropped and recreated, so cached pages from an earlier
                // date range cannot be returned by later database queries.
                CustomSystemBusiness.DropTrendsDB();
                CustomSystemBusiness.CreateTrendsDB();

            // Clearing the GUID and the more-data reference makes the web request independent of
            // any page fetched before.
            trendsDataQuery.GuidSequenceNumber = Guid.Empty;
            trendsDataQuery.TrendMoreDataRef = "";

            CustomSystemBusiness.GetHistoryFromWebService(trendsDataQuery, ReceivedGetHistoryResponse);
        }

        private void SetDateTime()
        {
            // The button label is "start - end", with each side formatted by the FormatDateTime
            // extension.
            dateButton.Text = startDateTimeTrend.ToString().FormatDateTime(this) + " - " + endDateTimeTrend.ToString().FormatDateTime(this);
        }

        private void HidePropertiesTable()
        {
            // The found table is kept in the field, and OnPrepareOptionsMenu and
            // ShowPropertiesTable read it later.
            propertiesTableLayout = FindViewById<TableLayout>(Resource.Id.propertyTable);
            if (propertiesTableLayout != null)
            {
                propertiesTableLayout.Visibility = ViewStates.Invisible;
            }
        }

        private void FeedTrendQueryData()
        {
            // The extra is JSON for a TrendLogModel, and the query below needs its Id.
            string item = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
            trendLogModel = JsonSerializer<TrendLogModel>.Deserialize(item);
            trendsDataQuery.TrendModelId = trendLogModel.Id;
            // Both bounds are sent in UTC; the 'T' and 'Z' in the format are written as literal
            // characters, not as format specifiers.
            trendsDataQuery.TimeFrom = startDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
            trendsDataQuery.TimeTo = endDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"); 
        }
        protected override void OnCreate(Bundle bundle)
        {
            // The layout must be set before any FindViewById call in the helpers below, or they
            // return null.
            SetContentView(Resource.Layout.TrendLogs);
            HidePropertiesTable();
            DesignSearchView();

            ListView.ScrollStateChanged += HandleScrollStateChanged;
            ListView.TextFilterEnabled = true;

            dateButton = FindViewById<Button>(Resource.Id.date);
            // The dialog is shown at once and stays up until the first history response cancels
            // it.
            ProgressDialogInstantiation();
            endDateTimeTrend = DateTime.Now;
            startDateTimeTrend = DateTime.Now.Subtract(TimeSpan.FromDays(1));
            SetDateTime();
            // Must run after the dates are set, because it copies them into the query, and before
            // LoadTrendList, which sends that query.
            FeedTrendQueryData();
            LoadTrendList();
            ActionBar.Title = trendLogModel.Name;           
            ActionBar.SetDisplayHomeAsUpEnabled(true);           
            
            // Both paging buttons start disabled; the first response decides whether Next is
            // enabled.
            LoadButtons();
            base.OnCreate(bundle);
        }

        private void DesignSearchView()
        {
            trendSearchView = FindViewById<SearchView>(Resource.Id.searchTrend);
            trendSearchView.SetQueryHint(ResourceStringConstants.SEARCH + "...");
            trendSearchView.SetIconifiedByDefault(false);
            trendSearchView.QueryTextSubmit += SearchViewQueryTextSubmitted;
            trendSearchView.QueryTextChange += TrendSearchQueryTextChanged;
        }

        /// <summary>
        /// Filtering is left to the adapter, which receives the full new query text on every
        /// keystroke.
        /// </summary>
        private void TrendSearchQueryTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (mListAdapter != null)
                mListAdapter.SearchInAdapter(e.NewText);
        }

        /// <summary>
        /// Scrolling with an empty query takes focus away from the search box; a non-empty query
        /// keeps its focus.
        /// </summary>
        private void HandleScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            if (trendSearchView != null)
            {
                if (string.IsNullOrEmpty(trendSearchView.Query))
                {
                    trendSearchView.ClearFocus();
                }
            }
        }

        void SearchViewQueryTextSubmitted(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            if (trendSearchView != null)
            {
                trendSearchView.ClearFocus();
            }
        }

        private void ProgressDialogInstantiation()
        {
            // The dialog gets an empty message and a custom layout, and it cannot be dismissed by
            // the user, so only code calls Cancel on it.
            waitForPointsLoad = ProgressDialog.Show(this, null, "");
            waitForPointsLoad.SetContentView(Resource.Layout.ProgressCustom);
            waitForPointsLoad.SetCancelable(false);
            waitForPointsLoad.SetCanceledOnTouchOutside(false);
        }
           
       private void LoadButtons()
       {
            // Looked up again here because this method, not OnCreate, attaches the click handlers.
            dateButton = FindViewById<Button>(Resource.Id.date);
            prevButton = FindViewById<Button>(Resource.Id.btnPrev);
            nextButton = FindViewById<Button>(Resource.Id.btnNext);

            dateButton.Click += LoadDateTimeClicked;
            nextButton.Click += LoadNextTrendLogClicked;
            prevButton.Click += LoadPreviousTrendLogClicked;
            prevButton.Enabled = false;
            nextButton.Enabled = false;
        }

       /// <summary>
       /// The adapter is touched only on the UI thread, because responses may arrive on another
       /// thread.
       /// </summary>
       private void UpdateListAdapter(JavaList<BaseModel> listOfTrendValues)
       {
           RunOnUiThread(() =>
           {
               try
               {
                   // Data and BackUpData both point to the same list, so a later search starts
                   // from the full page that was just loaded.
                   mListAdapter.Data = listOfTrendValues;
                   mListAdapter.BackUpData   = listOfTrendValues;
                   mListAdapter.NotifyDataSetChanged();
                   // Each new page is shown from its first row.
                   ListView.SetSelection(0);
               }
               catch (Exception ex)
               {
                   Logger.Error(ex.Message);
               }
           });
       }

        private void ReceivedGetHistoryResponse(object sender, UIResponseArgs e)
        {
            // The dialog is closed before any other check, so it also goes away on a null result.
            if (waitForPointsLoad != null)
                waitForPointsLoad.Cancel();

            // On a null result the list and the buttons stay as they were.
            if (e.ContainerItems == null)
                return;

            // An empty result still replaces the list so the screen shows no stale rows from the
            // previous range or page, and Next follows what the server now reports.
            if (e.ContainerItems.Count == 0)
            {      
               // Next stays enabled while the server reports more data or a cached page exists
               // after the current one.
               RunOnUiThread(() => nextButton.Enabled = (BootStrapper.IsMoreTrendDataAvailable || (pageCounter < listTrendPageInfo.Count - 1)));
               listOfTrends = new JavaList<BaseModel>(e.ContainerItems);
               UpdateListAdapter(listOfTrends);
               return;
            }
						
            // The list, the page cache and the buttons change together on the UI thread, so the
            // click handlers never see them half-updated.
            RunOnUiThread(() =>
            {
                listOfTrends = new JavaList<BaseModel>(e.ContainerItems);
                // The first item must be a TrendHistoryRecordModel; its GUID identifies the page.
                Guid firstTrendGuid = (listOfTrends[0] as TrendHistoryRecordModel).ObjectGUID;
                // A page read back from the database is already cached, so it is not added twice.
                // For example, after pages A and B, Previous loads A again and the cache stays [A,
                // B].
                if (listTrendPageInfo.FindIndex(x => x.trendGuid == firstTrendGuid) < 0)
                {
                    listTrendPageInfo.Add(new TrendPageInfo(firstTrendGuid, listOfTrends.Count));

                }
                // Trace: with the first page A cached and pageCounter 0, Previous is disabled.
                // After Next with more data, pageCounter is Min(1, 1) = 1, B is appended, Previous
                // is enabled, and Next is enabled only if the server still reports more.
                prevButton.Enabled = pageCounter > 0;
                nextButton.Enabled = (BootStrapper.IsMoreTrendDataAvailable || (pageCounter < listTrendPageInfo.Count - 1));

                UpdateListAdapter(listOfTrends);
            });            
        }

        protected override void OnResume()
        {           
            // The list is rebound on every resume, including the first one, right after OnCreate.
            UpdateListAdapter(listOfTrends);

            if (BootStrapper.ApplicationInBackground)
            {
                if (BootStrapper.HasLoggedIn)
                {
                    // Time since OnStop saw the app go to the background, from the timestamp set
                    // in HasApplicationEnteredBackground.
                    TimeSpan timeElapsedInBackground = DateTime.Now.Subtract(BootStrapper.AutomaticLogOffTimeStamp);

                    // AutoLogOffValues is indexed by the option's integer value and compared in
                    // minutes. For example, a limit of 5 logs off after 6 minutes away but not
                    // after 4.
                    if ((BootStrapper.AutomaticLogOffOption != AutoLogOffOption.Direct) &&
                        (BootStrapper.AutomaticLogOffOption != AutoLogOffOption.Never) &&
                        timeElapsedInBackground.TotalMinutes > SettingsData.AutoLogOffValues[(int)BootStrapper.AutomaticLogOffOption])
                    {
                        UIHelper.LogOff(this);
                    }
                    else if (BootStrapper.AutomaticLogOffOption == AutoLogOffOption.Direct && BootStrapper.AutomaticLogOffOption != AutoLogOffOption.Never)
                    {
                        // The Direct option logs off on any return from the background, whatever
                        // the elapsed time.
                        UIHelper.LogOff(this);
                    }
                }

                // Both flags are reset only after a return from the background, whether or not a
                // log-off happened.
                BootStrapper.AlarmPollingNotAllowed = false;
                BootStrapper.ApplicationInBackground = false;
            }

            // Re-enables the controls that their click handlers disabled before opening another
            // screen.
            if (dateButton != null)
                dateButton.Enabled = true;
            if(sourceRow != null)
                sourceRow.Enabled = true;

            if(mListAdapter != null)
                ListAdapter = mListAdapter;

            ActionBar.Title = trendLogModel.Name;
            if (stateOfScrollPosition != null)
                ListView.OnRestoreInstanceState(stateOfScrollPosition);

            base.OnResume();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The request code is not checked; the date picker is the only activity this screen
            // starts for a result.
            if (resultCode == Result.Ok)
            {
                string StartDateParam = data.GetStringExtra(ArgumentConstants.STARTDATE);
                string EndDateParam = data.GetStringExtra(ArgumentConstants.ENDDATE);
                // A new range starts paging over, so the old page cache and its button states are
                // dropped before the reload.
                pageCounter = 0;
                listTrendPageInfo.Clear();
                nextButton.Enabled = false;
                prevButton.Enabled = false;
                // If either date is missing, the paging state is still reset, but the list and the
                // date label keep the old range.
                if (StartDateParam != null && EndDateParam != null)
                {
                    startDateTimeTrend =  JsonSerializer<DateTime>.Deserialize(StartDateParam);
                    endDateTimeTrend =  JsonSerializer<DateTime>.Deserialize(EndDateParam);
                    SetDateTime();  
                    trendsDataQuery.TimeFrom = startDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                    trendsDataQuery.TimeTo = endDateTimeTrend.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                    waitForPointsLoad.Show();
                    // The response clears the dialog shown just before this call.
                    LoadTrendList();
                }
            }
        }

        //Options Menu
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.trendlog_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public void LoadDateTimeClicked(object sender, EventArgs e)
        {
            // Disabled until OnResume, so repeated taps cannot open several pickers.
            Button button = (Button)sender;
            if(button != null)
                button.Enabled = false;
            Intent newIntent = new Intent(this, typeof(DateTimePickerActivity));
            // The picker receives local times in this format, and it returns its dates as JSON
            // strings that OnActivityResult reads.
            newIntent.PutExtra(ArgumentConstants.STARTDATE, startDateTimeTrend.ToString("yyyy-MM-dd HH:mm:ss tt"));
            newIntent.PutExtra(ArgumentConstants.ENDDATE, endDateTimeTrend.ToString("yyyy-MM-dd HH:mm:ss tt"));
            StartActivityForResult(newIntent, DateTimeRequestCode);
        }

        private void ResetSearchView()
        {
                if(trendSearchView != null)
                {
                    // Clearing the query with submit set to false drops the filter from the last
                    // page without firing a submit.
                    trendSearchView.SetQuery("", false);
                    trendSearchView.ClearFocus();
                }
        }

        private void LoadNextTrendLogClicked(object sender, EventArgs e)
        {
            waitForPointsLoad.Show();
            // The counter is advanced before the index check, so pageCounter equal to the cache
            // size means the page has not been fetched yet; it goes no further while that page
            // has not come.
            pageCounter = Math.Min(pageCounter + 1, listTrendPageInfo.Count);
            ResetSearchView();
            // The server reference is sent on every Next, but only the web-service branch below
            // depends on it.
            trendsDataQuery.TrendMoreDataRef = BootStrapper.TrendMoreDataRef;
            if (pageCounter < listTrendPageInfo.Count)
            {
                // A cached page is re-read from the local database by its first GUID and its row
                // count.
                trendsDataQuery.GuidSequenceNumber = listTrendPageInfo[pageCounter].trendGuid;
                trendsDataQuery.CountOfTrends = listTrendPageInfo[pageCounter].trendlistCount;
                CustomSystemBusiness.GetHistoryFromDatabase(trendsDataQuery, ReceivedGetHistoryResponse);
            }
            else if (BootStrapper.IsMoreTrendDataAvailable)
            {
                CustomSystemBusiness.GetHistoryFromWebService(trendsDataQuery, ReceivedGetHistoryResponse);
            }
            // Enabled here before any response arrives; the response then sets it from
            // pageCounter.
            prevButton.Enabled = true;
        }

        private void LoadPreviousTrendLogClicked(object sender, EventArgs e)
        {
            // Previous is enabled only while pageCounter is above zero, so the index stays within
            // the cache.
            pageCounter--;
            ResetSearchView();
            trendsDataQuery.GuidSequenceNumber = listTrendPageInfo[pageCounter].trendGuid;
            // A database read does not use the server's continuation reference.
            trendsDataQuery.TrendMoreDataRef = "";
            trendsDataQuery.CountOfTrends = listTrendPageInfo[pageCounter].trendlistCount;
            CustomSystemBusiness.GetHistoryFromDatabase(trendsDataQuery, ReceivedGetHistoryResponse);
        }

        private void ShowPropertiesTable()
        {
            if (propertiesTableLayout != null)
            {
                propertiesTableLayout.Visibility = ViewStates.Visible;
            }
        }

        private void HideTrendLogList()
        {
            trendLogLayout = FindViewById<LinearLayout>(Resource.Id.dateButtonLayout);
            if (trendLogLayout != null)
            {
                trendLogLayout.Visibility = ViewStates.Gone;
            }
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Only one of Back and Properties is visible, depending on whether the properties
            // table is showing.
            if (propertiesTableLayout.Visibility.Equals(ViewStates.Visible))
            {
                menu.FindItem(Resource.Id.action_back).SetVisible(true);
                menu.FindItem(Resource.Id.action_property).SetVisible(false);
            }
            else
            {
                menu.FindItem(Resource.Id.action_back).SetVisible(false);
                menu.FindItem(Resource.Id.action_property).SetVisible(true);
            }

            return true;
        }

        private void ShowTrendList()
        {
            if (trendLogLayout != null)
            {
                trendLogLayout.Visibility = ViewStates.Visible;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
	        int id = menuItem.ItemId;

			// Only Home returns early; every other item falls through to the base implementation
			// after it is handled.
			switch (id)
			{
				case Resource.Id.action_property:
	                HideTrendLogList();
	                ShowPropertiesTable();
                    // Fields are filled each time the properties view opens, and the source row is
                    // made clickable again.
                    SetUpPropertiesContent();
                    ActionBar.Title = ResourceStringConstants.PROPERTIES;
					break;
				case Android.Resource.Id.Home:
					Finish();
					return true;
				case Resource.Id.setting:
					Intent settingintent = new Intent(this, typeof(SettingsActivity));
					StartActivity(settingintent);
					break;
				case Resource.Id.logOff:
					UIHelper.LogOff(this);
					break;
                case Resource.Id.action_back:
                    // Restores the title that the properties view replaced.
                    ActionBar.Title = trendLogModel.Name;
                    HidePropertiesTable();
                    ShowTrendList();
                    break;
			}
			return base.OnOptionsItemSelected(menuItem);                 
        }

        private void SetUpPropertiesContent()
        {
            TextView valueNameText = FindViewById<TextView>(Resource.Id.PropertiesViewName);
            UIHelper.SetTextViewText(Resource.Id.propTrendType, trendLogModel.ModelType.ToString(), this);
            TextView valueDescText = FindViewById<TextView>(Resource.Id.PropertiesViewDesc);
            TextView valueSourceText = FindViewById<TextView>(Resource.Id.propTrendSource);
       
            if (valueNameText != null)
            {
                valueNameText.Text = trendLogModel.Name;
            }
            if (valueDescText != null)
            {
                valueDescText.Text = trendLogModel.Description;
            }
            if (valueSourceText != null)
            {
                valueSourceText.Text = trendLogModel.TrendSourceName;
                valueSourceText.SetTextColor(Android.Graphics.Color.Black);
            }

            sourceRow = FindViewById<TableRow>(Resource.Id.propTrendSourceRowLayout);
            if (sourceRow != null)
            {
               // Taps on the source row go to OnClick on this activity.
               sourceRow.SetOnClickListener(this);
            }

        }

        private void ReceivedTrendSourceResponse(object sender, UIResponseArgs e)
        {
            // Anything other than a PointModel ends the call without opening a screen.
            PointModel point = e.itemModel as PointModel;

            if (point == null)
                return;

            // Points whose unit cannot be converted are marked neither writeable nor forceable
            // before they are passed on.
            if (UnitConversion.unitsThatCannotBeConverted.Contains(point.Unit))
            {
                point.IsWriteable = false;
                point.IsForceable = false;
            }

            if (!String.IsNullOrEmpty(point.Value))
            {
                // Conversion runs only when the point has a value; a null pair leaves the raw unit
                // and value.
                var pair = CustomSystemBusiness.GetConvertedUnit(point);
                if (pair != null)
                {
                    point.ConvertedUnit = pair.UnitWithoutPrefix;
                    point.DisplayValue = pair.Value;
                }
            }

            Intent intent = new Intent(this, typeof(PointDetailActivity));
            // The point goes to PointDetailActivity as JSON under the same key this screen reads
            // its own input from.
            string jsonText = JsonSerializer<PointModel>.Serialize(point);
            intent.PutExtra(ArgumentConstants.SELECTED_ITEM, jsonText);

            StartActivity(intent);
        }

        public void OnClick(View v)
        {
            // The row stays disabled until OnResume, so a second tap cannot start another fetch
            // while one is running.
            v.Enabled = false;
            CustomSystemBusiness.GetItem(trendLogModel.TrendSourceId, ReceivedTrendSourceResponse);
        }

        protected override void OnDestroy()
        {
            if (waitForPointsLoad != null) 
                waitForPointsLoad.Cancel();

            // Clearing these references ends the link from this activity to the adapter and its
            // data.
            mListAdapter = null;
            listOfTrends = null;
            base.OnDestroy();
        }

        protected override void OnStop()
        {            
            // When the app leaves the foreground, this also records the time that OnResume uses
            // for log-off.
            if (HasApplicationEnteredBackground())
            {
                BootStrapper.AlarmPollingNotAllowed = true;
            }

            stateOfScrollPosition = ListView.OnSaveInstanceState();
            base.OnStop();
        }

        private bool HasApplicationEnteredBackground()
        {            
            ActivityManager activityManager = (ActivityManager)GetSystemService(ActivityService);
            IList<ActivityManager.RunningTaskInfo> runningTaskInfo = activityManager.GetRunningTasks(1);
            // The app counts as backgrounded when the top activity of the frontmost task belongs
            // to another package.
            if (runningTaskInfo.Count != 0 && !runningTaskInfo[0].TopActivity.PackageName.Equals(PackageName))
            {
                BootStrapper.ApplicationInBackground = true;
                BootStrapper.AutomaticLogOffTimeStamp = DateTime.Now;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Because the Activity attribute declares orientation and screen-size changes, rotation
        /// calls this method instead of recreating the screen.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {

            DisplayMetrics metrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);

            // The width is matched exactly: 1280 and 1920 pixels give 17 sp, the other listed
            // widths give 11 sp, and any other width keeps the current size.
            switch (metrics.WidthPixels)
            {
                case Resolution.Width_240:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);

                        break;
                    }
                case Resolution.Width_320:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_480:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_800:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_600:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_720:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_1080:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 11.0f);
                        break;
                    }
                case Resolution.Width_1280:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 17.0f);
                        break;
                    }
                case Resolution.Width_1920:
                    {
                        dateButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 17.0f);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// One cached page: the GUID of its first record and its row count, used together to
        /// re-query that page from the local database.
        /// </summary>
        private struct TrendPageInfo
        {
            public Guid trendGuid;
            public int trendlistCount;

            public TrendPageInfo(Guid guid, int count)
            {
                trendGuid = guid;
                trendlistCount = count;
            }
        }
    }
}
