/*
 * Shows the current alarms in three lists (active, acknowledged and reset) and keeps them fresh by
 * polling through AlarmBusiness. OnCreate starts a fresh request behind a modal progress dialog,
 * and a timeout opens NetworkAlertActivity if the dialog is still up when the timeout ends. After
 * that, timer ticks in PollAlarms ask for updates. Every response goes through
 * ReceivedGetAlarmEventsResponse, which rebuilds the lists, updates the counts and, when nothing
 * blocks it, sorts the lists and pushes them to the adapters on the UI thread. IsRefreshComplete
 * and BootStrapper.AlarmPollingNotAllowed keep requests from overlapping. Rows picked in the
 * active and reset lists are sent together by the acknowledge button, and the next alarm response
 * clears those picks.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.Graphics;

using Obmedor.Core;
using Obmedor.Core.Droid;

using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using System.Linq;
using System.Threading;
using EVVOVEL.Common.Args;
using EVVOVEL.Common;
using Obmedor.Core.WebService;

namespace EVVOVEL.Droid
{
	/// <summary>
	/// One fragment holds all three lists, adapters and selections. It listens to scroll, click and
	/// long-click events on the three ListViews and to taps on the three section buttons. On phones
	/// only one list is expanded at a time; on tablets any number can be expanded.
	/// </summary>
	public class NewAlarmBaseFragment : Fragment, IRefreshView, AbsListView.IOnScrollListener, View.IOnClickListener, AdapterView.IOnItemLongClickListener
	{
		#region Global Variables

		/// <summary>
		/// Raw entries copied from the last AlarmContainerModel. GetCombinedListWithHeaders clears
		/// and refills them on every response.
		/// </summary>
		private List<BaseModel> ListOfAlarms = new List<BaseModel>();
		private List<BaseModel> ListOfResetAlarms = new List<BaseModel>();
		private List<BaseModel> ListOfAcknowledgedAlarms = new List<BaseModel>();
		/// <summary>
		/// Non-null alarms that get sorted and handed to the adapters. Each response replaces these
		/// fields with new List instances, so an adapter only sees new data when an Update*View
		/// method assigns its Data.
		/// </summary>
		private List<AlarmEventModel> CompleteListOfAlarms = new List<AlarmEventModel>();
		private List<AlarmEventModel> CompleteListOfResetAlarms = new List<AlarmEventModel>();
		private List<AlarmEventModel> CompleteListOfAcknowledgedAlarms = new List<AlarmEventModel>();
        List<AlarmEventModel> EmptyList = new List<AlarmEventModel>();

		/// <summary>
		/// IdForAcknowledge values picked in the active list. The adapter gets this same list
		/// instance through AlarmsToBeAcknowledged, so adding to it or clearing it also changes
		/// what the adapter marks.
		/// </summary>
		private List<string> alarmsToBeAcknowledged = new List<string>();
		/// <summary>
		/// Picked ids from the reset list. AcknowledgeButton_Click sends them in the same request
		/// as the active picks.
		/// </summary>
		private List<string> resetalarmsToBeAcknowledged = new List<string>();


        /// <summary>
        /// Container most recently passed to GetCombinedListWithHeaders. After a filter pass it is
        /// the filtered container, so UpdateCount(CurrentAlarmModel) counts only filtered alarms.
        /// </summary>
        AlarmContainerModel CurrentAlarmModel;
        IMenuItem filterMenu;
		View rootView;

		TextView TotalCountText;

		/// <summary>
		/// Row position saved by RetainHighlight before the detail screen opens. The value -1 means
		/// none. OnResume writes it back into an adapter and then resets it to -1.
		/// </summary>
		int PositionBeforeExit = -1;
		/// <summary>
		/// Time of the last timer tick that got past the watchdog. ResetPollingFlagIfNecessary
		/// forces a fresh load when this is more than five minutes old.
		/// </summary>
		DateTime PollStartedTime = DateTime.Now;

		/// <summary>
		/// Set by the acknowledge response. The next alarm response uses it as the signal to drop
		/// every pick and select-all state.
		/// </summary>
		bool IsAcknowledgeAlarmsReceived = false;
		/// <summary>
		/// ExecutePullToRefresh sets this to false. As a result, the first response that arrives
		/// afterwards rebuilds the lists but leaves the counts and adapters alone. Every response
		/// sets it back to true at the end.
		/// </summary>
		bool CanPollResponseUpdateView = true;

		/// <summary>
		/// Which of the three sections is expanded. OnCreate sets all three to false on phones, so
		/// phones start on the overview with three section buttons.
		/// </summary>
		public bool IsAlarmListExpanded = true;
		public bool IsAckListExpanded = true;
		public bool IsResetListExpanded = true;

		int TotalAlarmCount = 0;
		int ActiveCount = 0;
		int AcknowledgeCount = 0;
		int ResetAlarmCount = 0;

		/// <summary>
		/// Values passed to EnableDisableAcknowledgeButton(int) to choose which pick list decides
		/// the button state.
		/// </summary>
		private const int AlarmGroup = 0;
		private const int ResetGroup = 1;

		/// <summary>
		/// Sort direction for each list. It flips on each tap of a column header, and
		/// UpdateAlarmView reuses it to apply the last sort again to fresh data.
		/// </summary>
		bool IsDescendingOrderActive = false;
		bool IsDescendingOrderAck = false;
		bool IsDescendingOrderReset = false;

		/// <summary>
		/// Text of the column header last tapped for each list. It stays null until the first tap,
		/// so SortListAndReload returns without sorting.
		/// </summary>
		string headerTextActive;
		string headerTextAck;
		string headerTextReset;

		RelativeLayout AlarmCollapsableButton;
		RelativeLayout AcknowledgeCollapsableButton;
		RelativeLayout ResetCollapsableButton;

		Button AlarmCountButton;
		Button AcknowledgeCountButton;
		Button ResetCountButton;
		Button AcknowledgeButton;

		Color AlarmBackgroundColor;
		Color AlarmTextColor;
		Color ResetAlarmBackgroundColor;
		Color ResetAlarmTextColor;
		Color AcknowledgedAlarmBackgroundColor;
		Color AcknowledgedAlarmTextColor;

		NewAlarmsItemsListAdapter alarmItemsListAdapter;
		NewAlarmsItemsListAdapter acknowledgeItemsListAdapter;
		NewAlarmsItemsListAdapter resetItemsListAdapter;

		ScrollChildSwipeRefreshLayout RefreshControl;

		/// <summary>
		/// Scroll states saved in OnDestroyView and OnItemLongClick. They are restored in OnResume
		/// and after each full view update, so polling does not move the user back to the top.
		/// </summary>
		IParcelable stateOfAlarmScrollPosition = null;
		IParcelable stateOfAckScrollPosition = null;
		IParcelable stateOfResetScrollPosition = null;

		/// <summary>
		/// Modal dialog shown during the first load and during acknowledgement. Its IsShowing value
		/// is the timeout's signal that no response has arrived yet.
		/// </summary>
		private ProgressDialog waitForFirstPage = null;

		ListView AlarmListView;
		ListView AckListView;
		ListView ResetListView;

		/// <summary>
		/// True while a list is moving. A response that arrives then still updates the counts but
		/// skips the sort and adapter reload.
		/// </summary>
		bool IsScrolling = false;
		bool IsContextMenuBeingShown = false;
		/// <summary>
		/// Starts false and becomes true only when a response arrives with paging complete. Until
		/// then, timer ticks and pull-to-refresh do nothing.
		/// </summary>
		bool IsRefreshComplete = false;
		/// <summary>
		/// Select-all toggles for the active and reset lists. A first tap selects and a second tap
		/// clears, whatever the user picked by hand in between.
		/// </summary>
		bool  isAlarmSelectAll;
		bool  isResetSelectAll;

		LinearLayout AlarmView;
		LinearLayout AckView;
		LinearLayout ResetView;

        /// <summary>
        /// Each call shows a new non-cancelable dialog with the ActivityWaiting layout and stores
        /// it in waitForFirstPage. The next alarm response, OnActivityResult, a header tap or
        /// OnDestroy cancels it.
        /// </summary>
        private void InstantiateProgressDialog()
        {
			waitForFirstPage = ProgressDialog.Show(Activity, null, "");
			waitForFirstPage.SetContentView(Resource.Layout.ActivityWaiting);
			waitForFirstPage.SetCancelable(false);
			waitForFirstPage.SetCanceledOnTouchOutside(false);
		}
		#endregion

		#region Life Cycle Events

		/// <summary>
		/// RetainInstance keeps this instance, with its lists, adapters and rootView, across
		/// configuration changes. GetFreshAlarmsRequestWithTimeout is called before the dialog
		/// exists, but as an async method it runs only until its Task.Delay. It reads
		/// waitForFirstPage after the delay, once InstantiateProgressDialog has run. The adapters
		/// start on the initially empty lists.
		/// </summary>
		public override void OnCreate(Bundle savedInstanceState)
		{
			RetainInstance = true;

            var vars = Arguments;

            // Clears the global alert flags so that a failure in this first load can raise the
            // network alert again.
            BootStrapper.IsAlertViewVisible = false;
			BootStrapper.IsRetryRequested = false;

            GetFreshAlarmsRequestWithTimeout();
            alarmItemsListAdapter = new NewAlarmsItemsListAdapter(Activity, Resource.Layout.WeekDayListItem, CompleteListOfAlarms);
			acknowledgeItemsListAdapter = new NewAlarmsItemsListAdapter(Activity, Resource.Layout.WeekDayListItem, CompleteListOfAcknowledgedAlarms);
			resetItemsListAdapter = new NewAlarmsItemsListAdapter(Activity, Resource.Layout.WeekDayListItem, CompleteListOfResetAlarms);

            InstantiateProgressDialog();

            // Registers PollAlarms as the timer callback. Its ticks are ignored until the first
            // complete response sets IsRefreshComplete.
            AlarmBusiness.StartAlarmPolling(PollAlarms);
			SetHasOptionsMenu(true);

			// Colours come from BootStrapper strings through Color.ParseColor, which throws if a
			// string is not a colour it can parse. They are applied to the count buttons in
			// OnViewCreated.
			AlarmBackgroundColor = Color.ParseColor(BootStrapper.AlarmBackgroundColor);
			AlarmTextColor = Color.ParseColor(BootStrapper.AlarmTextColor);

			ResetAlarmBackgroundColor = Color.ParseColor(BootStrapper.ResetAlarmBackgroundColor);
			ResetAlarmTextColor = Color.ParseColor(BootStrapper.ResetAlarmTextColor);

			AcknowledgedAlarmBackgroundColor = Color.ParseColor(BootStrapper.AcknowledgedAlarmBackgroundColor);
			AcknowledgedAlarmTextColor = Color.ParseColor(BootStrapper.AcknowledgedAlarmTextColor);

            if (!BootStrapper.IsTablet)
            {
                IsAlarmListExpanded = false;
                IsAckListExpanded = false;
                IsResetListExpanded = false;
            }
            base.OnCreate(savedInstanceState);
		}

        /// <summary>
        /// async void, so the caller does not wait. It blocks timer polls by setting
        /// AlarmPollingNotAllowed, asks for a fresh load, then waits BootStrapper.timeoutDuration.
        /// If the dialog is still showing and no alert is visible, it opens NetworkAlertActivity
        /// for a result with a ClientTimeOut response. OnActivityResult handles the reply.
        /// </summary>
        private async void GetFreshAlarmsRequestWithTimeout()
        {
            BootStrapper.AlarmPollingNotAllowed = true;
            AlarmBusiness.GetFreshAlarmEvents(ReceivedGetAlarmEventsResponse);

            //Delay for the timeout duration
            await Task.Delay(BootStrapper.timeoutDuration);

            //Iisolate operations interacting with the view heirarchy
            bool waitForFirstPageShown = false;
            // If the response came in time, ReceivedGetAlarmEventsResponse has already cancelled
            // the dialog, IsShowing is false and nothing more happens.
            if (waitForFirstPage.IsShowing)
            {
                waitForFirstPageShown = true;
            }
            if (waitForFirstPageShown && !BootStrapper.IsAlertViewVisible)
            {
                Intent i = new Intent(Activity, typeof(NetworkAlertActivity));
                var responseArgs = new UIResponseArgs(ResponseCode.ClientTimeOut); //default case
                i.PutExtra(ArgumentConstants.UIRESPONSE, JsonSerializer<UIResponseArgs>.Serialize(responseArgs));

                StartActivityForResult(i, ArgumentConstants.ALERTRESPONSECODE);
            }
        }

        /// <summary>
        /// Handles only the reply from the timeout alert. An Ok reply with SETRESULT equal to
        /// "ContinueBeforLoad" dismisses the waiting dialog while the load goes on. Any non-Ok
        /// reply dismisses it too. An Ok reply with any other value leaves it showing.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == ArgumentConstants.ALERTRESPONSECODE)
            {
                if (resultCode == Result.Ok)
                {
                    // The static string.Equals returns false when the extra is missing, rather
                    // than throwing.
                    if (string.Equals(data.GetStringExtra(ArgumentConstants.SETRESULT), "ContinueBeforLoad"))
                    {
                        if (waitForFirstPage != null)
                        {
                            waitForFirstPage.Cancel();
                        }
                    }
                }
                else
                {
                    if (waitForFirstPage != null)
                    {
                        waitForFirstPage.Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// When the view has been recreated, the ListViews found in OnViewCreated are new, so the
        /// retained adapters are attached to them again. The layout weights are applied again, the
        /// highlight and scroll positions are restored, and any user filter is applied.
        /// </summary>
        public override void OnResume()
		{
			SetExpandStateForThreeViews();

			if (alarmItemsListAdapter != null)
			{
				AlarmListView.Adapter = alarmItemsListAdapter;
			}

			if (acknowledgeItemsListAdapter != null)
			{
				AckListView.Adapter = acknowledgeItemsListAdapter;
			}

			if (resetItemsListAdapter != null)
			{
				ResetListView.Adapter = resetItemsListAdapter;
			}

			// Chooses the first adapter with a selected row, checking active, then acknowledged,
			// then reset; reset is the fallback. PositionBeforeExit is then written into it, so -1
			// clears the highlight unless a long-click stored a row before the detail screen
			// opened.
			NewAlarmsItemsListAdapter listAdapter;
			if (alarmItemsListAdapter.PositionOfItemSelected != -1)
			{
				listAdapter = alarmItemsListAdapter;
			}
			else if (acknowledgeItemsListAdapter.PositionOfItemSelected != -1)
			{
				listAdapter = acknowledgeItemsListAdapter;
			}
			else
			{
				listAdapter = resetItemsListAdapter;
			}

			listAdapter.PositionOfItemSelected = PositionBeforeExit;
			listAdapter.InvokeHighlightHandler = true;


			// Restores the scroll states saved when the view was destroyed or when the detail
			// screen was opened.
			if (stateOfAlarmScrollPosition != null)
			{
				AlarmListView.OnRestoreInstanceState(stateOfAlarmScrollPosition);
			}
			if (stateOfAckScrollPosition != null)
			{
				AckListView.OnRestoreInstanceState(stateOfAckScrollPosition);
			}
			if (stateOfResetScrollPosition != null)
			{
				ResetListView.OnRestoreInstanceState(stateOfResetScrollPosition);
			}
			// Reset here so a later resume does not apply the same highlight again.
			PositionBeforeExit = -1;
			// Runs on every resume, so returning from the FilterAlarms screen with the filter
			// turned on filters the lists at that point.
			FilterAlarmsIfNecessary();


			base.OnResume();
		}

		/// <summary>
		/// Does nothing while an earlier fresh load is still unfinished, so repeated refresh
		/// requests are dropped. It blocks timer polls and clears IsRefreshComplete until a
		/// response with paging complete arrives.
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
        /// True only when neither paging reference points at more data, meaning each is null, empty
        /// or "0". For example, "0" with null gives true, while any other value such as "5" gives
        /// false and keeps IsRefreshComplete unset.
        /// </summary>
        bool IsPagingComplete()
        {
            return (string.IsNullOrEmpty(AlarmBusiness.AlarmMoreDataRef) || AlarmBusiness.AlarmMoreDataRef == "0") &&
                (string.IsNullOrEmpty(AlarmBusiness.UpdatedAlarmMoreDataRef) || AlarmBusiness.UpdatedAlarmMoreDataRef == "0");
        }

        /// <summary>
        /// Single handler for fresh and updated alarm responses. Updated requests are started from
        /// a worker thread in PollAlarms, so UI work here goes through RunOnUiThread. Any response
        /// closes the waiting dialog. Only a response with paging complete reopens polling and
        /// stops the refresh spinners.
        /// </summary>
        void ReceivedGetAlarmEventsResponse(object sender, UIResponseArgs e)
        {
            Logger.Verbose("Received Alarm Update with status: " + e.Status);
            if (waitForFirstPage.IsShowing)
            {
                waitForFirstPage.Cancel();
            }
            if (IsPagingComplete())
            {
                IsRefreshComplete = true;

                // Polling stays blocked while the app is in the background, so ticks then do
                // nothing.
                if (!BootStrapper.ApplicationInBackground)
                {
                    BootStrapper.AlarmPollingNotAllowed = false;
                }

                Activity.RunOnUiThread(() =>
                {
                    // The IsDetached check keeps the spinners from being touched when the fragment
                    // has already left its activity. The code assumes the host is a
                    // CustomSystemAlarmActivity.
                    if (RefreshControl != null && !IsDetached)
                    {
                        RefreshControl.Refreshing = false;
                        ((CustomSystemAlarmActivity)Activity).PullToRefresh.Refreshing = false;
                    }
                });
            }

            // A null container marks a failed response. A second alert is not shown while one is
            // visible or while AlarmBusiness reports a refresh is needed. The flag is set even
            // when the app is in the background and no alert starts, so later failures in this
            // method stay silent while the flag stays set.
            if (e.AlarmContainer == null)
            {
                Logger.Warning("e.AlarmContainer is Null. NeedsRefresh:" + AlarmBusiness.UpdatedAlarmNeedsRefresh.ToString());

                if (BootStrapper.IsAlertViewVisible || AlarmBusiness.UpdatedAlarmNeedsRefresh)
                {
                    // If the alert view is already being shown or refresh is necessary do nothing..
                    return;
                }

                BootStrapper.IsAlertViewVisible = true;
                if (!BootStrapper.ApplicationInBackground && BootStrapper.HasLoggedIn)
                {
                    var serializedMessage = JsonSerializer<UIResponseArgs>.Serialize(e);

                    Intent i = new Intent(Activity, typeof(NetworkAlertActivity));
                    i.PutExtra(ArgumentConstants.UIRESPONSE, serializedMessage);

                    StartActivity(i);
                }
                return;
            }

            // On success while an alert is up, NetworkAlertActivity is started again with ClearTop
            // and no UIRESPONSE extra. This brings any existing instance forward with the new
            // intent.
            if (BootStrapper.IsAlertViewVisible)
            {
                Intent i = new Intent(Activity, typeof(NetworkAlertActivity));
                i.SetFlags(ActivityFlags.ClearTop);
                StartActivity(i);
            }

            // After an acknowledgement, all picks are dropped in both the fragment and the
            // adapters, because the acknowledged ids no longer need a choice.
            if (IsAcknowledgeAlarmsReceived)
            {
                IsAcknowledgeAlarmsReceived = false;

                alarmsToBeAcknowledged.Clear();
                resetalarmsToBeAcknowledged.Clear();

                alarmItemsListAdapter.AlarmsToBeAcknowledged.Clear();
                resetItemsListAdapter.AlarmsToBeAcknowledged.Clear();

                isAlarmSelectAll = false;
                isResetSelectAll = false;

            }

            // The lists are rebuilt on every successful response, even when the view update below
            // is skipped. The next UpdateAlarmView or select-all therefore always works on the
            // latest data.
            GetCombinedListWithHeaders(e.AlarmContainer);

            // The counts and lists shown on screen change only when no context menu is open, no
            // refresh has just started and the activity is in the foreground. The reload is
            // skipped during scrolling, and a later response fills the gap.
            if (!IsContextMenuBeingShown && CanPollResponseUpdateView)
            {
                if (!BootStrapper.ActivityInBackground)
                {
                    UpdateCount(e.AlarmContainer);
                    if (!IsScrolling)
                    {
                        UpdateAlarmView();
                    }
                }
            }

            CanPollResponseUpdateView = true;
        }

        /// <summary>
        /// Writes the cached counts into the views found again after recreation, without needing a
        /// container.
        /// </summary>
        void UpdateCountOnResume()
		{
			TotalCountText.SetText(TotalAlarmCount.ToString(), TextView.BufferType.Normal);
			AlarmCountButton.SetText(ActiveCount.ToString(), TextView.BufferType.Normal);
			AcknowledgeCountButton.SetText(AcknowledgeCount.ToString(), TextView.BufferType.Normal);
			ResetCountButton.SetText(ResetAlarmCount.ToString(), TextView.BufferType.Normal);
		}

		/// <summary>
		/// The total is normal plus acknowledged plus reset. For example, 3, 2 and 5 give a tab
		/// title of the alarm title followed by " (3/10)" and a total of 10. The cached fields are
		/// set inside the UI post, and any failure there, such as a missing tab, is logged.
		/// </summary>
		void UpdateCount(AlarmContainerModel alarmContainer)
		{
			int totalCount = alarmContainer.NormalAlarms.Count +
							 alarmContainer.AcknowledgedAlarms.Count +
							 alarmContainer.ResetAlarms.Count;

			Activity.RunOnUiThread(() =>
			{
				try
				{
					Activity.ActionBar.GetTabAt((int)TabIndex.Alarm).SetText(Resources.GetString(Resource.String.alarm_Tab_alarmTitle) + " (" + alarmContainer.NormalAlarms.Count + "/" + totalCount + ")");

					TotalAlarmCount = totalCount;
					ActiveCount = alarmContainer.NormalAlarms.Count;
					ResetAlarmCount = alarmContainer.ResetAlarms.Count;
					AcknowledgeCount = alarmContainer.AcknowledgedAlarms.Count;

					TotalCountText.SetText(TotalAlarmCount.ToString(), TextView.BufferType.Normal);
					AlarmCountButton.SetText(ActiveCount.ToString(), TextView.BufferType.Normal);
					AcknowledgeCountButton.SetText(AcknowledgeCount.ToString(), TextView.BufferType.Normal);
					ResetCountButton.SetText(ResetAlarmCount.ToString(), TextView.BufferType.Normal);

				}
				catch (System.Exception ex)
				{
					Logger.Error(ex.Message);
				}
			});
		}

		/// <summary>
		/// The adapter data is replaced and announced in the same UI-thread post, so the ListView
		/// never reads the new list before being told it changed.
		/// </summary>
		void UpdateActiveAlarmView()
		{
			Activity.RunOnUiThread(() =>
			{
				alarmItemsListAdapter.Data = CompleteListOfAlarms;
				alarmItemsListAdapter.NotifyDataSetChanged();
			});
		}

		void UpdateResetAlarmView()
        {
			Activity.RunOnUiThread(() =>
			{
				resetItemsListAdapter.Data = CompleteListOfResetAlarms;
				resetItemsListAdapter.NotifyDataSetChanged();
			});
		}


		void UpdateAckAlarmView()
		{
			Activity.RunOnUiThread(() =>
			{
				acknowledgeItemsListAdapter.Data = CompleteListOfAcknowledgedAlarms;
				acknowledgeItemsListAdapter.NotifyDataSetChanged();
			});
		}

		/// <summary>
		/// Sorts each list again with its last header and direction before pushing it, so fresh
		/// data keeps the user's order. A list with no header tapped yet keeps the order it was
		/// received in. The exception handler also catches a failed priority parse.
		/// </summary>
		public void UpdateAlarmView()
		{
			Logger.Verbose("UPDATING ALARM TAB.....UPDATING ALARM TAB.....UPDATING ALARM TAB.....");

            try
            {
                SortListAndReload(headerTextActive, IsDescendingOrderActive, ref CompleteListOfAlarms);
                UpdateActiveAlarmView();

                SortListAndReload(headerTextAck, IsDescendingOrderAck, ref CompleteListOfAcknowledgedAlarms);
                UpdateAckAlarmView();

                SortListAndReload(headerTextReset, IsDescendingOrderReset, ref CompleteListOfResetAlarms);
                UpdateResetAlarmView();

                // RunOnUiThread runs at once on the UI thread and otherwise queues in call order,
                // so the scroll restore always follows the three adapter updates.
                Activity.RunOnUiThread(() => {
                    RestoreListScrollPosition();
                });
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

		void RestoreListScrollPosition()
		{
			if (stateOfAlarmScrollPosition != null)
			{
				AlarmListView.OnRestoreInstanceState(stateOfAlarmScrollPosition);
			}
			if (stateOfAckScrollPosition != null)
			{
				AckListView.OnRestoreInstanceState(stateOfAckScrollPosition);
			}
			if (stateOfResetScrollPosition != null)
			{
				ResetListView.OnRestoreInstanceState(stateOfResetScrollPosition);
			}
		}

		/// <summary>
		/// The tapped column's parent LinearLayout id (alarm_column_1, 2 or 3) identifies the list,
		/// and the column text is matched against the sort constants. Because the flag flips before
		/// sorting, the first tap on a list sorts descending and the second sorts ascending. The
		/// header text is stored even when it matches no constant.
		/// </summary>
		void SortBasedonHeader(object sender, EventArgs e)
		{
			int headerid=((sender as View).Parent as LinearLayout).Id;
			string text = (sender as TextView).Text;
			if (headerid == Resource.Id.alarm_column_1)
			{
				IsDescendingOrderActive = !IsDescendingOrderActive;
				this.headerTextActive = text;
				SortListAndReload(text, IsDescendingOrderActive, ref CompleteListOfAlarms);
				UpdateActiveAlarmView();
			}
			else if (headerid == Resource.Id.alarm_column_2)
			{
				IsDescendingOrderAck = !IsDescendingOrderAck;
				this.headerTextAck = text;
				SortListAndReload(text, IsDescendingOrderAck, ref CompleteListOfAcknowledgedAlarms);
				UpdateAckAlarmView();
			}
			else if (headerid == Resource.Id.alarm_column_3)
			{
				IsDescendingOrderReset = !IsDescendingOrderReset;
				this.headerTextReset = text;
				SortListAndReload(text, IsDescendingOrderReset, ref CompleteListOfResetAlarms);
				UpdateResetAlarmView();
			}
            // A header tap also dismisses any waiting dialog that is still open.
            if (waitForFirstPage.IsShowing)
            {
                waitForFirstPage.Cancel();
            }

        }

		/// <summary>
		/// Replaces AlarmList through ref with a new ordered list, leaving the old instance
		/// untouched. Text that matches no constant leaves the list as it is. In PLINQ, ToList
		/// after OrderBy keeps the sorted order.
		/// </summary>
		public void SortListAndReload(string HeaderText, bool IsDescendingOrder, ref List<AlarmEventModel> AlarmList)
		{
			if (string.IsNullOrEmpty(HeaderText)) { return; } //Fix BT-435 - check if Header text is empty string

			// Priority is compared as an integer, so "9" sorts before "10" in ascending order. A
			// non-numeric priority makes int.Parse throw, and PLINQ wraps that in an
			// AggregateException.
			if (HeaderText == CyvoVo.ResourceStringConstants.PRIORITY)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => int.Parse(o.Priority)).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => int.Parse(o.Priority)).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.TIMESTAMP)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o.TimeStampTransition).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o.TimeStampTransition).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.SOURCENAME)
			{
				// Source name and alarm text compare whole models through AlphanumComparatorFast,
				// with SortType choosing the field. The other columns use the default ordering of
				// the property's own type.
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o, new AlphanumComparatorFast(SortType.AlarmSourceName)).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o, new AlphanumComparatorFast(SortType.AlarmSourceName)).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.SOURCE)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o.SourceId).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o.SourceId).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.ALARMTEXT)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o, new AlphanumComparatorFast(SortType.AlarmMessage)).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o, new AlphanumComparatorFast(SortType.AlarmMessage)).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.TRIGGEREDTIME)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o.TimeStampOccurance).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o.TimeStampOccurance).ToList();
				}
			}
			else if (HeaderText == CyvoVo.ResourceStringConstants.CATEGORY)
			{
				if (IsDescendingOrder)
				{
					AlarmList = AlarmList.AsParallel().OrderByDescending(o => o.Type).ToList();
				}
				else
				{
					AlarmList = AlarmList.AsParallel().OrderBy(o => o.Type).ToList();
				}
			}
		}

		public void OnScroll(AbsListView view, int firstVisibleItem,
						 int visibleItemCount, int totalItemCount)
		{

		}

		/// <summary>
		/// Idle is the only state treated as not scrolling, so touch scrolls and flings both hold
		/// back list reloads.
		/// </summary>
		public void OnScrollStateChanged(AbsListView view,
									ScrollState scrollState)
		{
			this.IsScrolling = scrollState != ScrollState.Idle;
		}

		/// <summary>
		/// Stops the current timer and starts again through StartAlarmPollingImmediate with the
		/// same PollAlarms callback.
		/// </summary>
		public void RestartPolling()
		{
			AlarmBusiness.StopAlarmPolling();
			AlarmBusiness.StartAlarmPollingImmediate(PollAlarms);
		}

		/// <summary>
		/// Timer callback. The steps run in order: the five-minute watchdog, recording the tick
		/// time, a network check, then the gates. Nothing is requested before the first complete
		/// load or while another request holds AlarmPollingNotAllowed. A pending retry, or a
		/// refresh AlarmBusiness asks for, turns the tick into a full fresh load. Otherwise an
		/// update is requested.
		/// </summary>
		private void PollAlarms(object sender, EventArgs e)
		{
			Logger.Verbose("Alarm Timer fired");

			if (ResetPollingFlagIfNecessary())
			{
				//View is in inactive state..Stopping the alarm polling..
				return;
			}

			//Always track poll states
			PollStartedTime = DateTime.Now;

			// With no network, the alert is shown only in the foreground after login and only when
			// no alert is already visible. The tick then ends without a request.
			if (!NetworkStatusInformation.IsConnectedToNetwork())
			{
				Logger.Warning("Not connected to network. No Alarm polling occured!");
				if (!BootStrapper.ApplicationInBackground && BootStrapper.HasLoggedIn && !BootStrapper.IsAlertViewVisible)
				{
					Intent i = new Intent(Activity, typeof(NetworkAlertActivity));
					var responseArgs = new UIResponseArgs(ResponseCode.NotConnectedToNetwork);
					i.PutExtra(ArgumentConstants.UIRESPONSE, JsonSerializer<UIResponseArgs>.Serialize(responseArgs));
					StartActivity(i);
				}
				return;
			}

			if (IsRefreshComplete)
			{
				if (BootStrapper.AlarmPollingNotAllowed)
				{
					Logger.Warning("Timer fired while polling...ignoring this Alarm timer event");
					return;  //Update is already in progress. 
				}


				// Claimed before either request starts, so a tick that arrives while this request
				// is still pending sees the flag and returns.
				BootStrapper.AlarmPollingNotAllowed = true;
				if (BootStrapper.IsRetryRequested || AlarmBusiness.UpdatedAlarmNeedsRefresh)
				{
					Logger.Verbose("starting a fresh getAlarmEvents ......");
					ExecutePullToRefresh();
					BootStrapper.IsRetryRequested = false;
				}
				else
				{
					// The update request is started on a new thread so the timer callback returns
					// at once. ReceivedGetAlarmEventsResponse clears the flag when the answer
					// arrives.
					Thread t = new Thread(() =>
					{
						AlarmBusiness.GetUpdatedAlarmEvents(ReceivedGetAlarmEventsResponse);
					});

					t.Start();
				}
			}
		}
		/// <summary>
		/// Returns true when it started a forced refresh, so PollAlarms stops for that tick. Every
		/// tick that passes this check updates PollStartedTime, so the check only trips when two
		/// ticks are more than five minutes apart, for example a tick six minutes after the
		/// previous one in the foreground.
		/// </summary>
		private bool ResetPollingFlagIfNecessary()
		{
			if (!BootStrapper.ApplicationInBackground && IsRefreshComplete)
			{
				if (DateTime.Now.Subtract(PollStartedTime).Duration() > new TimeSpan(0, 0, 5, 0))
				{
					PollStartedTime = DateTime.Now;
					Logger.Warning("More than 5 min over. Forcing Refresh Action...");
					ExecutePullToRefresh();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Despite its name, this adds no header rows. It copies each category from the container
		/// and keeps only the non-null entries. The foreach casts each BaseModel to
		/// AlarmEventModel; a null passes the cast and is skipped, while any other type throws
		/// InvalidCastException. The adapters keep their old lists until an Update*View method
		/// runs.
		/// </summary>
		public void GetCombinedListWithHeaders(AlarmContainerModel alarmContainer)
		{
			CurrentAlarmModel = alarmContainer;
			List<AlarmEventModel> Alarms = new List<AlarmEventModel>();
			List<AlarmEventModel> Acknowledged = new List<AlarmEventModel>();
			List<AlarmEventModel> Reset = new List<AlarmEventModel>();

			// The raw lists are cleared first, so a response replaces the earlier contents instead
			// of adding to them.
			ClearAllCategories();

			ListOfAlarms.AddRange(alarmContainer.NormalAlarms);
			ListOfResetAlarms.AddRange(alarmContainer.ResetAlarms);
			ListOfAcknowledgedAlarms.AddRange(alarmContainer.AcknowledgedAlarms);

			foreach (AlarmEventModel alarm in ListOfAlarms)
			{


				if (alarm != null)
				{
					Alarms.Add(alarm);
				}
			}

			foreach (AlarmEventModel acknowledged in ListOfAcknowledgedAlarms)
			{


				if (acknowledged != null)
				{
					Acknowledged.Add(acknowledged);
				}
			}

			foreach (AlarmEventModel r in ListOfResetAlarms)
			{

				if (r != null)
				{
					Reset.Add(r);
				}
			}

			CompleteListOfAlarms = Alarms;
			CompleteListOfAcknowledgedAlarms = Acknowledged;
			CompleteListOfResetAlarms = Reset;

		}
		private void ClearAllCategories()
		{
			ListOfAlarms.Clear();

			ListOfResetAlarms.Clear();

			ListOfAcknowledgedAlarms.Clear();
		}
		#endregion

		#region UI Events

		/// <summary>
		/// On tablets RetainListView changes the activity layout first. The root view is inflated
		/// when there is no saved state or no retained rootView, so with a saved bundle the retained
		/// rootView is returned again.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (BootStrapper.IsTablet)
			{
				RetainListView();
			}
			if (savedInstanceState == null || rootView == null)
			{
				rootView = inflater.Inflate(Resource.Layout.ActivityNewAlarms, container, false);
			}
			return rootView;
		}

		/// <summary>
		/// All seven header columns of each list share SortBasedonHeader. The handler tells the
		/// lists apart by the id of the column's parent and chooses the sort key by the column's
		/// text, not by the column id.
		/// </summary>
		private void AssignListenersToColumns()
		{
			TextView AlarmPriorityColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_1);
			TextView AlarmTimeStampColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_2);
			TextView AlarmSourceNameColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_3);
			TextView AlarmSourceIDColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_4);
			TextView AlarmTextColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_5);
			TextView AlarmTriggerTimeColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_6);
			TextView AlarmCategoryColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_1_col_7);
			AlarmPriorityColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmTimeStampColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmSourceNameColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmSourceIDColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmTextColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmTriggerTimeColumn.Click += new EventHandler(SortBasedonHeader);
			AlarmCategoryColumn.Click += new EventHandler(SortBasedonHeader);

			TextView AckPriorityColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_1);
			TextView AckTimeStampColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_2);
			TextView AckSourceNameColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_3);
			TextView AckSourceIDColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_4);
			TextView AckTriggerTimeColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_5);
			TextView AckAckDateTimeColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_6);
			TextView AckAckByColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_2_col_7);
			AckPriorityColumn.Click += new EventHandler(SortBasedonHeader);
			AckTimeStampColumn.Click += new EventHandler(SortBasedonHeader);
			AckSourceNameColumn.Click += new EventHandler(SortBasedonHeader);
			AckSourceIDColumn.Click += new EventHandler(SortBasedonHeader);
			AckTriggerTimeColumn.Click += new EventHandler(SortBasedonHeader);
			AckAckDateTimeColumn.Click += new EventHandler(SortBasedonHeader);
			AckAckByColumn.Click += new EventHandler(SortBasedonHeader);

			TextView ResetPriorityColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_1);
			TextView ResetTimeStampColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_2);
			TextView ResetSourceNameColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_3);
			TextView ResetSourceIDColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_4);
			TextView ResetTriggeredTimeColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_5);
			TextView ResetCategoryColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_6);
			TextView ResetResetDateTimeColumn = rootView.FindViewById<TextView>(Resource.Id.alarm_column_3_col_7);
			ResetPriorityColumn.Click += new EventHandler(SortBasedonHeader);
			ResetTimeStampColumn.Click += new EventHandler(SortBasedonHeader);
			ResetSourceNameColumn.Click += new EventHandler(SortBasedonHeader);
			ResetSourceIDColumn.Click += new EventHandler(SortBasedonHeader);
			ResetResetDateTimeColumn.Click += new EventHandler(SortBasedonHeader);
			ResetTriggeredTimeColumn.Click += new EventHandler(SortBasedonHeader);
			ResetCategoryColumn.Click += new EventHandler(SortBasedonHeader);
		}

		/// <summary>
		/// Looks up the controls and wires their events. The refresh layout and the three ListViews
		/// are found through the activity, not through rootView.
		/// </summary>
		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			AssignListenersToColumns();
			TotalCountText = rootView.FindViewById<TextView>(Resource.Id.alarm_count);

			AlarmCountButton = rootView.FindViewById<Button>(Resource.Id.ActiveAlarms);
			AcknowledgeCountButton = rootView.FindViewById<Button>(Resource.Id.AcknowledgeAlarms);
			ResetCountButton = rootView.FindViewById<Button>(Resource.Id.ResetAlarms);
			AcknowledgeButton = rootView.FindViewById<Button>(Resource.Id.AcknowledgeButton);
			AlarmCollapsableButton = rootView.FindViewById<RelativeLayout>(Resource.Id.alarm_alarmButton);
			AcknowledgeCollapsableButton = rootView.FindViewById<RelativeLayout>(Resource.Id.alarm_acknowledgeButton);
			ResetCollapsableButton = rootView.FindViewById<RelativeLayout>(Resource.Id.alarm_resetButton);
			AlarmCollapsableButton.SetOnClickListener(this);
			AcknowledgeCollapsableButton.SetOnClickListener(this);
			ResetCollapsableButton.SetOnClickListener(this);
			AcknowledgeButton.Click += AcknowledgeButton_Click;

			AlarmCountButton.Click += AlarmCountButton_Click;
			ResetCountButton.Click += ResetCountButton_Click;

			AlarmView = rootView.FindViewById<LinearLayout>(Resource.Id.alarm_alarmLayout);
			AckView = rootView.FindViewById<LinearLayout>(Resource.Id.alarm_acknowledgeLayout);
			ResetView = rootView.FindViewById<LinearLayout>(Resource.Id.alarm_resetLayout);
			RefreshControl = Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refreshControl);
			// Turns off the swipe gesture. The menu refresh item shows the spinner instead.
			RefreshControl.Enabled = false;
			
			AlarmListView = Activity.FindViewById<ListView>(Resource.Id.alarm_alarmListView);
			AckListView = Activity.FindViewById<ListView>(Resource.Id.alarm_acknowledgeListView);
			ResetListView = Activity.FindViewById<ListView>(Resource.Id.alarm_resetListView);
			AlarmListView.SetOnScrollListener(this);
			AckListView.SetOnScrollListener(this);
			ResetListView.SetOnScrollListener(this);
			AlarmListView.ItemClick += AlarmListView_ItemClick;
			ResetListView.ItemClick += ResetListView_ItemClick;
			// The acknowledged list gets no item-click handler and is not clickable, so its rows
			// cannot be picked. A long-click still opens their details.
			AckListView.Clickable = false;
			AlarmListView.OnItemLongClickListener=this;
			AckListView.OnItemLongClickListener=this;
			ResetListView.OnItemLongClickListener=this;
			
			// The adapters are retained across recreation, so each one is given the ListView that
			// now shows it.
			alarmItemsListAdapter.AlarmListView = AlarmListView;
			acknowledgeItemsListAdapter.AlarmListView = AckListView;
			resetItemsListAdapter.AlarmListView = ResetListView;

			AlarmCountButton.SetBackgroundColor(AlarmBackgroundColor);
			AlarmCountButton.SetTextColor(AlarmTextColor);

			AcknowledgeCountButton.SetBackgroundColor(AcknowledgedAlarmBackgroundColor);
			AcknowledgeCountButton.SetTextColor(AcknowledgedAlarmTextColor);

			ResetCountButton.SetBackgroundColor(ResetAlarmBackgroundColor);
			ResetCountButton.SetTextColor(ResetAlarmTextColor);

			// The retained pick lists decide the button state, so picks made before recreation
			// stay sendable.
			if (alarmsToBeAcknowledged.Count > 0 || resetalarmsToBeAcknowledged.Count > 0)
			{
				EnableAcknowledgeButton();
			}
			else
			{
				DisableAcknowledgeButton();
			}

			UpdateCountOnResume();
		}
		/// <summary>
		/// Filtering needs the options menu, for filterMenu, and at least one response, for
		/// CurrentAlarmModel. Without them, only the polling restart runs.
		/// </summary>
		private void FilterAlarmsIfNecessary()
		{

			if (AlarmBusiness.isAlarmFilterEnabledFromUser)
			{
				if (filterMenu != null && CurrentAlarmModel!=null)
				{
					filterMenu.SetIcon(Resource.Drawable.ic_action_filter);
					GetCombinedListWithHeaders(AlarmBusiness.FilterAlarms());
					UpdateAlarmView();
					UpdateCount(CurrentAlarmModel);
				}
				// Polled after the view is filtered, as the clearing path does: a poll answered
				// while this thread filters would share the filter's buffers and the lists, and
				// show every alarm twice.
				this.RestartPolling();
			}
			else
			{
				if (filterMenu != null)
					filterMenu.SetIcon(Resource.Drawable.ic_action_filter_white);
			}
		}
        /// <summary>
        /// Tapping a reset row toggles its id. An id is added only when it is absent and the alarm
        /// is acknowledgeable; in every other case a Remove is attempted, which does nothing when
        /// the id is absent. Positions past the data or null rows are ignored. On phones only the
        /// reset picks decide the button state; on tablets picks in either list enable it.
        /// </summary>
        private void ResetListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (resetItemsListAdapter == null)
			{
				return;
			}

			if (resetItemsListAdapter.Data.Count <= e.Position || resetItemsListAdapter.Data[e.Position] == null)
			{
				return;
			}

			AlarmEventModel model = resetItemsListAdapter.Data[e.Position];

			if (!resetalarmsToBeAcknowledged.Contains(model.IdForAcknowledge) && model.Acknowledgeable)
			{
				resetalarmsToBeAcknowledged.Add(model.IdForAcknowledge);
			}
			else
			{
				resetalarmsToBeAcknowledged.Remove(model.IdForAcknowledge);
			}

			resetItemsListAdapter.AlarmsToBeAcknowledged = resetalarmsToBeAcknowledged;
            resetItemsListAdapter.PositionOfItemSelected = e.Position;
            resetItemsListAdapter.NotifyDataSetChanged();

			if (!BootStrapper.IsTablet)
			{
				EnableDisableAcknowledgeButton(ResetGroup);
            }
			else
			{
				EnableDisableAcknowledgeButton();
            }	
		}


		/// <summary>
		/// Toggles select-all for the reset list. The button is disabled during the update to
		/// ignore repeated taps. Ids already picked by hand are not added a second time.
		/// </summary>
		void ResetCountButton_Click(object sender, EventArgs e)
		{
			isResetSelectAll = !isResetSelectAll;
			((sender as Button)).Enabled = false;
			try
			{
				if (isResetSelectAll)
				{
					// Adds only acknowledgeable ids that are not picked yet. For example, with
					// five acknowledgeable rows and two picked by hand, three are added. The next
					// tap clears all five.
					IEnumerable<string> items = CompleteListOfResetAlarms.Where(item => item.Acknowledgeable && !resetalarmsToBeAcknowledged.Contains(item.IdForAcknowledge)).Select(item => item.IdForAcknowledge);
					resetalarmsToBeAcknowledged.AddRange(items);
				}
				else
				{
					resetalarmsToBeAcknowledged.Clear();
				}
				resetItemsListAdapter.AlarmsToBeAcknowledged = resetalarmsToBeAcknowledged;
				resetItemsListAdapter.NotifyDataSetChanged();
				if (!BootStrapper.IsTablet)
				{
					EnableDisableAcknowledgeButton(ResetGroup);
                }
				else
				{
					EnableDisableAcknowledgeButton();
                }
			}
			catch (System.Exception ex)
			{
				// On failure, both pick lists for this section are emptied and the button is
				// disabled, so the screen does not show picks that could not be sent.
				resetItemsListAdapter.AlarmsToBeAcknowledged.Clear();
				resetalarmsToBeAcknowledged.Clear();
				DisableAcknowledgeButton();
				Logger.Error(ex.Message);
			}
			finally
			{
				((sender as Button)).Enabled = true;
			}
		}

		/// <summary>
		/// Select-all for active alarms. It works the same way as the reset version.
		/// </summary>
		void AlarmCountButton_Click(object sender, EventArgs e)
		{

			isAlarmSelectAll = !isAlarmSelectAll;
			((sender as Button)).Enabled = false;
			try
			{
				if (isAlarmSelectAll)
				{
					// The query reads CompleteListOfAlarms, not the list it adds to, so the
					// Contains check runs on alarmsToBeAcknowledged while AddRange fills it
					// without trouble.
					IEnumerable<string> items = CompleteListOfAlarms.Where(item => item.Acknowledgeable && !alarmsToBeAcknowledged.Contains(item.IdForAcknowledge)).Select(item => item.IdForAcknowledge);
					alarmsToBeAcknowledged.AddRange(items);
				}
				else
				{
					alarmsToBeAcknowledged.Clear();
				}
				alarmItemsListAdapter.AlarmsToBeAcknowledged = alarmsToBeAcknowledged;
				alarmItemsListAdapter.NotifyDataSetChanged();
				if (!BootStrapper.IsTablet)
				{
					EnableDisableAcknowledgeButton(AlarmGroup);
				}
				else
				{
					EnableDisableAcknowledgeButton();
				}
			}
			catch (System.Exception ex)
			{
				alarmItemsListAdapter.AlarmsToBeAcknowledged.Clear();
				alarmsToBeAcknowledged.Clear();
				DisableAcknowledgeButton();
				Logger.Error(ex.Message);
			}
			finally
			{
				((sender as Button)).Enabled = true;
			}
		}

		/// <summary>
		/// Sends the active picks, followed by the reset picks, as one array. The waiting dialog
		/// appears first and stays until the next alarm response cancels it. The picks themselves
		/// remain until the response after the acknowledgement clears them. The button is disabled
		/// even when the request throws.
		/// </summary>
		void AcknowledgeButton_Click(object sender, EventArgs e)
		{
			List<string> Ids = new List<string>();
			if (alarmsToBeAcknowledged.Count > 0)
			{
				Ids.AddRange(alarmsToBeAcknowledged);
			}
			if (resetalarmsToBeAcknowledged.Count > 0)
			{
				Ids.AddRange(resetalarmsToBeAcknowledged);
			}
			Logger.Verbose("Tapped Acknowledge");
			try
			{
                InstantiateProgressDialog();
				AlarmBusiness.AcknowledgeAlarms(Ids.ToArray(), ReceivedAcknowledgeAlarmResponse);
			}
			catch (System.Exception ex)
			{
				Logger.Error(ex.Message);
			}
			DisableAcknowledgeButton();
		}

		void DisableAcknowledgeButton()
		{
			AcknowledgeButton.Clickable = false;
			AcknowledgeButton.Enabled = false;
			AcknowledgeButton.SetBackgroundColor(Resources.GetColor(Resource.Color.grey));
			AcknowledgeButton.SetTextColor(Resources.GetColor(Resource.Color.grey_darker));
		}

		void EnableAcknowledgeButton()
		{
			AcknowledgeButton.Clickable = true;
			AcknowledgeButton.Enabled = true;
			AcknowledgeButton.SetBackgroundColor(Resources.GetColor(Resource.Color.EVVOVEL_primary_blues_disabled));
			AcknowledgeButton.SetTextColor(Resources.GetColor(Resource.Color.greyShadow3));
		}
        /// <summary>
        /// Tablet rule: the button is enabled when either list has a pick.
        /// </summary>
        private void EnableDisableAcknowledgeButton()
        {
            if (alarmsToBeAcknowledged.Count > 0 || resetalarmsToBeAcknowledged.Count > 0)
            {
                EnableAcknowledgeButton();
            }
            else
            {
                DisableAcknowledgeButton();
            }
        }
        /// <summary>
        /// Phone rule: only the list on screen counts. A group value other than the two constants
        /// leaves the button as it is.
        /// </summary>
        private void EnableDisableAcknowledgeButton(int group)
        {
            if (group == AlarmGroup)
            {
                if (alarmsToBeAcknowledged.Count > 0)
                {
                    EnableAcknowledgeButton();
                }
                else
                {
                    DisableAcknowledgeButton();
                }
            }
            else if (group == ResetGroup)
            {
                if (resetalarmsToBeAcknowledged.Count > 0)
                {
                    EnableAcknowledgeButton();
                }
                else
                {
                    DisableAcknowledgeButton();
                }
            }
        }
        /// <summary>
        /// Same toggle as the reset list. PositionOfItemSelected also moves the highlight to the
        /// tapped row.
        /// </summary>
        private void AlarmListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (alarmItemsListAdapter == null)
			{
				return;
			}

			if (alarmItemsListAdapter.Data.Count <= e.Position || alarmItemsListAdapter.Data[e.Position] == null)
			{
				return;
			}

			AlarmEventModel model = alarmItemsListAdapter.Data[e.Position];

			if (!alarmsToBeAcknowledged.Contains(model.IdForAcknowledge) && model.Acknowledgeable)
			{
				alarmsToBeAcknowledged.Add(model.IdForAcknowledge);
			}
			else
			{
				alarmsToBeAcknowledged.Remove(model.IdForAcknowledge);
			}

			alarmItemsListAdapter.AlarmsToBeAcknowledged = alarmsToBeAcknowledged;
            alarmItemsListAdapter.PositionOfItemSelected = e.Position;
            alarmItemsListAdapter.NotifyDataSetChanged();
            if (!BootStrapper.IsTablet)
            {
                EnableDisableAcknowledgeButton(AlarmGroup);
            }
            else
            {
                EnableDisableAcknowledgeButton();
            }
        }


		/// <summary>
		/// Empty override, so no context menu items are added.
		/// </summary>
		public override void OnCreateContextMenu(IContextMenu menu, View view, IContextMenuContextMenuInfo menuInfo)
		{

		}

		/// <summary>
		/// The fragment outlives its view because of RetainInstance. Scroll states are saved here
		/// for OnResume, and the spinner is stopped so it does not show on the next view.
		/// </summary>
		public override void OnDestroyView()
		{
			if (RefreshControl != null)
			{
				RefreshControl.Refreshing = false;
			}

			stateOfAlarmScrollPosition = AlarmListView.OnSaveInstanceState();
			stateOfAckScrollPosition = AckListView.OnSaveInstanceState();
			stateOfResetScrollPosition = ResetListView.OnSaveInstanceState();
			base.OnDestroyView();
		}
        /// <summary>
        /// Polling stops and the adapters are set to null.
        /// </summary>
        public override void OnDestroy()
        {
			// The raw category lists are dropped too, and any open waiting dialog is cancelled so
			// it does not outlive the fragment.
			AlarmBusiness.StopAlarmPolling();
			alarmItemsListAdapter = null;
			acknowledgeItemsListAdapter = null;
			resetItemsListAdapter = null;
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
		/// Removes the host's settings item and adds this fragment's menu. The filter item is taken
		/// as the item at index 1 of the merged menu, so it depends on item order and not on the
		/// menu_filter id. The icon shows whether the user filter is on.
		/// </summary>
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			menu.RemoveItem(Resource.Id.menu_settings);
			
			inflater.Inflate(Resource.Menu.alarm_fragment_menu, menu);

			filterMenu = menu.GetItem(1);

			if (AlarmBusiness.isAlarmFilterEnabledFromUser)
			{
				filterMenu.SetIcon(Resource.Drawable.ic_action_filter);
			}
			else
			{
				filterMenu.SetIcon(Resource.Drawable.ic_action_filter_white);
			}
		}

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			base.OnPrepareOptionsMenu(menu);
		}

		/// <summary>
		/// Reopens polling only when the last fresh load has finished, and lets responses update
		/// the view again.
		/// </summary>
		public void onContextMenuClosed(IMenu menu)
		{
			if (IsRefreshComplete)
			{
				BootStrapper.AlarmPollingNotAllowed = false;
			}
			IsContextMenuBeingShown = false;
		}

		public override bool OnContextItemSelected(IMenuItem item)
		{
			return base.OnContextItemSelected(item);
		}

		/// <summary>
		/// Refresh starts a fresh load and shows the spinner. Filter opens the FilterAlarms screen
		/// when the filter is off; filtering then takes effect in FilterAlarmsIfNecessary once this
		/// fragment resumes with the filter flag set. When the filter is on, the same item turns it
		/// off, shows the unfiltered alarms and restarts polling.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Resource.Id.menu_refresh:
					ExecutePullToRefresh();
					if (RefreshControl != null)
					{
						RefreshControl.Refreshing = true;
					}
					break;

				case Resource.Id.menu_filter:
				
					if (!AlarmBusiness.isAlarmFilterEnabledFromUser)
					{
						Intent i = new Intent(Activity, typeof(FilterAlarms));
						StartActivity(i);
					}
					else
					{
						AlarmBusiness.isAlarmFilterEnabledFromUser = false;
						item.SetIcon(Resource.Drawable.ic_action_filter_white);
						GetCombinedListWithHeaders(AlarmBusiness.GetUnFilteredAlarms());
						UpdateAlarmView();
						UpdateCount(CurrentAlarmModel);
						RestartPolling();
					}

					break;

				default:
					break;
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Collapses all three sections. On phones this returns to the overview with three section
		/// buttons and no back arrow.
		/// </summary>
		public void SetState()
		{
			 IsAlarmListExpanded = false;
			 IsAckListExpanded = false;
			 IsResetListExpanded = false;
			SetExpandStateForThreeViews();
		}

		/// <summary>
		/// Records the row for OnResume and highlights it in the adapter that matches the list id.
		/// An unknown id falls back to the active adapter.
		/// </summary>
		private void RetainHighlight(int position, long listViewId)
		{
			PositionBeforeExit = position;
			NewAlarmsItemsListAdapter adapter;

			switch (listViewId)
			{
				case Resource.Id.alarm_alarmListView:
					adapter = alarmItemsListAdapter;
				break;

				case Resource.Id.alarm_acknowledgeListView:
					adapter = acknowledgeItemsListAdapter;
				break;

				case Resource.Id.alarm_resetListView:
					adapter = resetItemsListAdapter;
				break;

				default:
					adapter = alarmItemsListAdapter;
				break;

			}
			adapter.PositionOfItemSelected = position;

			Activity.RunOnUiThread(() => {
				adapter.NotifyDataSetChanged();
			});

		}
		/// <summary>
		/// The adapter is chosen by the id of the list that was pressed. Header rows are only
		/// selected. Any other row opens AlarmDetailActivity with the model serialized to JSON, and
		/// all three scroll states are saved for the return. Returning true consumes the press, so
		/// no item click follows; out-of-range positions return false.
		/// </summary>
		public bool OnItemLongClick(AdapterView arg0, View arg1, int pos, long id)
		{
			 NewAlarmsItemsListAdapter adapter;

			switch (arg0.Id)
			{
				case Resource.Id.alarm_alarmListView:
					adapter = alarmItemsListAdapter;
				break;

				case Resource.Id.alarm_acknowledgeListView:
					adapter = acknowledgeItemsListAdapter;
				break;

				case Resource.Id.alarm_resetListView:
					adapter = resetItemsListAdapter;
				break;

				default:
					adapter = alarmItemsListAdapter;
				break;
			}
			if (adapter.Data.Count <= pos || adapter.Data[pos] == null)
			{
				return false;
			}
			AlarmEventModel listItem = adapter.Data[pos];
			adapter.PositionOfItemSelected = pos;
			if (listItem.ModelType != ModelType.AlarmHeader)
			{
				RetainHighlight(pos, arg0.Id);
				Intent i = new Intent(Activity, typeof(AlarmDetailActivity));
				var selectedItemString = JsonSerializer<AlarmEventModel>.Serialize(listItem);
				i.PutExtra(ArgumentConstants.SELECTED_ITEM, selectedItemString);
				StartActivity(i);

				stateOfAlarmScrollPosition = AlarmListView.OnSaveInstanceState();
				stateOfAckScrollPosition = AckListView.OnSaveInstanceState();
				stateOfResetScrollPosition = ResetListView.OnSaveInstanceState();

			}
			return true;
		}
		#endregion

		#region Service Event Handler

		/// <summary>
		/// Marks the acknowledgement and restarts polling through StartAlarmPollingImmediate. The
		/// response that follows clears the picks and shows the new states.
		/// </summary>
		private void ReceivedAcknowledgeAlarmResponse(object sender, EventArgs e)
		{
			IsAcknowledgeAlarmsReceived = true;
			AlarmBusiness.StopAlarmPolling();
			AlarmBusiness.StartAlarmPollingImmediate(PollAlarms);
		}

		#endregion

		/// <summary>
		/// On tablets this makes the refresh layout fill its parent and collapses the non-padded
		/// FrameLayout to zero size before the fragment's view is created.
		/// </summary>
		private void RetainListView()
		{
			ScrollChildSwipeRefreshLayout paddedView = Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refreshControl);
			paddedView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			FrameLayout layout = Activity.FindViewById<FrameLayout>(Resource.Id.activity_id_FrameLayout_activity_level_nonpaddedview);
			layout.LayoutParameters = new LinearLayout.LayoutParams(0, 0);
		}
		private void ShowToastMessage(string message)
		{
			Toast.MakeText(Activity, message, ToastLength.Short).Show();
		}

	
		/// <summary>
		/// On phones, tapping the section of a list that is already expanded does nothing, and
		/// expanding one list collapses the other two. For example, tapping the acknowledged
		/// section on the overview shows only that list. On tablets each tap toggles its section
		/// independently.
		/// </summary>
		public void OnClick(View v)
		{
			if (v.Id.Equals(Resource.Id.alarm_alarmButton))
			{
				if (!BootStrapper.IsTablet && IsAlarmListExpanded)
				{
					return;
				}

				IsAlarmListExpanded = !IsAlarmListExpanded;

				if (!BootStrapper.IsTablet && IsAlarmListExpanded)
				{
					IsAckListExpanded = false;
					IsResetListExpanded = false;
				}
				SetExpandStateForThreeViews();

			}
			else if (v.Id.Equals(Resource.Id.alarm_acknowledgeButton))
			{
				if (!BootStrapper.IsTablet && IsAckListExpanded)
				{
					return;
				}
				IsAckListExpanded = !IsAckListExpanded;

				if (!BootStrapper.IsTablet && IsAckListExpanded)
				{
					IsAlarmListExpanded = false;
					IsResetListExpanded = false;
				}
				SetExpandStateForThreeViews();

			}
			else if (v.Id.Equals(Resource.Id.alarm_resetButton))
			{
				if (!BootStrapper.IsTablet && IsResetListExpanded)
				{
					return;
				}

				IsResetListExpanded = !IsResetListExpanded;
				if (!BootStrapper.IsTablet && IsResetListExpanded)
				{
					IsAlarmListExpanded = false;
					IsAckListExpanded = false;
				}
				SetExpandStateForThreeViews();
			}
		}

		private void EnableBackHomeButton()
        {
            Activity.ActionBar.SetDisplayHomeAsUpEnabled(true);
            Activity.ActionBar.SetHomeButtonEnabled(true);
        }

        /// <summary>
        /// Puts the tab title back, because the expanded phone views replace it with the section
        /// name.
        /// </summary>
        private void DisableBackHomeButton()
        {
			Activity.ActionBar.SetTitle(Resource.String.alarm_Tab_alarmTitle);
            Activity.ActionBar.SetDisplayHomeAsUpEnabled(false);
            Activity.ActionBar.SetHomeButtonEnabled(false);
        }

        /// <summary>
        /// Gives each expanded layout weight 1 and each collapsed one weight 0, both with height 0,
        /// and sets WeightSum to the number expanded, never less than 1. For example, on a tablet
        /// with active and reset expanded, WeightSum is 2 and each gets half the height. With
        /// nothing expanded, all three have zero height.
        /// </summary>
        private void SetExpandStateForThreeViews()
        {
            int expandCount = 0;
            if (IsAlarmListExpanded)
            {
                expandCount++;
            }
            if (IsAckListExpanded)
            {
                expandCount++;
            }
            if (IsResetListExpanded)
            {
                expandCount++;
            }

            if (expandCount == 0)
            {
                expandCount++;
            }

            LinearLayout ll = rootView.FindViewById<LinearLayout>(Resource.Id.alarm_linearLayout);
			ll.WeightSum = expandCount;

			if (IsAlarmListExpanded)
			{
				AlarmView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1);
			}
			else
			{
				AlarmView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 0);
			}

			if (IsAckListExpanded)
			{
				AckView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1);
			}
			else
			{
				AckView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 0);
			}

			if (IsResetListExpanded)
			{
				ResetView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1);
			}
			else
			{
				ResetView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 0);
			}
			// Phone chrome: the first expanded section in the order active, acknowledged, reset
			// sets the title, hides the other section buttons and shows the back arrow. The
			// acknowledged view hides the acknowledge button because its rows cannot be picked.
			// With nothing expanded, the overview shows all three section buttons and hides the
			// acknowledge button.
			if (!BootStrapper.IsTablet)
			{
				if (IsAlarmListExpanded)
				{
					AcknowledgeCollapsableButton.Visibility = ViewStates.Gone;
					AcknowledgeButton.Visibility = ViewStates.Visible;
					ResetCollapsableButton.Visibility = ViewStates.Gone;
					Activity.ActionBar.SetTitle(Resource.String.alarm_alarmTitle);
                    EnableDisableAcknowledgeButton(AlarmGroup);
					EnableBackHomeButton();
                }
				else if (IsAckListExpanded)
				{
					AlarmCollapsableButton.Visibility = ViewStates.Gone;
					ResetCollapsableButton.Visibility = ViewStates.Gone;
					AcknowledgeButton.Visibility = ViewStates.Gone;

					Activity.ActionBar.SetTitle(Resource.String.alarm_Tab_acknowledged);

					EnableBackHomeButton();
				}

				else if (IsResetListExpanded)
				{
					AcknowledgeButton.Visibility = ViewStates.Visible;
					AlarmCollapsableButton.Visibility = ViewStates.Gone;
					AcknowledgeCollapsableButton.Visibility = ViewStates.Gone;
					Activity.ActionBar.SetTitle(Resource.String.alarm_Tab_resetTitle);
					EnableDisableAcknowledgeButton(ResetGroup);
					EnableBackHomeButton();
				}

				else if (!IsAlarmListExpanded && !IsAckListExpanded && !IsResetListExpanded)
				{
					DisableBackHomeButton();
                    AlarmCollapsableButton.Visibility = ViewStates.Visible;
                    AcknowledgeCollapsableButton.Visibility = ViewStates.Visible;
                    ResetCollapsableButton.Visibility = ViewStates.Visible;

                    AlarmView.Visibility = ViewStates.Visible;
					AckView.Visibility = ViewStates.Visible;
					ResetView.Visibility = ViewStates.Visible;
                    AcknowledgeButton.Visibility = ViewStates.Gone;
                }
			}
        }
		/// <summary>
		/// Android recreates fragments through a public parameterless constructor, so this one must
		/// stay.
		/// </summary>
		public NewAlarmBaseFragment()
		{
		}

	
	}
}
