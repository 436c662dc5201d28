/*
 * Shows the children of one container from a custom or system tree in a ListView, refreshes their
 * values on a timer and lets the user filter them. GetData starts two background loads, one from
 * the local cache and one from the server, and both end in UpdateListAdapter, which rebuilds
 * listForAdapter from listOfItems and posts it to the adapter on the UI thread. Opening a folder
 * pushes the clicked row's position onto two stacks and reloads through NavigateToFolder; going
 * back pops them and restores any search text saved for that folder. Filtering works on the
 * adapter's BackUp copy, and on tablets static fields keep the list/detail split layout for each
 * tab. PollingNotAllowed and IsRefreshComplete keep server requests from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using CyvoVo;
using Obmedor.Core;
using Obmedor.Core.Droid;
using Obmedor.Core.Notification;
using Obmedor.Core.WebService;

namespace EVVOVEL.Droid
{
    public class CustomSystemTabFragment : CustomSystemAlarmsTabBaseFragment, IRefreshView, Android.Widget.AbsListView.IOnScrollListener, View.IOnFocusChangeListener, SearchView.IOnQueryTextListener
    {
        /// <summary>
        /// Cast from the host Activity just before each use, so the host must implement
        /// CustomSystemTabCallbacks.
        /// </summary>
        private CustomSystemTabCallbacks mCallback;
        /// <summary>
        /// Rows currently handed to the adapter. While filtering, this is replaced by the filtered
        /// list, so click positions and PositionBeforeExit index whatever is on screen.
        /// </summary>
        private List<ItemModel> listForAdapter = new List<ItemModel>();
        /// <summary>
        /// Row index pushed when a folder-like row is opened and popped on the way back. It is
        /// always pushed and popped together with YCoordinateStack.
        /// </summary>
        private Stack<int> PositionStack = new Stack<int>();
        /// <summary>
        /// Pixel offset of the clicked row's top, used with SetSelectionFromTop so the list returns
        /// to the same scroll spot.
        /// </summary>
        private Stack<int> YCoordinateStack = new Stack<int>();
        private int PositionBeforeExit = -1;
        /// <summary>
        /// Full, unfiltered children of ParentId. Cache reads, server responses and polls replace
        /// the whole reference rather than editing it row by row.
        /// </summary>
        public List<BaseModel> listOfItems = new List<BaseModel>();
        private string containerItemId;
        private string containerName;
        private ListView mListView;
        private CustomSystemItemsListAdapter customSystemAdapter;
        /// <summary>
        /// Time the last poll request was sent; ResetPollingFlagIfNecessary compares it against a
        /// five-minute limit.
        /// </summary>
        private DateTime pollStartedTime = DateTime.Now;
        /// <summary>
        /// An entry is added only the first time a folder is opened from a given parent, and it is
        /// removed when that query is restored.
        /// </summary>
        private Dictionary<string, string> searchNavigatedDictionary = new Dictionary<string, string>();// parentId, Search string.
        public string ParentId { get; set; }
        public bool FirstPollFromDB { get; set; }
        private bool selectionState;
        private ItemModel selectedItem;
        /// <summary>
        /// Selected action bar tab position if it is CustomTab or SystemTab, otherwise 0. It is
        /// static, so every instance shares it.
        /// </summary>
        public static int TabSelected;
        /// <summary>
        /// Static layout state for each tab, so the split, dual or expanded layout survives
        /// switching tabs and recreating the fragment.
        /// </summary>
        public static int ExpandCollapseStatusCustomView;
        public static int ExpandCollapseStatusSystemView;
        /// <summary>
        /// Set while a load or poll is in flight and cleared by the response handlers; timer ticks
        /// are skipped while it is set.
        /// </summary>
        private bool PollingNotAllowed { get; set; }
        /// <summary>
        /// Modal spinner shown in OnCreate and on every folder navigation. It cannot be dismissed
        /// by the user, so only the Cancel calls in this class close it.
        /// </summary>
        private ProgressDialog waitForPointsLoad;
        private Android.Views.IMenuItem ExpandCollapseMenuItem;
        /// <summary>
        /// ListView state saved on stop, pause, view destruction and row click, and applied again
        /// in OnResume.
        /// </summary>
        private IParcelable stateOfScrollPosition;
        private bool isRootSystemTree;
        /// <summary>
        /// Set when the server returned fresher data than the cache; UpdateCustomSystem writes
        /// listOfItems to the cache only while this is set, then clears it.
        /// </summary>
        private bool InsertToCache;
        private ScrollChildSwipeRefreshLayout RefreshControl;
        /// <summary>
        /// False while a server fetch is pending. Pull-to-refresh starts a new fetch only when it
        /// is true, and OnResume redraws only when it is true.
        /// </summary>
        private bool IsRefreshComplete;
        /// <summary>
        /// True while the list is moving; UpdateListAdapter drops non-search redraws during that
        /// time.
        /// </summary>
        private bool IsScrolling;
        /// <summary>
        /// Last filter result. While isSearching is set, it is shown instead of the rows built from
        /// listOfItems.
        /// </summary>
        private List<ItemModel> searchList;
        private SearchView mSearchView;
        private bool isSearching = false;
        /// <summary>
        /// Set when a folder is restored on back navigation, so the next search-box focus skips
        /// opening the saved-search screen once.
        /// </summary>
        private bool folderNavigatedBack;
        private ImageButton saveSearchButton;
        /// <summary>
        /// Set when a saved search fills the box, so the focus that follows does not reopen the
        /// saved-search screen.
        /// </summary>
        private bool isQueryFromSavedSearch = false;
        /// <summary>
        /// On tablets, OnResume clears the row highlight when this is set, then resets it.
        /// </summary>
        public bool shouldUnselectGraphicObject;

        /// <summary>
        /// Runs before the view exists. It shows the spinner, reads the container name and id from
        /// Arguments, starts loading and creates the adapter. An empty container id makes GetData
        /// clear the list and close the spinner instead of loading.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            RetainInstance = true;
            var arguments = Arguments;
            isRootSystemTree = true;
            FirstPollFromDB = true;
            // Tablets start with only the list pane visible. ShowOnlyListView looks the panes up
            // through the Activity and records the split state for the current tab.
            if (BootStrapper.IsTablet)
            {
                ShowOnlyListView();
            }

            // The spinner must exist before GetData so that the load and failure paths have a
            // dialog to cancel.
            InstantiateProgressDialog();
            containerName = arguments.GetString(ArgumentConstants.CONTAINER_NAME);
            ParentId = arguments.GetString(ArgumentConstants.CONTAINER_ID);
            SetHasOptionsMenu(true);
            // GetData's cache and server work runs on separate threads. The adapter is created on
            // the next line, on this thread, over the current listForAdapter.
            GetData();
            SelectListAdapterBasedOnOrientation(Resources.Configuration);
            if (BootStrapper.ShouldShowHeaderName)
            {
                Activity.ActionBar.Title = BootStrapper.ServerName;
            }
            else
            {
                Activity.ActionBar.Title = HomeButtonTitle;
            }

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// ProgressDialog.Show displays the dialog at once. Its content is replaced by the
        /// animation layout, and both cancel options are turned off, so neither back nor an outside
        /// touch closes it.
        /// </summary>
        private void InstantiateProgressDialog()
        {
            waitForPointsLoad = ProgressDialog.Show(Activity, null, string.Empty);
            waitForPointsLoad.SetContentView(Resource.Layout.animationlayout);
            waitForPointsLoad.SetCancelable(false);
            waitForPointsLoad.SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// Patches only the row that was last opened. This relies on PositionBeforeExit pointing at
        /// a point in the rows shown, filtered or not; folders set it to -1.
        /// </summary>
        public void UpdateEditedValueOnly(ValueItemState newState, string newValue = null)
        {

            // The row is handled as a PointModel, so callers should use this only after a point
            // row was opened. Row objects are the same instances held in listOfItems, so the edit
            // survives the rebuild in UpdateListAdapter.
            ItemModel model = listForAdapter[PositionBeforeExit];
            if (newValue != null)
            {
                model.Value = newValue;
            }
            (model as PointModel).State = newState;
           
            // On tablets the list stays visible beside the detail pane, so it is redrawn at once;
            // on phones OnResume redraws when the list returns.
            if (BootStrapper.IsTablet)
            {
                UpdateListAdapter(listOfItems);
            }
        }


        /// <summary>
        /// Same patch as UpdateEditedValueOnly, but state and value come from the edited point. A
        /// null model leaves the row unchanged, and a null value keeps the old one.
        /// </summary>
        public void UpdateEditedItemModel(PointModel model)
        {
            if(model == null)
            {
                return;
            }

            ItemModel updateModel = listForAdapter[PositionBeforeExit];
            string newValue = model.Value;
            (updateModel as PointModel).State = model.State;

            if (newValue != null)
            {
                updateModel.Value = newValue;
            }
            if (BootStrapper.IsTablet)
            {
                UpdateListAdapter(listOfItems);
            }
        }

        /// <summary>
        /// Restarts the poll timer with PollCustomSystem as its tick handler. It then reapplies or
        /// clears the row highlight, redraws if no fetch is pending, restores the scroll position
        /// and resets the titles.
        /// </summary>
        public override void OnResume()
        {
            CustomSystemBusiness.StartCustomPollTimer(PollCustomSystem);
            // selectionState is set only by RetainHighlight after a click, so the highlight
            // returns only for the row that was opened.
            if (selectionState)
            {
                customSystemAdapter.PositionOfItemSelected = PositionBeforeExit;
            }
            selectionState = false;

            if (BootStrapper.IsTablet && shouldUnselectGraphicObject)
            {
                customSystemAdapter.PositionOfItemSelected = -1;
                shouldUnselectGraphicObject = false;
            }

            if (IsRefreshComplete)
            {
                UpdateListAdapter(listOfItems);
            }

            if (stateOfScrollPosition != null)
            {
                ListView.OnRestoreInstanceState(stateOfScrollPosition);
            }
            SetHomeButtonTitle();
            if (BootStrapper.ShouldShowHeaderName)
            {
                Activity.ActionBar.Title = BootStrapper.ServerName;
            }
            else
            {
                // At the system root the title is the SYSTEM string; elsewhere it is the container
                // name that SetHomeButtonTitle just stored.
                Activity.ActionBar.Title = BootStrapper.CurrentSystemViewId == ParentId ? ResourceStringConstants.SYSTEM : HomeButtonTitle;
            }

            base.OnResume();
        }


        /// <summary>
        /// Captures the scroll state here so OnResume can put the list back where it was.
        /// </summary>
        public override void OnStop()
        {
            stateOfScrollPosition = ListView.OnSaveInstanceState();
            base.OnStop();
        }

        /// <summary>
        /// Central redraw path, called from background threads as well as the UI thread. Only
        /// the adapter's data swap, NotifyDataSetChanged and the list positioning are posted to the
        /// UI thread.
        /// </summary>
        private void UpdateListAdapter(List<BaseModel> items)
        {
            // While filtering, the filtered rows are redrawn and items is ignored, so a poll or
            // reload cannot replace the filter with the full list. listForAdapter is left as the
            // filtered list.
            if (isSearching)
            {
                Activity.RunOnUiThread(() =>
                {
                    customSystemAdapter.DataToLoad = searchList;
                    customSystemAdapter.NotifyDataSetChanged();
                });
                return;
            }
            // Updates that arrive mid-scroll are dropped, together with the spinner and alert
            // handling below; a later poll or OnResume draws again.
            if (IsScrolling)
            {
                return;
            }
            // ConvertAll with an as-cast keeps the same object references, so these rows are the
            // instances in listOfItems. Any entry that is not an ItemModel becomes null.
            listForAdapter = new List<ItemModel>(items.ConvertAll<ItemModel>(ConvertToItemModel));
            listForAdapter = Helper.FixItemIcons(listForAdapter);

            Activity.RunOnUiThread(() =>
            {

                try
                {
                    customSystemAdapter.DataToLoad = listForAdapter;
                    customSystemAdapter.NotifyDataSetChanged();

                    // After a back navigation, the row index and offset pushed when this folder
                    // was entered are popped together. The row is highlighted and scrolled into
                    // place, and then the search saved for the folder is restored. Popping an
                    // empty Stack throws InvalidOperationException, which the catch below logs.
                    if (HasNavigatedBack)
                    {
                        folderNavigatedBack = true;
                        int position = PositionStack.Pop();
                        customSystemAdapter.PositionOfItemSelected = position;
                        ListView.SetSelectionFromTop(position, YCoordinateStack.Pop());
                        HasNavigatedBack = false;
                        // folderNavigatedBack is already set at this point, so any focus this
                        // restore causes does not open the saved-search screen.
                        RestoreSearchOnNavigationBack(ParentId);
                    }
                    else if (HasNavigatedForward)
                    {
                        // Entering a new folder always starts at the top of the list.
                        ListView.SetSelectionFromTop(0, 0);
                        HasNavigatedForward = false;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e.Message);
                }
            });

            // The spinner closes as soon as data has been handed off, including an empty list.
            if(waitForPointsLoad != null)
            {
                waitForPointsLoad.Cancel();
            }

            // If a network alert was flagged as showing, NetworkAlertActivity is started again
            // with ClearTop and the flag is cleared.
            if (BootStrapper.IsAlertViewVisible)
            {
                this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).SetFlags(ActivityFlags.ClearTop));
                BootStrapper.IsAlertViewVisible = false;
            }
        }

        /// <summary>
        /// Starts an immediate server fetch only if none is pending. PollingNotAllowed blocks timer
        /// polls until ReceivedGetContainerItemsResponse clears it. With no container id, the
        /// refresh indicator is simply stopped.
        /// </summary>
        public void ExecutePullToRefresh()
        {
            if (!string.IsNullOrEmpty(ParentId))
            {
                if (IsRefreshComplete)
                {
                    IsRefreshComplete = false;
                    PollingNotAllowed = true;
                    CustomSystemBusiness.GetContainerItemsImmediate(ParentId, new UIEventHandler(ReceivedGetContainerItemsResponse), string.Empty);
                }
            }
            else
            {
                RefreshControl.Refreshing = false;
                IsRefreshComplete = true;
            }
        }

        /// <summary>
        /// Sends the fetch, waits timeoutDuration, then opens a ClientTimeOut alert if the spinner
        /// is still up and the user is still in the same folder. For example, if the user moves
        /// from folder A to B before the delay ends, localParentId is A and ParentId is B, so no
        /// alert is shown. The alert's result comes back through OnActivityResult, which closes the
        /// spinner.
        /// </summary>
        private async void GetContainerItemsWithTimeout()
        {
            var localParentId = ParentId;
            CustomSystemBusiness.GetContainerItemsImmediate(ParentId, new UIEventHandler(ReceivedGetContainerItemsResponse), string.Empty);

            await Task.Delay(BootStrapper.timeoutDuration);

            bool shouldShowAlert = false;
            if (waitForPointsLoad.IsShowing) {
                shouldShowAlert = true;
            }
            if (shouldShowAlert)
            {
                if (!BootStrapper.IsAlertViewVisible && localParentId == ParentId)
                {
                    this.StartActivityForResult(new Intent(Activity, typeof(NetworkAlertActivity)).PutExtra(ArgumentConstants.UIRESPONSE, ResponseCode.ClientTimeOut.ToString()), ArgumentConstants.ALERTRESPONSECODE);
                }
            }
        }

        /// <summary>
        /// Handles both the first server load and pull-to-refresh. It stores the children, updates
        /// or clears the cache, redraws, and rebuilds the adapter's BackUp so that filtering uses
        /// the newest rows.
        /// </summary>
        private void ReceivedGetContainerItemsResponse(object o, UIResponseArgs e)
        {
            // RefreshControl is null until OnViewCreated has looked it up; only then is the
            // refresh state reset here.
            if(RefreshControl != null)
            {
                IsRefreshComplete = true;
                RefreshControl.Refreshing = false;
            }
            if (e.IsItemPresent && e.ContainerItems != null)
            {
                // A response for a folder the user has already left is dropped. That return also
                // skips the BackUp rebuild and the PollingNotAllowed reset further down.
                if (e.ContainerItems.Count > 0 && (e.ContainerItems[0] as BaseItemModel).ContainerItemId != ParentId)
                {
                    return;
                }
                InsertToCache = true;
                listOfItems.Clear();
                listOfItems = e.ContainerItems;

                // A non-empty result is written to the cache. An empty one deletes the cached
                // children of ParentId, so the next GetData does not show removed items.
                if (listOfItems.Count != 0)
                {
                    CustomSystemData.InsertCustomSystem(this.listOfItems);
                }
                else
                {
                    CustomSystemData.DeleteCustomSystem(ParentId);
                    listOfItems.Clear();
                }

                // Redraws when the response names this container, or names none and is empty or
                // starts with a row of this container.
                if (!string.IsNullOrEmpty(e.ContainerItemId) && e.ContainerItemId == ParentId)
                {
                    UpdateListAdapter(listOfItems);
                }
                else if (string.IsNullOrEmpty(e.ContainerItemId) && (e.ContainerItems.Count == 0 || (e.ContainerItems[0] as BaseItemModel).ContainerItemId == ParentId))
                {
                    UpdateListAdapter(listOfItems);
                }

                if (BootStrapper.IsAlertViewVisible && !IsDetached)
                {
                    this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).SetFlags(ActivityFlags.ClearTop));
                    BootStrapper.IsAlertViewVisible = false;
                }

                // BackUp is rebuilt from the full list, not the filtered one, because
                // SearchInAdapter always filters from BackUp.
                customSystemAdapter.BackUp = new List<ItemModel>(listOfItems.ConvertAll<ItemModel>(ConvertToItemModel));
                customSystemAdapter.BackUp = Helper.FixItemIcons(customSystemAdapter.BackUp);
                // Timer polls are allowed again only on this success path.
                PollingNotAllowed = false;
            }
            else
            {
                // On failure or missing items, the list is shown empty and an alert with the
                // response status opens, unless one is already visible or the fragment is
                // detached.
                listOfItems.Clear();
                UpdateListAdapter(listOfItems);
                if (!BootStrapper.IsAlertViewVisible && !IsDetached)
                {
                    this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).PutExtra(ArgumentConstants.UIRESPONSE, e.Status.ToString()));
                }
            }
        }

        /// <summary>
        /// Used as the ConvertAll converter. The as-cast gives the same object, or null for a
        /// BaseModel that is not an ItemModel.
        /// </summary>
        public static ItemModel ConvertToItemModel(BaseModel baseModel)
        {
            return baseModel as ItemModel;
        }

        /// <summary>
        /// Upcast used to send the filtered rows to the poll as BaseModel.
        /// </summary>
        public static BaseModel ConvertToBaseModel(ItemModel model)
        {
            return model;
        }

        /// <summary>
        /// Inflates the layout only when there is no saved state; otherwise rootView keeps its
        /// earlier value. It sets the tab and layout state, the title and the search box.
        /// </summary>
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RetainInstance = true;

            if (savedInstanceState == null)
            {
                rootView = inflater.Inflate(Resource.Layout.CustomSystem, container, false);
                // This local only sets single-choice mode; the mListView field is assigned in
                // OnViewCreated.
                var mListView = (ListView)rootView.FindViewById(Android.Resource.Id.List);
                mListView.ChoiceMode = ChoiceMode.Single;
            }

            // Any tab other than CustomTab or SystemTab maps to 0. That value turns off the tablet
            // layout menu and the dual-view switch on click.
            TabSelected = Activity.ActionBar.SelectedTab.Position == Constants.CustomTab ? Constants.CustomTab : Activity.ActionBar.SelectedTab.Position == Constants.SystemTab ? Constants.SystemTab : 0;
            if (BootStrapper.IsTablet)
            {
                SetHasOptionsMenu(true);


                // Reapplies the layout stored for the current tab, so a recreated view matches the
                // menu icon.
                var expandCollapseState = Activity.ActionBar.SelectedTab.Position == Constants.CustomTab ? ExpandCollapseStatusCustomView : ExpandCollapseStatusSystemView;
                switch (expandCollapseState)
                {
                    case Constants.SplitScreenState:
                        ShowOnlyListView();
                        break;
                    case Constants.DualViewState:
                        ShowDualView();
                        break;
                    case Constants.ExpandedDetailsViewState:
                        ExpandDetailView();
                        break;
                }
            }
            if (BootStrapper.ShouldShowHeaderName)
            {
                Activity.ActionBar.Title = BootStrapper.ServerName;
            }
            else
            {
                Activity.ActionBar.Title = BootStrapper.CurrentSystemViewId == ParentId ? ResourceStringConstants.SYSTEM : HomeButtonTitle;
            }

            base.OnCreateView(inflater, container, savedInstanceState);

            // Needs rootView, so it must run after the inflate above.
            DesignSearchView();

            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            mListView = ListView;
            mListView.Enabled = mListView != null;

            //Scroll Listener for the listview
            mListView.SetOnScrollListener(this);

            // The refresher is looked up in the Activity's layout, not in rootView.
            RefreshControl = Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refresher);
            if (RefreshControl != null)
            {
                RefreshControl.Enabled = true;
            }
            // The adapter keeps a reference to the list view it draws into.
            customSystemAdapter.AssociatedListView = mListView;
        }

        /// <summary>
        /// Called once the content view for this Fragment has been attached to its window. At this point it is safe to use findViewInAncestor(int) to retrieve any views from the containing window.
        /// No savedInstanceState needed here.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        /// <summary>
        /// Records what the next redraw or edit needs after a click. Folder-like rows push position
        /// and offset for the way back and set PositionBeforeExit to -1; other rows become the edit
        /// target and are highlighted. selectionState makes OnResume reapply PositionBeforeExit.
        /// </summary>
        private void RetainHighlight(ItemModel selectedItem, int position, int top)
        {
            selectionState = true;

            // IsSelectable for folders is false, so as a result item model will be null
            //clearning everything so that highlight will not be retained and in case if it's any item marked selected earler will be unmarked.
            if (selectedItem.ModelType == ModelType.Structure || selectedItem.ModelType == ModelType.Folder || selectedItem.ModelType == ModelType.Device || selectedItem.ModelType == ModelType.Server || (BootStrapper.SBOVersion < 1.6 && selectedItem.ModelType == ModelType.Graphic))
            {
                // Graphics count as folders here only when SBOVersion is below 1.6, matching the
                // test in OnListItemClick.
                PositionBeforeExit = -1;
                PositionStack.Push(position);
                YCoordinateStack.Push(top);
            }
            else
            {
                PositionBeforeExit = position;
                customSystemAdapter.PositionOfItemSelected = position;
                Activity.RunOnUiThread(() =>
                {
                    customSystemAdapter.NotifyDataSetChanged();
                });
            }
        }

        /// <summary>
        /// Validates the position, saves the current search for folder-like rows, notifies the host
        /// Activity, records highlight or back-navigation data, and may switch tablets to dual
        /// view. Any exception, such as a host that does not implement the callbacks, is caught and
        /// logged.
        /// </summary>
        public override void OnListItemClick(ListView l, View v, int position, long id)
        {
            try
            {
                if (listForAdapter.Count != 0)
                {
                    if (listForAdapter.Count < position || listForAdapter[position] == null)
                    {
                        return;
                    }

                    selectedItem = listForAdapter[position];

                    if (selectedItem.ModelType == ModelType.Folder || selectedItem.ModelType == ModelType.Structure || selectedItem.ModelType == ModelType.Device || selectedItem.ModelType == ModelType.Server || (BootStrapper.SBOVersion < 1.6 && selectedItem.ModelType == ModelType.Graphic))
                    {
                        // Only the first query saved for a parent is kept until
                        // RestoreSearchOnNavigationBack removes it.
                        if (!searchNavigatedDictionary.ContainsKey(ParentId))
                        {
                            searchNavigatedDictionary.Add(ParentId, mSearchView.Query);
                        }
                    }
                    mCallback = (CustomSystemTabCallbacks)Activity;
                    mCallback.OnCustomSystemItemSelected(selectedItem);
                    // Runs after the host callback, using the clicked row's top offset v.Top for
                    // the back stack.
                    RetainHighlight(selectedItem, position, v.Top);

                    if (BootStrapper.IsTablet && TabSelected != 0)
                    {
                        // Only leaf rows open the dual view: folders, structures, devices,
                        // servers, graphics, schedules and calendars keep the current layout.
                        if (selectedItem.ModelType != ModelType.Folder && selectedItem.ModelType != ModelType.Structure && selectedItem.ModelType != ModelType.Device && selectedItem.ModelType != ModelType.Server && selectedItem.ModelType != ModelType.Graphic && selectedItem.ModelType != ModelType.Schedule && selectedItem.ModelType != ModelType.Calendar)
                        {
                            ShowDualView();
                        } 
                    }
                    v.SaveEnabled = true;
                    // Saves the scroll state now, since the next screen may replace this view.
                    stateOfScrollPosition = ListView.OnSaveInstanceState();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Clear empties the lists in place rather than assigning new ones, so any other holder of
        /// the same list objects sees them empty too.
        /// </summary>
        private void ClearViewBeforeLoad()
        {
            //Set Adapter data to empty so no stale data is shown.
            customSystemAdapter.BackUp.Clear();
            customSystemAdapter.DataToLoad.Clear();
            customSystemAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Navigating to folder's custom/system tree
        /// </summary>
        /// <param name="folderId"></param>
        public override void NavigateToFolder(string folderId)
        {
            try
            {
                if (mSearchView != null && isSearching)
                {
                    // The true argument submits the empty query, and isSearching is reset so
                    // UpdateListAdapter draws full rows again.
                    mSearchView.SetQuery(string.Empty, true);
                    mSearchView.ClearFocus();
                    isSearching = false;
                }

                if (RefreshControl != null)
                {
                    RefreshControl.Refreshing = false;
                }
                // Marked complete so that pull-to-refresh is not blocked by a fetch for the
                // previous folder.
                IsRefreshComplete = true;
                waitForPointsLoad.Show();
                UpdateCustomSystem();
                ParentId = folderId;
                containerName = ExtractFolderName();
                customSystemAdapter.PositionOfItemSelected = -1;
                if (BootStrapper.IsTablet)
                {
                    var expandCollapseState = TabSelected == Constants.CustomTab ? ExpandCollapseStatusCustomView : ExpandCollapseStatusSystemView;
                    // An expanded detail pane would hide the new folder's list, so tablets fall
                    // back to list-only.
                    if (expandCollapseState == Constants.ExpandedDetailsViewState)
                    {
                        ShowOnlyListView();
                    }
                }
                ClearViewBeforeLoad();
                ParentId = folderId;
                GetData();
                SetHomeButtonTitle();
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Puts back the query saved when this folder was left, and removes the entry so it is used
        /// once. An empty saved query leaves the box as it is.
        /// </summary>
        private void RestoreSearchOnNavigationBack(string folderId)
        {
            if (searchNavigatedDictionary.Count > 0 && searchNavigatedDictionary.ContainsKey(folderId))
            {
                string searchQuery = searchNavigatedDictionary[folderId];
                searchNavigatedDictionary.Remove(folderId);
                if (!string.IsNullOrEmpty(searchQuery))
                {
                    mSearchView.SetQuery(searchQuery, true);
                }
            }
        }

        /// <summary>
        /// Stops the refresh indicator, writes pending data to the cache, saves the scroll state
        /// and has BootStrapper persist the saved and past filter lists.
        /// </summary>
        public override void OnDestroyView()
        {
            if (RefreshControl != null)
            {
                RefreshControl.Refreshing = false;
            }
            UpdateCustomSystem();
            stateOfScrollPosition = ListView.OnSaveInstanceState();
            BootStrapper.PersistSavedAndPastFilters();
            base.OnDestroyView();
        }

        /// <summary>
        /// Same cleanup as OnDestroyView except filter persistence: pending data is cached and the
        /// scroll state is saved.
        /// </summary>
        public override void OnPause()
        {
            if (RefreshControl != null)
            {
                RefreshControl.Refreshing = false;
            }
            UpdateCustomSystem();
            stateOfScrollPosition = ListView.OnSaveInstanceState();
            base.OnPause();
        }

        /// <summary>
        /// Extracting the folder name from the parent id.
        /// </summary>
        /// <returns></returns>
        private string ExtractFolderName()
        {
            if (ParentId.Equals(BootStrapper.CurrentSystemViewId))
            {
                return ResourceStringConstants.SYSTEM;
            }
            else if (ParentId.Equals(BootStrapper.CurrentCustomViewId))
            {
                return ResourceStringConstants.CUSTOMVIEW;
            }
            else
            {
                string[] splitNames = ParentId.Split('/');
                return splitNames[splitNames.Length - 1];
            }
        }

        /// <summary>
        /// Stores the container name as the home title; the action bar shows the server name
        /// instead when ShouldShowHeaderName is set.
        /// </summary>
        private void SetHomeButtonTitle()
        {
            HomeButtonTitle = containerName;
            if (BootStrapper.ShouldShowHeaderName)
            {
                Activity.ActionBar.Title = BootStrapper.ServerName;
            }
            else
            {
                Activity.ActionBar.Title = HomeButtonTitle;
            }
        }

        /// <summary>
        /// On tablets with a tab selected, inflates the layout menu and sets the first item's icon
        /// from the stored state. That item is kept in ExpandCollapseMenuItem for later icon
        /// changes; otherwise it stays null, which ShowOnlyListView tolerates.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            if (BootStrapper.IsTablet)
            {
                //Hide options menu item of expand/collapse icons while landing from system/custom tab.
                if (TabSelected != 0)
                {
                    inflater.Inflate(Resource.Menu.custom_system_item_menu, menu);
                    var expandCollapseState = TabSelected == Constants.CustomTab ? ExpandCollapseStatusCustomView : ExpandCollapseStatusSystemView;
                    switch (expandCollapseState)
                    {
                        case Constants.SplitScreenState:
                            menu.GetItem(0).SetIcon(Resource.Drawable.Expand_View);
                            break;
                        case Constants.DualViewState:
                            menu.GetItem(0).SetIcon(Resource.Drawable.expand_Details_View);
                            break;
                        case Constants.ExpandedDetailsViewState:
                            menu.GetItem(0).SetIcon(Resource.Drawable.collapsed_Details_View);
                            break;
                    }
                    ExpandCollapseMenuItem = menu.GetItem(0);
                }
            }
        }

        /// <summary>
        /// Stores the current query as the newest saved filter and opens the saved-search screen, a
        /// dialog on tablets and an activity on phones.
        /// </summary>
        private void SavedSearchButtonClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(mSearchView.Query))
            {
                // Re-adding a query moves it to the end instead of duplicating it. The list is
                // capped at 20: adding a 21st entry drops the oldest at index 0.
                if (BootStrapper.SavedFilterList.Contains(mSearchView.Query))
                {
                    BootStrapper.SavedFilterList.Remove(mSearchView.Query);
                }
                BootStrapper.SavedFilterList.Add(mSearchView.Query);
                if (BootStrapper.SavedFilterList.Count == 21)
                {
                    BootStrapper.SavedFilterList.RemoveAt(0);//Remove the 1st filter after we reach the limit
                }
            }

            if (BootStrapper.IsTablet)
            {
                //Start the activity dialog only for the tablet.
                Intent i = new Intent(Activity, typeof(SavedSearchViewActivityDialog));
                this.StartActivityForResult(i, ArgumentConstants.SAVEDSEARCHREQUESTCODE);
            }
            else
            {
                Intent i = new Intent(Activity, typeof(SavedSearchViewActivity));
                this.StartActivityForResult(i, ArgumentConstants.SAVEDSEARCHREQUESTCODE);
            }          
        }

        /// <summary>
        /// On tablets, the layout button cycles split to dual, dual to expanded, and expanded back
        /// to split. Every item is still passed to the base class, whose result is returned.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (BootStrapper.IsTablet)
            {
                if (TabSelected != 0)
                {
                    int expandCollapseState = TabSelected == Constants.CustomTab ? ExpandCollapseStatusCustomView : ExpandCollapseStatusSystemView;
                    switch (item.ItemId)
                    {
                        case Resource.Id.expand_Collapse:
                            if (expandCollapseState == Constants.SplitScreenState)
                            {
                                ShowDualView();
                            }
                            else if (expandCollapseState == Constants.DualViewState)
                            {
                                ExpandDetailView();
                            }
                            else if (expandCollapseState == Constants.ExpandedDetailsViewState)
                            {
                                ShowOnlyListView();
                            }
                            break;
                    }
                }
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Gives the list and detail panes layout weights 3 and 2 inside their LinearLayout,
        /// records the dual state for the current tab and changes the menu icon.
        /// </summary>
        public void ShowDualView()
        {            
            Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refresher).LayoutParameters = (new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 3f));

            FrameLayout layout = Activity.FindViewById<FrameLayout>(Resource.Id.tablet_detail_container);

            layout.LayoutParameters = (new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 2f));

            SetExpandCollapseState(Constants.DualViewState);
            ExpandCollapseMenuItem.SetIcon(Resource.Drawable.expand_Details_View);
        }

        /// <summary>
        /// Shrinks the list pane to 0x0 and lets the detail pane fill the space, then records the
        /// state and changes the icon.
        /// </summary>
        private void ExpandDetailView()
        {            
            Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refresher).LayoutParameters = (new LinearLayout.LayoutParams(0, 0));

            FrameLayout layout = Activity.FindViewById<FrameLayout>(Resource.Id.tablet_detail_container);

            layout.LayoutParameters = (new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            
            SetExpandCollapseState(Constants.ExpandedDetailsViewState);
            ExpandCollapseMenuItem.SetIcon(Resource.Drawable.collapsed_Details_View);
        }

        /// <summary>
        /// Fills the space with the list and shrinks the detail pane to 0x0. The icon is updated
        /// only when the menu item already exists, since this can run from OnCreate before the menu
        /// is built.
        /// </summary>
        private void ShowOnlyListView()
        {
            Activity.FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refresher).LayoutParameters = (new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            Activity.FindViewById<FrameLayout>(Resource.Id.tablet_detail_container).LayoutParameters = (new LinearLayout.LayoutParams(0, 0));

            SetExpandCollapseState(Constants.SplitScreenState);
            if (ExpandCollapseMenuItem != null)
            {
                ExpandCollapseMenuItem.SetIcon(Resource.Drawable.Expand_View);
            }
        }

        /// <summary>
        /// Creates the adapter over listForAdapter on the first call and reuses it later; each call
        /// passes the new configuration and sets it as the ListAdapter.
        /// </summary>
        private void SelectListAdapterBasedOnOrientation(Configuration newConfig)
        {
            if (customSystemAdapter == null)
            {
                customSystemAdapter = new CustomSystemItemsListAdapter(Activity, Resource.Layout.CustomSystemListItem, listForAdapter);
            }

            customSystemAdapter.SetOrientationInfo(newConfig);
            ListAdapter = customSystemAdapter;
        }

        /// <summary>
        /// Reads the state of the action bar's current tab directly, not the cached TabSelected.
        /// </summary>
        public int GetExpandCollapseState()
        {
            return Activity.ActionBar.SelectedTab.Position == Constants.CustomTab ? ExpandCollapseStatusCustomView : ExpandCollapseStatusSystemView;
        }

        /// <summary>
        /// Any tab other than CustomTab writes the system view's state.
        /// </summary>
        private void SetExpandCollapseState(int state)
        {
            if (Activity.ActionBar.SelectedTab.Position == Constants.CustomTab)
            {
                ExpandCollapseStatusCustomView = state;
            }
            else
            {
                ExpandCollapseStatusSystemView = state;
            }
        }

        /// <summary>
        /// To handle orientation change while fragment is active.
        /// </summary>
        /// <param name="newConfig"></param>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            customSystemAdapter.SetOrientationInfo(newConfig);
        }

        /// <summary>
        /// Closes the spinner so the dialog does not outlive the fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if(waitForPointsLoad != null)
            {
                waitForPointsLoad.Cancel();
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Returns true and reloads through GetData when more than five minutes have passed since
        /// the last poll was sent, whether or not that poll answered. Duration makes the gap
        /// absolute, so a clock set backwards also counts. For example, a tick six minutes after
        /// the last send reloads instead of polling.
        /// </summary>
        private bool ResetPollingFlagIfNecessary()
        {
            if (DateTime.Now.Subtract(pollStartedTime).Duration() > new TimeSpan(0,0,5, 0, 0))
            {
                Logger.Warning("More than 5 min over. Resetting IsPolling flag for System/Custom polling");
                pollStartedTime = DateTime.Now;
                GetData();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Timer tick. In order, it reloads if the last poll is too old, shows a network alert when
        /// offline, skips while a request is in flight, and then sends one poll for the visible
        /// rows.
        /// </summary>
        private void PollCustomSystem(object sender, EventArgs e)
        {
            Logger.Verbose("UI Timer fired");

            if (ResetPollingFlagIfNecessary())
            {
                return;
            }

            // check to see if connected to the network. If not connected, pop the network error message. There is no poll performed in this case
            if (!NetworkStatusInformation.IsConnectedToNetwork())
            {
                Logger.Warning("Not connected to network. No System/Custom polling occured!");
                // The alert is shown only while the app is in the foreground, logged in and not
                // already showing an alert.
                if (!BootStrapper.ApplicationInBackground && BootStrapper.HasLoggedIn && !BootStrapper.IsAlertViewVisible)
                {
                    this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).PutExtra(ArgumentConstants.UIRESPONSE, ResponseCode.NotConnectedToNetwork.ToString()));
                }
                return;
            }

            if (PollingNotAllowed)
            {
                Logger.Warning("Timer fired while polling...ignoring this System/Custom timer event");
                return;
            }
            // Set before the request so overlapping ticks are ignored until ReceivedPollResponse
            // clears it.
            PollingNotAllowed = true;
            pollStartedTime = DateTime.Now;

            if (listOfItems != null && listOfItems.Count > 0)
            {
                if (isSearching)
                {
                    // While filtering, only the filtered rows in listForAdapter are polled.
                    CustomSystemBusiness.GetPollValue(new List<BaseModel>(listForAdapter.ConvertAll(ConvertToBaseModel)), new UIEventHandler(ReceivedPollResponse));
                }
                else
                {
                    CustomSystemBusiness.GetPollValue(listOfItems, new UIEventHandler(ReceivedPollResponse));
                }
            }
        }

        /// <summary>
        /// Clears the in-flight flag first, then applies values only if the first returned row
        /// belongs to the current folder. While filtering, listOfItems and the cache flag are left
        /// alone, and the early return also skips the alert handling below.
        /// </summary>
        private void ReceivedPollResponse(object sender, UIResponseArgs e)
        {
            PollingNotAllowed = false;
            if (e.IsItemPresent)
            {
                if (e.ContainerItems.Count > 0 && (e.ContainerItems[0] as BaseItemModel).ContainerItemId == ParentId)
                {
                    if (isSearching)
                    {
                        UpdateListAdapter(e.ContainerItems);
                        return;
                    }
                    else
                    {
                        // Fresh server values are marked for the cache, which UpdateCustomSystem
                        // writes later.
                        InsertToCache = true;
                        listOfItems = e.ContainerItems;
                        UpdateListAdapter(listOfItems);
                    }
                }

                if (BootStrapper.IsAlertViewVisible && !IsDetached)
                {
                    this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).SetFlags(ActivityFlags.ClearTop));
                    BootStrapper.IsAlertViewVisible = false;
                }
            }
            else
            {
                // Failed polls open an alert with the response status unless one is already
                // visible.
                if (!BootStrapper.IsAlertViewVisible)
                {
                    this.StartActivity(new Intent(Activity, typeof(NetworkAlertActivity)).PutExtra(ArgumentConstants.UIRESPONSE, e.Status.ToString()));
                }
            }
        }

        /// <summary>
        /// Blocks polling, then starts one thread that reads the cache and one, only when online,
        /// that fetches from the server. Either thread may draw first. With no ParentId it clears
        /// the list, closes the spinner and loads nothing.
        /// </summary>
        private void GetData()
        {
            PollingNotAllowed = true;
            if (string.IsNullOrEmpty(ParentId))
            {
                listOfItems.Clear();
                if(waitForPointsLoad != null)
                {
                    waitForPointsLoad.Cancel();
                }
                return;
            }

            //this is to prevent UI thread from doing long running tasks like db query and TLS tasks.
            new Thread(new ThreadStart(() =>
            {
                // The cache read replaces the listOfItems reference from this background thread.
                listOfItems = CustomSystemBusiness.GetDataFromCache(ParentId);

                // Object-property points are removed when server properties are hidden.
                if (BootStrapper.ShouldHideServerProperties)
                {
                    if(listOfItems != null && listOfItems.Count != 0)
                    listOfItems.RemoveAll(x => x is PointModel && (x as PointModel).IsObjectProperty);
                }

                try
                {
                    if (listOfItems.Count > 0)
                    {
                        var containerTime = (listOfItems[0] as ItemModel).TimeStamp;
                        var timeSince = DateTime.Now.Subtract(containerTime);
                        // The first row's TimeStamp decides staleness for every row. For example,
                        // a timestamp 4 minutes old gives TotalMinutes 4, which is over 3, so
                        // every row is marked stale.
                        bool isStale = timeSince.TotalMinutes > 3 ? true : false;
                        // ToList copies only the list; the rows are the same objects, so IsStale
                        // is set on listOfItems' items.
                        listOfItems.ToList().ForEach(c => (c as ItemModel).IsStale = isStale);
                        customSystemAdapter.BackUp = new List<ItemModel>(listOfItems.ConvertAll<ItemModel>(ConvertToItemModel));
                        customSystemAdapter.BackUp = Helper.FixItemIcons(customSystemAdapter.BackUp);
                        // Draws only if the cached rows still belong to the folder shown, since
                        // the user may have moved on.
                        if ((listOfItems[0] as BaseItemModel).ContainerItemId == ParentId)
                        {
                            UpdateListAdapter(listOfItems);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A null cache result throws at Count and ends here, which closes the spinner.
                    Logger.Error(e.Message);
                    if(waitForPointsLoad != null)
                    {
                        waitForPointsLoad.Cancel();
                    }
                }

            })).Start();

            if (NetworkStatusInformation.IsConnectedToNetwork())
            {
                //this is to prevent UI thread from doing long running tasks like network calls.
                new Thread(new ThreadStart(() =>
                {
                    // Marks a fetch as pending before the request, so pull-to-refresh waits for
                    // it.
                    IsRefreshComplete = false;
                    GetContainerItemsWithTimeout();
                })).Start();
            }
        }

        /// <summary>
        /// Update Custom/System tree
        /// </summary>
        public void UpdateCustomSystem()
        {
            new Thread(new ThreadStart(() =>
            {
                if (listOfItems != null && listOfItems.Count != 0)
                {
                    if (InsertToCache)
                    {
                        CustomSystemData.InsertCustomSystem(listOfItems);
                        InsertToCache = false;
                    }
                }
            })).Start();
        }

        //This method is invoked from CustomSystemDetailFragemnt to update the adapter
        public void UnselectHighlight()
        {
            // The work is posted to the UI thread, so callers on any thread can use this.
            Activity.RunOnUiThread(() =>
            {
                customSystemAdapter.PositionOfItemSelected = -1;
                customSystemAdapter.NotifyDataSetChanged();
            });
        }

        private void RemovePropertyPointsFromTreeView()
        {
        }

        /// <summary>
        /// Reads the cache on the caller's thread and redraws. Unlike GetData, it does not mark
        /// stale rows or remove property points.
        /// </summary>
        public void UpdateCustomSystemTreeView()
        {
            listOfItems = CustomSystemBusiness.GetDataFromCache(ParentId);
            UpdateListAdapter(listOfItems);
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
        }

        /// <summary>
        /// IsScrolling is true for any state other than Idle. Scrolling with an empty query drops
        /// search focus and leaves search mode.
        /// </summary>
        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
            IsScrolling = scrollState != ScrollState.Idle;

            if (mSearchView != null && string.IsNullOrEmpty(mSearchView.Query))
            {
                mSearchView.ClearFocus();
                isSearching = false;
            }
        }

        /// <summary>
        /// Accepts empty text. Rejects '/', '**', and '~' anywhere but the start, removing one
        /// character at the last match, writing the corrected text back and showing an error. For
        /// example, "ab**c" becomes "ab*c", and "a~b" becomes "ab".
        /// </summary>
        private bool ValidateSearchString(string newText)
        {
            if (string.IsNullOrEmpty(newText))
            {
                return true;
            }
            if (newText.Contains("/"))
            {
                newText = newText.Remove(newText.LastIndexOf("/", StringComparison.InvariantCulture), 1);
                mSearchView.SetQuery(newText, true);
                ShowAlertForWrongSearchString();
                return false;
            }
            if (newText.Contains("**"))
            {
                newText = newText.Remove(newText.LastIndexOf("**", StringComparison.InvariantCulture), 1);
                mSearchView.SetQuery(newText, true);
                ShowAlertForWrongSearchString();
                return false;
            }
            if (newText.Contains("~") && !newText.StartsWith("~"))
            {
                newText = newText.Remove(newText.LastIndexOf("~", StringComparison.InvariantCulture), 1);
                mSearchView.SetQuery(newText, true);
                ShowAlertForWrongSearchString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The alert's handler only logs the button that was pressed.
        /// </summary>
        private void ShowAlertForWrongSearchString()
        {
            new ObmedorNotification().GenerateAlert(ResourceStringConstants.CONTEXUAL_FILTER_INVALID_SEARCH_QUERY, ResourceStringConstants.ERROR, ResourceStringConstants.OK, "", AlertHandler, Activity);
        }

        public void AlertHandler(object sender, DialogClickEventArgs clickEventArgs)
        {
            Logger.Verbose("Alert Handler fired**************" + clickEventArgs.Which);
        }

        /// <summary>
        /// Opens the saved-search screen when the box gains focus, unless the focus came from a
        /// back-navigation restore or a saved-search result; in those cases it only resets both
        /// flags.
        /// </summary>
        private void LaunchSavedSearchActivity()
        {
            if (!folderNavigatedBack && !isQueryFromSavedSearch)
            {
                if (BootStrapper.IsTablet)
                {
                    //Start the activity dialog only for the tablet.
                    Intent i = new Intent(Activity, typeof(SavedSearchViewActivityDialog));
                    this.StartActivityForResult(i, ArgumentConstants.SAVEDSEARCHREQUESTCODE);
                }
                else//Phone activity
                {
                    Intent i = new Intent(Activity, typeof(SavedSearchViewActivity));
                    this.StartActivityForResult(i, ArgumentConstants.SAVEDSEARCHREQUESTCODE);
                }
            }
            else
            {
                isQueryFromSavedSearch = false;
                folderNavigatedBack = false;
            }
        }

        /// <summary>
        /// Losing focus clears the query, leaves search mode, hides the keyboard and turns
        /// pull-to-refresh back on. Gaining focus turns pull-to-refresh off and may open the
        /// saved-search screen.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            if (!hasFocus)
            {
                RefreshControl.Enabled = true;
                mSearchView.SetQuery(string.Empty, true);
                mSearchView.ClearFocus();
                isSearching = false;

                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(v.WindowToken, 0);
            }
            else
            {
                RefreshControl.Enabled = false;
                LaunchSavedSearchActivity();
            }
        }

        /// <summary>
        /// Handles the results of the saved search and network alert activities.
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == ArgumentConstants.SAVEDSEARCHREQUESTCODE)
            {
                if (resultCode == Result.Ok)
                {
                    string searchData = data.GetStringExtra(ArgumentConstants.SEARCHDATA);
                    if(searchData != null)
                    {
                        // Set before the box is opened and filled, so the focus that follows does
                        // not reopen the saved-search screen. SetQuery with false fills the text
                        // without submitting it.
                        isQueryFromSavedSearch = true;

                        mSearchView.Iconified = false;
                        mSearchView.SetQuery(searchData, false);
                    }
                }
            }
            else if(requestCode == ArgumentConstants.ALERTRESPONSECODE)
            {
                if (resultCode == Result.Ok)
                {
                    // The spinner closes when the alert returns the "ContinueBeforLoad" result or
                    // any non-Ok result; other Ok results leave it open.
                    if (string.Equals(data.GetStringExtra(ArgumentConstants.SETRESULT), "ContinueBeforLoad"))
                    {
                        if(waitForPointsLoad != null)
                        {
                            waitForPointsLoad.Cancel();
                        }
                    }
                }
                else
                {
                    if (waitForPointsLoad != null)
                    {
                        waitForPointsLoad.Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Always filters the adapter's full BackUp, never the previous result. Queries with '~',
        /// '*' or '?' use the MatchesWildcard extension; others do a case-insensitive substring
        /// match, so "pump" matches "Main Pump 2". Empty text matches every row, because
        /// Contains("") is true. An empty or null BackUp gives an empty list.
        /// </summary>
        private List<ItemModel> SearchInAdapter(string constraint)
        {
            // The adapter is pointed at BackUp here, so until the caller assigns the result it
            // shows every row.
            customSystemAdapter.DataToLoad = customSystemAdapter.BackUp; //* Getting the backup of the all the items available in the current view. 
            List<ItemModel> searchList = new List<ItemModel>();
            if (customSystemAdapter.DataToLoad != null && customSystemAdapter.DataToLoad.Any())
            {
                if (constraint.Contains("~") || constraint.Contains("*") || constraint.Contains("?"))
                {
                    searchList = customSystemAdapter.DataToLoad.MatchesWildcard(item => item.Name.ToLower(), constraint.ToLower()).ToList();
                }
                else
                {
                    foreach (ItemModel item in customSystemAdapter.DataToLoad)
                    {
                        if (item.Name.ToLower().Contains(constraint.ToLower()))
                        {
                            searchList.Add(item);
                        }
                    }
                }
            }
            return searchList;
        }

        /// <summary>
        /// Keeps past searches as a most-recent-last list capped at 20, the same way
        /// SavedSearchButtonClicked does, and hides the keyboard.
        /// </summary>
        private void SearchViewQueryTextSubmitted(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            if (BootStrapper.PastSearchedList.Contains(e.Query))
            {
                BootStrapper.PastSearchedList.Remove(e.Query);
            }
            BootStrapper.PastSearchedList.Add(e.Query);
            if (BootStrapper.PastSearchedList.Count == 21)
            {
                BootStrapper.PastSearchedList.RemoveAt(0);//Remove the 1st filter after we reach the limit
            }

            InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(mSearchView.WindowToken, 0);
        }

        /// <summary>
        /// To configure the search based on the query.
        /// </summary>
        /// <param name="e"></param>
        private void ConfigureSearchBasedOnQuery(SearchView.QueryTextChangeEventArgs e)
        {
            // Empty text only resets the button's look; isSearching is cleared by focus loss,
            // scrolling or folder navigation.
            if (string.IsNullOrEmpty(e.NewText))
            {
                if (saveSearchButton != null)
                {
                    saveSearchButton.SetBackgroundResource(Resource.Drawable.saved_search_normal);
                }
            }
            else
            {
                isSearching = true;
                if (saveSearchButton != null)
                {
                    saveSearchButton.SetBackgroundResource(Resource.Drawable.saved_search_highlighted);
                } 
                if (BootStrapper.IsTablet)//Set the textbox for landscape mode.
                {
                    mCallback = (CustomSystemTabCallbacks)Activity;
                    // On tablets the host is told that filtering has started.
                    mCallback.OnSearchSelected(true);
                }
            }
        }

        /// <summary>
        /// Validates the text, filters on this thread, then posts the result to the UI thread.
        /// There, listForAdapter becomes the filtered list, so clicks and edits index the rows on
        /// screen.
        /// </summary>
        private void SearchQueryTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (!ValidateSearchString(e.NewText))
            {
                return;
            }

            if (customSystemAdapter != null)
            {
                searchList = SearchInAdapter(e.NewText);
                Activity.RunOnUiThread(() =>
                {
                    customSystemAdapter.DataToLoad = searchList;
                    listForAdapter = searchList;
                    customSystemAdapter.NotifyDataSetChanged();
                    ConfigureSearchBasedOnQuery(e);
                });
            }
        }

        /// <summary>
        /// Finds the search box in rootView and wires its focus and query handlers. It then adds
        /// the save-search button to the platform's internal search plate, looked up by name; if
        /// that view is not found, the button is created but never shown.
        /// </summary>
        private void DesignSearchView()
        {
            mSearchView = (SearchView)rootView.FindViewById(Resource.Id.searchView);
            //SearchView Events
            mSearchView.SetOnQueryTextFocusChangeListener(this);
            mSearchView.SetOnQueryTextListener(this);

            mSearchView.SetQueryHint(ResourceStringConstants.FILTERLIST + "...");

            mSearchView.SetIconifiedByDefault(false);

            mSearchView.QueryTextSubmit += SearchViewQueryTextSubmitted;
            mSearchView.QueryTextChange += SearchQueryTextChanged;

            int searchPlateId = Resources.GetIdentifier("android:id/search_plate", null, null);

            var searchEditPlate = (LinearLayout)mSearchView.FindViewById(searchPlateId);

            saveSearchButton = new ImageButton(Activity);
            saveSearchButton.Id = Resource.Id.saveSearchButton;
            saveSearchButton.SetBackgroundResource(Resource.Drawable.saved_search_normal);
            saveSearchButton.Click += SavedSearchButtonClicked;

            if (searchEditPlate != null)
            {
                searchEditPlate.AddView(saveSearchButton);
            }
        }

        /// <summary>
        /// Interface methods that only return true; filtering and submit work is in the
        /// QueryTextChange and QueryTextSubmit handlers.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            return true;
        }

        public bool OnQueryTextSubmit(string query)
        {
            return true;
        }

        /// <summary>
        /// The host Activity must implement this. OnCustomSystemItemSelected is called on every
        /// valid row click, and OnSearchSelected(true) is called on tablets when a non-empty filter
        /// is entered.
        /// </summary>
        public interface CustomSystemTabCallbacks
        {
            void OnSearchSelected(bool isSearching);
            void OnCustomSystemItemSelected(ItemModel selectedItem);
        }
    }
}
