/*
 * Shows alarm events in a list grouped into three sections (active, reset and acknowledged), each
 * led by a header row. It keeps the list current with a first fresh fetch and then timer-driven
 * polling, both started in OnCreate. Fresh and incremental responses both arrive in
 * ReceivedGetAlarmEventsResponse. That method rebuilds CompleteList, updates the tab title count
 * and hands the list to the adapter on the UI thread. The shared
 * BootStrapper.AlarmPollingNotAllowed flag and IsRefreshComplete stop a timer tick from starting a
 * request while another is pending or a context menu is open. A modal wait dialog covers the first
 * load; if it is still up after the timeout, a network alert opens and its result decides whether
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;

using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;

using Obmedor.Core;
using Obmedor.Core.WebService;

namespace EVVOVEL.Droid
{
    public class AlarmBaseFragment : CustomSystemAlarmsTabBaseFragment, IRefreshView, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// The three category lists are emptied and refilled on every response by
        /// GetCombinedListWithHeaders, and ListOfAlarms ends up holding all three sections, so
        /// these are scratch space between responses.
        /// </summary>
        List<BaseModel> ListOfAlarms = new List<BaseModel>();
        List<BaseModel> ListOfResetAlarms = new List<BaseModel>();
        List<BaseModel> ListOfAcknowledgedAlarms = new List<BaseModel>();
        /// <summary>
        /// Each response replaces this reference instead of changing the old list, so the adapter
        /// has to be handed the new list again in UpdateAlarmView.
        /// </summary>
        List<AlarmEventModel> CompleteList = new List<AlarmEventModel>();
        List<AlarmEventModel> concatenatedList = new List<AlarmEventModel>();
        AlarmItemsListAdapter alarmItemsListAdapter;
        /// <summary>
        /// Row tapped before leaving for the detail screen; OnResume passes it to the adapter so
        /// the row is drawn highlighted, then sets it back to -1, meaning no row.
        /// </summary>
        int PositionBeforeExit = -1;
        ScrollChildSwipeRefreshLayout RefreshControl;
        /// <summary>
        /// Saved in OnDestroyView and when a row is tapped, and restored in OnResume, so coming
        /// back to the tab keeps the scroll position.
        /// </summary>
        IParcelable stateOfScrollPosition;
        /// <summary>
        /// Renewed on every tick that gets past the five-minute check; ResetPollingFlagIfNecessary
        /// forces a full refresh once more than five minutes pass without that.
        /// </summary>
        DateTime PollStartedTime = DateTime.Now;
        /// <summary>
        /// Cleared by ExecutePullToRefresh and set back to true at the end of every response, so
        /// exactly one response after a refresh call skips the tab and list update.
        /// </summary>
        bool CanPollResponseUpdateView = true;
        /// <summary>
        /// Stays up until the first response arrives; GetFreshAlarmsRequestWithTimeout reads
        /// IsShowing to tell whether that first load timed out.
        /// </summary>
        ProgressDialog waitForFirstPage = null;
        ListView AlarmListView;

        /// <summary>
        /// Neither the back key nor a touch outside can close this dialog, so only a response, the
        /// alert result or OnDestroy cancels it.
        /// </summary>
        private void InstantiateProgressDialog()
        {
            waitForFirstPage = ProgressDialog.Show(Activity, null, "");
            waitForFirstPage.SetContentView(Resource.Layout.progress);
            waitForFirstPage.SetCancelable(false);
            waitForFirstPage.SetCanceledOnTouchOutside(false);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // A retained fragment keeps its lists, adapter and polling callback across
            // configuration changes, and OnCreate is not run again for them, so polling is started
            // once.
            RetainInstance = true;
            var spawnedItem = Arguments;
            // The shared alert and retry flags are cleared first, so a stale alert state cannot
            // hide the timeout alert and a stale retry cannot turn the first tick into a fresh
            // fetch.
            BootStrapper.IsAlertViewVisible = false;
            BootStrapper.IsRetryRequested = false;
            // Being async void, this runs synchronously only up to its await; the dialog is
            // created below before the timeout check reads it.
            GetFreshAlarmsRequestWithTimeout();
            alarmItemsListAdapter = new AlarmItemsListAdapter(Activity, Resource.Layout.row_layout_alarms, CompleteList);

            InstantiateProgressDialog();
            // PollAlarms becomes the timer callback; StopAlarmPolling in OnDestroy is the matching
            // call.
            AlarmBusiness.StartAlarmPolling(PollAlarms);
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);
        }

        /// <summary>
        /// Sends the first fresh request and waits BootStrapper.timeoutDuration. If the wait dialog
        /// is still showing then, no response has arrived to cancel it. In that case, unless an
        /// alert is already visible, NetworkAlertActivity is opened with a client timeout code and
        /// its result is handled in OnActivityResult.
        /// </summary>
        async void GetFreshAlarmsRequestWithTimeout()
        {
            // Timer polls are blocked while this request is pending; the response handler lifts
            // the block only once paging is complete.
            BootStrapper.AlarmPollingNotAllowed = true;
            AlarmBusiness.GetFreshAlarmEvents(ReceivedGetAlarmEventsResponse);
            await Task.Delay(BootStrapper.timeoutDuration);
            bool IsWaitScreenVisible = false;
            if (waitForFirstPage.IsShowing)
            {
                IsWaitScreenVisible = true;
            }
            if (IsWaitScreenVisible && BootStrapper.IsAlertViewVisible == false)
            {
                StartActivityForResult(new Intent(Activity, typeof(NetworkAlertActivity))
                .PutExtra(ArgumentConstants.UIRESPONSE, ResponseCode.ClientTimeOut.ToString()), ArgumentConstants.ALERTRESPONSECODE);
            }
        }

        /// <summary>
        /// Handles the timeout alert's result. On Ok, the wait dialog is closed only if the alert
        /// returned "ContinueBeforLoad"; on any other result code it is closed unconditionally.
        /// </summary>
        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == ArgumentConstants.ALERTRESPONSECODE)
            {
                if (resultCode == Result.Ok)
                {
                    if (string.Equals(data.GetStringExtra(ArgumentConstants.SETRESULT), "ContinueBeforLoad") && waitForFirstPage != null)
                    {
                        waitForFirstPage.Cancel();
                    }
                }
                else if (waitForFirstPage != null)
                {
                    waitForFirstPage.Cancel();
                }
            }
        }

        public override void OnResume()
        {
            // Hands the remembered row to the adapter and asks it to run the delayed highlight
            // reset, then reattaches the adapter and restores the saved scroll state.
            alarmItemsListAdapter.PositionOfItemSelected = PositionBeforeExit;
            alarmItemsListAdapter.InvokeHighlightHandler = true;
            if (alarmItemsListAdapter != null)
            {
                ListAdapter = alarmItemsListAdapter;
            }

            if (stateOfScrollPosition != null)
            {
                ListView.OnRestoreInstanceState(stateOfScrollPosition);
            }
            // -1 means no remembered row, so a later resume without a tap highlights nothing.
            PositionBeforeExit = -1;

            base.OnResume();
        }

        /// <summary>
        /// Starts a full fresh fetch only when the previous one has finished paging; otherwise the
        /// call does nothing. It blocks timer polls and marks the next response as not allowed to
        /// redraw.
        /// </summary>
        public void ExecutePullToRefresh()
        {
            if (IsRefreshComplete)
            {
                CanPollResponseUpdateView = false;
                IsRefreshComplete = false;
                BootStrapper.AlarmPollingNotAllowed = true;
                AlarmBusiness.GetFreshAlarmEvents(ReceivedGetAlarmEventsResponse);
            }
        }

        /// <summary>
        /// Paging is done only when both continuation references are null, empty or "0". For
        /// example, "0" and "" give true, while any other value on either side means more pages are
        /// expected.
        /// </summary>
        private bool IsPagingComplete()
        {
            return (string.IsNullOrEmpty(AlarmBusiness.AlarmMoreDataRef) || AlarmBusiness.AlarmMoreDataRef == "0") &&
                       (string.IsNullOrEmpty(AlarmBusiness.UpdatedAlarmMoreDataRef) || AlarmBusiness.UpdatedAlarmMoreDataRef == "0");
        }

        /// <summary>
        /// This is the shared callback for fresh and incremental requests. Incremental ones are
        /// started on a new thread, so it can run off the UI thread, which is why every view change
        /// here is posted with RunOnUiThread.
        /// </summary>
        void ReceivedGetAlarmEventsResponse(object sender, UIResponseArgs e)
        {
            Logger.Verbose("Received Alarm Update");
            // Any first response, even a failed one, closes the wait dialog, and that also stops
            // the timeout check from raising its alert.
            if (waitForFirstPage.IsShowing)
            {
                waitForFirstPage.Cancel();
            }
            // Only with all pages in is the refresh finished: polling is allowed again while the
            // app is in the foreground, and the swipe spinner stops.
            if (IsPagingComplete())
            {
                IsRefreshComplete = true;

                if (!BootStrapper.ApplicationInBackground)
                {
                    BootStrapper.AlarmPollingNotAllowed = false;
                }
                Activity.RunOnUiThread(() =>
                {
                    if (RefreshControl != null && !IsDetached)
                    {
                        RefreshControl.Refreshing = false;
                    }
                });
            }

            // A null container means the request failed. The status goes to the network alert
            // unless one is already visible or the user has not logged in, and the list stays as
            // it was.
            if (e.AlarmContainer == null)
            {
                if (!BootStrapper.IsAlertViewVisible && BootStrapper.HasLoggedIn)
                {
                    StartActivity(new Intent(Activity, typeof(NetworkAlertActivity))
                                     .PutExtra(ArgumentConstants.UIRESPONSE, e.Status.ToString()));
                }
                return;
            }
            // On a good response while an alert is marked visible, NetworkAlertActivity is started
            // with ClearTop and the visible flag is cleared.
            if (BootStrapper.IsAlertViewVisible && !IsDetached)
            {
                StartActivity(new Intent(Activity, typeof(NetworkAlertActivity))
                             .SetFlags(ActivityFlags.ClearTop));
                BootStrapper.IsAlertViewVisible = false;
            }


            // The combined list is always rebuilt, even when the redraw below is skipped, so the
            // next allowed redraw shows the newest data.
            CompleteList = GetCombinedListWithHeaders(e);
            // The update is held back while a context menu is open, while the activity is in the
            // background, or for the one response after ExecutePullToRefresh. Scrolling defers
            // only the list, not the tab count.
            if (!IsContextMenuBeingShown && CanPollResponseUpdateView && !BootStrapper.ActivityInBackground)
            {
                UpdateCount(e);
                if (!IsScrolling)
                {
                    UpdateAlarmView();
                }
            }
            CanPollResponseUpdateView = true;
        }

        void UpdateCount(UIResponseArgs e)
        {
            // Shows the active count over the total. For example, AlarmCount 4 with 2 acknowledged
            // and 3 reset alarms gives "(4/9)"; the active part is e.AlarmCount, not the size of
            // NormalAlarms.
            int totalCount = e.AlarmCount + e.AlarmContainer.AcknowledgedAlarms.Count + e.AlarmContainer.ResetAlarms.Count;
            Activity.RunOnUiThread(() =>
            {
                // Any failure while reading the tab or the title resource is logged here instead
                // of being thrown on the UI thread.
                try
                {
                    this.Activity.ActionBar.GetTabAt((int)TabIndex.Alarm).SetText(this.Resources.GetString(Resource.String.AlarmTitle) + " (" + e.AlarmCount + "/" + totalCount + ")");
                }
                catch (System.Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            });
        }

        void UpdateAlarmView()
        {
            Logger.Verbose("UPDATING ALARM TAB.....UPDATING ALARM TAB.....UPDATING ALARM TAB.....");

            Activity.RunOnUiThread(() =>
            {
                try
                {
                    // The new list reference is swapped in before the notify call, so Count and
                    // GetView read the new rows.
                    alarmItemsListAdapter.Data = CompleteList;
                    alarmItemsListAdapter.NotifyDataSetChanged();
                }
                catch (System.Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            });

        }

        #region IOnScrollListener implementation

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
        }

        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
            // Only tracks whether the list is moving; a response that arrives meanwhile rebuilds
            // CompleteList but leaves the list to a later response.
            IsScrolling = scrollState != ScrollState.Idle;
        }

        bool IsScrolling;

        #endregion

        /// <summary>
        /// Timer tick. The five-minute forced refresh comes first, then the network check; with no
        /// connection, an alert is shown (when allowed) and nothing is requested.
        /// </summary>
        private void PollAlarms(object sender, EventArgs e)
        {
            Logger.Verbose("Alarm Timer fired");
            if (ResetPollingFlagIfNecessary()) return;
            PollStartedTime = DateTime.Now;
            if (!Obmedor.Core.Droid.NetworkStatusInformation.IsConnectedToNetwork())
            {
                Logger.Warning("Not connected to network. No Alarm polling occured!");
                if (!BootStrapper.ApplicationInBackground && BootStrapper.HasLoggedIn && BootStrapper.IsAlertViewVisible == false)
                {
                    StartActivity(new Intent(Activity, typeof(NetworkAlertActivity))
                                         .PutExtra(ArgumentConstants.UIRESPONSE, ResponseCode.NotConnectedToNetwork.ToString()));
                }
                return;
            }
            // Ticks during an unfinished fresh refresh are dropped silently. After it finishes,
            // AlarmPollingNotAllowed is the second guard against overlapping requests and open
            // context menus.
            if (IsRefreshComplete)
            {
                if (BootStrapper.AlarmPollingNotAllowed)
                {
                    Logger.Warning("Timer fired while polling...ignoring this Alarm timer event");
                    return;
                }
                BootStrapper.AlarmPollingNotAllowed = true;
                // A pending retry turns this tick into a full fresh fetch instead of an
                // incremental one.
                if (BootStrapper.IsRetryRequested)
                {
                    Logger.Verbose("starting a fresh getalarmevents ......");
                    ExecutePullToRefresh();
                    BootStrapper.IsRetryRequested = false;
                }
                else
                {
                    // The incremental request runs on a new thread so the tick returns at once;
                    // its response reaches ReceivedGetAlarmEventsResponse on that thread.
                    new System.Threading.Thread(() => {
                        AlarmBusiness.GetUpdatedAlarmEvents(ReceivedGetAlarmEventsResponse);
                    }).Start();
                }
            }
        }

        /// <summary>
        /// Returns true after forcing a fresh refresh, which happens only in the foreground, after
        /// the last refresh finished, and with more than five minutes since PollStartedTime. For
        /// example, a gap of 5 min 1 s triggers it. Duration() makes the gap absolute, so a clock
        /// moved back by over five minutes also triggers it.
        /// </summary>
        private bool ResetPollingFlagIfNecessary()
        {
            if (!BootStrapper.ApplicationInBackground)
            {
                if (IsRefreshComplete)
                {
                    if (DateTime.Now.Subtract(PollStartedTime).Duration() > TimeSpan.FromMinutes(5))
                    {
                        PollStartedTime = DateTime.Now;
                        Logger.Warning("More than 5 min over. Forcing Refresh Action...");
                        ExecutePullToRefresh();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the display list as active, reset and acknowledged sections, each preceded by a
        /// header only if it is non-empty. For example, 2 active, 0 reset and 1 acknowledged give 5
        /// rows: header, 2 alarms, header, 1 alarm. The active header shows e.AlarmCount; the other
        /// two show their list sizes, read before the header is inserted.
        /// </summary>
        private List<AlarmEventModel> GetCombinedListWithHeaders(UIResponseArgs e)
        {
            var combinedList = new List<AlarmEventModel>();
            ClearAllCategories();
            ListOfAlarms.AddRange(e.AlarmContainer.NormalAlarms);
            if (ListOfAlarms.Count > 0)
            {
                var headerObject = new AlarmEventModel(ModelType.AlarmHeader, AlarmState.Alarm, this.Resources.GetString(Resource.String.AlarmTitle) + " (" + e.AlarmCount + ")");
                ListOfAlarms.Insert(0, headerObject);
            }
            ListOfResetAlarms.AddRange(e.AlarmContainer.ResetAlarms);
            if (ListOfResetAlarms.Count > 0)
            {
                var headerObject = new AlarmEventModel(ModelType.AlarmHeader, AlarmState.Reset, this.Resources.GetString(Resource.String.ResetTitle) + " (" + ListOfResetAlarms.Count + ")");
                ListOfResetAlarms.Insert(0, headerObject);
            }
            ListOfAcknowledgedAlarms.AddRange(e.AlarmContainer.AcknowledgedAlarms);
            if (ListOfAcknowledgedAlarms.Count > 0)
            {
                var headerObject = new AlarmEventModel(ModelType.AlarmHeader, AlarmState.Acknowledged, this.Resources.GetString(Resource.String.AcknowlegdedTitle) + " (" + ListOfAcknowledgedAlarms.Count + ")");
                ListOfAcknowledgedAlarms.Insert(0, headerObject);
            }

            ListOfAlarms.AddRange(ListOfResetAlarms);
            ListOfAlarms.AddRange(ListOfAcknowledgedAlarms);

            // Null entries are skipped, and every remaining item is cast to AlarmEventModel.
            foreach (BaseModel item in ListOfAlarms)
            {
                if (item != null)
                {
                    combinedList.Add((AlarmEventModel)item);
                }
            }
            // The field and the returned list are the same object, which the caller stores in
            // CompleteList.
            concatenatedList = combinedList;
            return concatenatedList;

        }

        private void ClearAllCategories()
        {
            ListOfAlarms.Clear();
            ListOfResetAlarms.Clear();
            ListOfAcknowledgedAlarms.Clear();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // On tablets the host layout is resized first, so the list can fill the area.
            if (BootStrapper.IsTablet)
            {
                RetainListView();
            }
            // When a saved state exists, the rootView inflated earlier is returned again, if there is one.
            if (savedInstanceState == null || rootView == null)
            {
                rootView = inflater.Inflate(Resource.Layout.list_fragment, container, false);
            }
            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Looked up in the activity, not in the inflated view, so the swipe layout belongs to
            // the host layout.
            RefreshControl = Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.RefreshControl);

            AlarmListView = ListView;
            AlarmListView.SetOnScrollListener(this);
            // The adapter needs the ListView so it can disable it while a tapped row is
            // highlighted.
            alarmItemsListAdapter.AlarmListView = ListView;
            RegisterForContextMenu(ListView);
        }

        /// <summary>
        /// Set while the acknowledge menu is open and cleared in onContextMenuClosed; while set,
        /// responses do not redraw.
        /// </summary>
        bool IsContextMenuBeingShown = false;
        /// <summary>
        /// False from a fresh request until every page has arrived. It starts false, so timer ticks
        /// before the first complete response request nothing.
        /// </summary>
        bool IsRefreshComplete;
        /// <summary>
        /// The menu is filled only for rows whose view does not have exactly one child and whose
        /// alarm is not acknowledged. Opening it also blocks polling until it closes.
        /// </summary>
        public override void OnCreateContextMenu(IContextMenu menu, View view, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, view, menuInfo);
            var adapterMenuInfo = menuInfo as AdapterView.AdapterContextMenuInfo;
            if ((adapterMenuInfo.TargetView as RelativeLayout).ChildCount != 1 && alarmItemsListAdapter.Data[adapterMenuInfo.Position].State != AlarmState.Acknowledged)
            {
                IsContextMenuBeingShown = true;
                BootStrapper.AlarmPollingNotAllowed = true;
                menu.SetHeaderTitle(alarmItemsListAdapter.Data[adapterMenuInfo.Position].Message);
                menu.Add(ResourceStringConstants.ACKNOWLEDGE);

            }
        }

        /// <summary>
        /// Stops the spinner and saves the scroll position before the view is torn down; the
        /// retained fragment restores it onto the new view in OnResume.
        /// </summary>
        public override void OnDestroyView()
        {
            if (RefreshControl != null)
            {
                RefreshControl.Refreshing = false;
            }
            stateOfScrollPosition = ListView.OnSaveInstanceState();

            base.OnDestroyView();

        }

        AlarmEventModel AlarmToAcknowledge;
        /// <summary>
        /// Polling is stopped before the lists and adapter are set to null, so ticks after this do
        /// not reach the cleared fields.
        /// </summary>
        public override void OnDestroy()
        {
            AlarmBusiness.StopAlarmPolling();
            concatenatedList = null;
            CompleteList = null;
            alarmItemsListAdapter = null;
            ListOfAlarms = null;
            ListOfAcknowledgedAlarms = null;
            ListOfResetAlarms = null;
            if (waitForFirstPage != null)
            {
                waitForFirstPage.Cancel();
            }
            base.OnDestroy();

        }

        /// <summary>
        /// Drops the clear item from the shared menu and adds the refresh item.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

            base.OnCreateOptionsMenu(menu, inflater);
            menu.RemoveItem(Resource.Id.menu_clearbutton);
            inflater.Inflate(Resource.Menu.pulltorefresh, menu);

        }

        /// <summary>
        /// Releases the polling block only if the last fresh refresh has finished; otherwise the
        /// response handler releases it when paging completes. Redraws are allowed again either
        /// way.
        /// </summary>
        public void onContextMenuClosed(IMenu menu)
        {
            if (IsRefreshComplete)
            {
                BootStrapper.AlarmPollingNotAllowed = false;
            }
            IsContextMenuBeingShown = false;
        }

        /// <summary>
        /// Acknowledges the long-pressed alarm by its id. The response handler only logs, so the
        /// row changes state only when a later poll returns it as acknowledged.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            var info = (AdapterView.AdapterContextMenuInfo)item.MenuInfo;
            // The position indexes the rows on screen, which CompleteList may already be newer than.
            AlarmToAcknowledge = alarmItemsListAdapter.Data[info.Position];
            Logger.Verbose("acknowledge request sent");
            if (AlarmToAcknowledge.Acknowledgeable)
            {
                AlarmBusiness.AcknowledgeAlarms(new object[] { AlarmToAcknowledge.IdForAcknowledge }, ReceivedAcknowledgeAlarmsResponse);
            }
            else
            {
                ShowToastMessage(ResourceStringConstants.NOT_ACKNOWLEDGABLE);
            }
            return base.OnContextItemSelected(item);
        }

        private void ReceivedAcknowledgeAlarmsResponse(object sender, UIResponseArgs e)
        {
            Logger.Verbose("acknowledge response received");
        }

        /// <summary>
        /// The refresh menu item works like a swipe and shows the spinner. If a refresh is already
        /// running, only the spinner changes, and it stops when paging completes.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.refresh:
                    ExecutePullToRefresh();
                    if (RefreshControl != null)
                    {
                        RefreshControl.Refreshing = true;
                    }
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Stores the tapped row for OnResume and for the adapter, then redraws so the row is
        /// painted highlighted.
        /// </summary>
        private void RetainHighlight(int position)
        {
            PositionBeforeExit = position;
            alarmItemsListAdapter.PositionOfItemSelected = position;

            Activity.RunOnUiThread(() =>
                                       {
                                           alarmItemsListAdapter.NotifyDataSetChanged();
                                       });
        }

        /// <summary>
        /// Positions past the end, null entries and header rows are ignored. An alarm row is
        /// highlighted, serialized to JSON for the detail activity, and the scroll position is
        /// saved for the return.
        /// </summary>
        public override void OnListItemClick(ListView l, View v, int position, long id)
        {

            if (alarmItemsListAdapter.Data.Count <= position || alarmItemsListAdapter.Data[position] == null)
            {
                return;
            }
            var selectedModel = alarmItemsListAdapter.Data[position];
            if (selectedModel.ModelType != ModelType.AlarmHeader)
            {
                RetainHighlight(position);
                Intent intent = new Intent(Activity, typeof(AlarmDetailActivity));
                string serializedData = JsonSerializer<AlarmEventModel>.Serialize(selectedModel);
                intent.PutExtra(ArgumentConstants.SELECTED_ITEM, serializedData);
                StartActivity(intent);
                stateOfScrollPosition = ListView.OnSaveInstanceState();
            }
        }

        /// <summary>
        /// Makes the refresh layout fill its parent and shrinks the profile view to zero size,
        /// giving the whole area to the alarm list.
        /// </summary>
        private void RetainListView()
        {
            var refreshLayout = Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.RefreshControl);

            refreshLayout.LayoutParameters =
                new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            var profileRootView = Activity.FindViewById<FrameLayout>(Resource.Id.ProfileRootView);
            profileRootView.LayoutParameters = new LinearLayout.LayoutParams(0, 0);
        }

        private void ShowToastMessage(string message)
        {
            Toast.MakeText(Activity, message, ToastLength.Short).Show();
        }
    }
}
