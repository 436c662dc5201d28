/*
 * Hosts three action-bar tabs (alarms, the system tree and a custom view) that share one main
 * fragment container, and swaps their fragments in and out as tabs are selected and unselected.
 * When an item is tapped in a system or custom list, its model type decides what happens.
 * Containers drill into the folder and push onto that tab's navigation stack. Points, alarms and
 * trend logs open either in the side details container or in a separate activity, depending on
 * BootStrapper.IsTablet. The selectedTabIndex field decides which stack, detail fragment and title
 * every later call uses, and Back pops that stack. A screen-off receiver lives from creation to
 * destruction, and the custom poll timer is stopped whenever a folder tab is left or the activity
 * pauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.OS;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Views;

using Obmedor.Core;
using Obmedor.Core.Droid;

using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;

using ModelType = EVVOVEL.Common.Model.ModelType;
using Android.Support.V4.Widget;
using Android.Content.Res;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Listing orientation and screen-size changes means rotation does not recreate the activity:
    /// Android calls OnConfigurationChanged instead, so the fragments, stacks and selectedTabIndex
    /// stay in place. AdjustResize shrinks the window when the soft keyboard opens.
    /// </summary>
    [Activity (ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    public class CustomSystemAlarmActivity : BaseFragmentActivity, ActionBar.ITabListener, CustomSystemTabFragment.CustomSystemTabCallbacks, SwipeRefreshLayout.IOnRefreshListener
    {		
        /// <summary>
        /// Position of the tab last passed to OnTabSelected. AddToStack, DeleteFragment,
        /// AssignDetailFragments, LoadContainerItems, NavigateBack, OnRefresh and OnResume all
        /// branch on it.
        /// </summary>
        public int selectedTabIndex;
		/// <summary>
		/// Tags given to fragments placed in the details container by LoadAlarmItem and
		/// LoadPointItem.
		/// </summary>
		const string DETAIL_FRAGMENT_TAG = "DetailFragment";
        const string ALARM_DETAIL_FRAGMENT_TAG = "AlarmDetailFragment";
		/// <summary>
		/// Static, so the most recently created point detail fragment is shared by every instance
		/// of this activity.
		/// </summary>
		static PointDetailFragment pointDetailFragment;
        /// <summary>
        /// Looked up in InitializeRefreshWidget; its pull gesture calls OnRefresh on this activity.
        /// </summary>
        public ScrollChildSwipeRefreshLayout PullToRefresh;
        static PointAlarmDetailFragment pointAlarmDetailFragment;
		public static GraphicsDetailWebFragment graphicsDetailWebFragment;
        SearchView mSearchView;
        IMenuItem searchItem;
        /// <summary>
        /// Stays null when OnCreate takes the early exit, which is why OnDestroy checks it before
        /// unregistering.
        /// </summary>
        Android.Content.BroadcastReceiver Receiver;

        protected override void OnCreate(Bundle bundle)
        {
            // The base call must run even on the early-exit path, because Android requires it
            // before Finish.
            base.OnCreate(bundle);
            // A non-null bundle means Android recreated the activity after killing it; the session
            // is not carried over, so the user is logged off and this instance finishes unbuilt.
            if (bundle != null)
            {
                bundle = null; //Make it null
                UIHelper.LogOff(this);
                Finish();
                return;
            }

            // Registered only on the normal path; OnDestroy unregisters it.
            RegisterSleepReceiver();

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);
            //Swipe to refresh
            this.InitializeRefreshWidget();
            // Only some layout variants contain a details container, and its presence marks the
            // device as a tablet. IsTablet is only ever set to true here, never reset to false.
            var detailsFrame = FindViewById(Resource.Id.detailsFragmentContainer);
            if (detailsFrame != null)
                BootStrapper.IsTablet = true;
            //Initialize actionbar
            SetUpActionBarTabs(new string[] { Resources.GetString(Resource.String.AlarmTitle) + " (0/0)", Resources.GetString(Resource.String.SystemTitle), Resources.GetString(Resource.String.CustomViewTitle) }, this);

            // Selects the tab named by BootStrapper.DefaultTabOption and leaves building or
            // attaching its fragment to the tab listener callbacks below.
            ActionBar.SetSelectedNavigationItem((int)BootStrapper.DefaultTabOption);
        }
        private void RegisterSleepReceiver()
        {
            //Register Screen_Off to log off the user
            var intent_filter = new IntentFilter("android.intent.action.SCREEN_OFF");
            Receiver = new HasDeviceGoneToSleep();
            // SCREEN_OFF is delivered only to receivers registered at runtime like this, not to
            // ones declared in the manifest.
            RegisterReceiver(Receiver, intent_filter);
        }

		/// <summary>
		/// Raises the tab selected event.
		/// </summary>
		/// <param name="tab">Tab.</param>
		/// <param name="ft">Ft.</param>
		public void OnTabSelected (ActionBar.Tab tab, FragmentTransaction ft)
        {            
            // Stored before dispatching because the SetUp methods call AddToStack, which pushes
            // onto the stack of whichever tab selectedTabIndex names.
            selectedTabIndex = tab.Position; // Take note of selected tab
			switch (tab.Position)
			{
			case (int)TabIndex.Custom:
				SetUpCustomViewTab(ft);
				break;
			case (int)TabIndex.System:				
			{
				SetUpSystemViewTab(ft);
				break;
			}
			case (int)TabIndex.Alarm:
				SetUpAlarmsTab(ft);
				break;
            default: break;
			}
        }

        /// <summary>
        /// Forwards the refresh to whatever fragment currently sits in the main container. Only the
        /// selected tab's fragment is attached there, so it is a NewAlarmBaseFragment on the alarm
        /// tab and a CustomSystemTabFragment on the other two.
        /// </summary>
        public void OnRefresh()
        {
            var baseListFragmentPullToRefresh = (FragmentManager.FindFragmentById(Resource.Id.fragment_container) as BaseListFragment);
            switch (selectedTabIndex)
            {
                case (int)TabIndex.Alarm:
                    (FragmentManager.FindFragmentById(Resource.Id.fragment_container) as NewAlarmBaseFragment).ExecutePullToRefresh();
                    break;
                // The system and custom tabs share the same fragment type, so both take the same
                // refresh path.
                case (int)TabIndex.System:
                case (int)TabIndex.Custom:
                    (baseListFragmentPullToRefresh as CustomSystemTabFragment).ExecutePullToRefresh();
                    break;
                default: break;
            }
        }

        private void InitializeRefreshWidget()
        {
            PullToRefresh = FindViewById<ScrollChildSwipeRefreshLayout>(Resource.Id.refresher);

            //Attach action to be performed when user pulls the list of items to refresh the list
            PullToRefresh.SetOnRefreshListener(this);
        }

		/// <summary>
		/// Raises the tab reselected event.
		/// </summary>
		/// <param name="tab">Tab.</param>
		/// <param name="ft">Ft.</param>
		public void OnTabReselected (ActionBar.Tab tab, FragmentTransaction ft)
        {
			
        }

		/// <summary>
		/// Raises the tab unselected event.
		/// </summary>
		/// <param name="tab">Tab.</param>
		/// <param name="ft">Ft.</param>
		public void OnTabUnselected (ActionBar.Tab tab, FragmentTransaction ft)
        {
            // Fragments are detached rather than removed, so they keep their state and the SetUp
            // methods can reattach the same instances later. Detail fragments live in the separate
            // details container, so they are detached through their own transaction, committed at
            // once.
            switch (tab.Position)
            {				
				case (int)TabIndex.Custom:					
					{
						// The system and custom tabs both stop the same custom poll timer when
						// they are left.
						CustomSystemBusiness.StopCustomPollTimer();
						ft.Detach(customFragment);
						if (customDetailFragment != null)
						{
							var detachTransaction = FragmentManager.BeginTransaction();
							detachTransaction.Detach(customDetailFragment);
							detachTransaction.Commit();
						}
						break;
					}
				case (int)TabIndex.System:
					{						
						CustomSystemBusiness.StopCustomPollTimer();
						ft.Detach(systemFragment);
						if (systemDetailFragment != null)
						{
							var detachTransaction = FragmentManager.BeginTransaction();
							detachTransaction.Detach(systemDetailFragment);
							detachTransaction.Commit();
						}
						break;
					}
                case (int)TabIndex.Alarm:
                    {                        
                        ft.Detach(alarmFragment);
                        break;
                    }
                default: break;
			}
        }

		/// <summary>
		/// Sets up CustomView.
		/// </summary>
		/// <param name="ft">Ft.</param>
		private void SetUpCustomViewTab(FragmentTransaction ft)
		{
			// The first selection creates and adds the fragment; later selections reattach the
			// detached instance along with any open detail fragment.
			if (customFragment == null)
			{
				customFragment = new CustomSystemTabFragment();
				
				if (BootStrapper.ShouldShowHeaderName)
				{
					customFragment.HomeButtonTitle = BootStrapper.ServerName;
				}
				else
					customFragment.HomeButtonTitle = CyvoVo.ResourceStringConstants.CUSTOMVIEW;

				var bundle = new Bundle();
				// The root id comes from BootStrapper and becomes the first entry on
				// customViewStack through AddToStack below.
				bundle.PutString(ArgumentConstants.CONTAINER_ID, BootStrapper.CurrentCustomViewId); //Pass the folder Id to the fragment
				bundle.PutString(ArgumentConstants.CONTAINER_NAME, CyvoVo.ResourceStringConstants.CUSTOMVIEW); //Pass the folder Name to the fragment
				customFragment.Arguments = bundle;
                // RetainInstance keeps this fragment object alive when Android recreates the
                // activity.
                customFragment.RetainInstance = true;

				// Adding goes through a new transaction committed immediately, while reattaching
				// uses the transaction supplied by the tab callback.
				var addTransaction = FragmentManager.BeginTransaction();
				addTransaction.Add(Resource.Id.fragment_container, customFragment);
				addTransaction.Commit();

				// Pushes the root id, so the stack count is 1 while the root is shown. AddToStack
				// enables Up, but the count check below turns it back off at the root.
				AddToStack(BootStrapper.CurrentCustomViewId);
			}
			else
			{
				ft.Attach(customFragment);
				if (customDetailFragment != null)
				{
					ft.Attach(customDetailFragment);
				}
			}

            // Up is offered only below the root. For example, the stack holds just the root (count
            // 1, Up disabled); drilling into one folder pushes an id (count 2, Up enabled).
            if (customViewStack.Count <= 1)
			{
				SetHomeAndBackButtonEnabled(false);
			}
			else
			{
                SetHomeAndBackButtonEnabled(true);
			}

			if (BootStrapper.ShouldShowHeaderName)
			{
				mActionBar.Title = BootStrapper.ServerName;
			}
			else
			{
				mActionBar.Title = customFragment.HomeButtonTitle;
			}
		}

		/// <summary>
		/// Sets up SystemView.
		/// </summary>
		/// <param name="ft">Ft.</param>
		private void SetUpSystemViewTab(FragmentTransaction ft)
		{
			// Mirrors SetUpCustomViewTab, using the system root id, systemViewStack and
			// systemDetailFragment.
			if (systemFragment == null)
			{
				systemFragment = new CustomSystemTabFragment();
				
				if (BootStrapper.ShouldShowHeaderName)
				{
					systemFragment.HomeButtonTitle = BootStrapper.ServerName;
				}
				else
					systemFragment.HomeButtonTitle = CyvoVo.ResourceStringConstants.SYSTEM;

				var bundle = new Bundle();
				bundle.PutString(ArgumentConstants.CONTAINER_ID, BootStrapper.CurrentSystemViewId); //Pass the folder Id to the fragment
				bundle.PutString(ArgumentConstants.CONTAINER_NAME, CyvoVo.ResourceStringConstants.SYSTEM); //Pass the folder Name to the fragment
				systemFragment.Arguments = bundle;
                systemFragment.RetainInstance = true;

				var addTransaction = FragmentManager.BeginTransaction();
				addTransaction.Add(Resource.Id.fragment_container, systemFragment);
				addTransaction.Commit();

				AddToStack(BootStrapper.CurrentSystemViewId);
            }
            else
            {
                ft.Attach(systemFragment);
                if (systemDetailFragment != null)
                {
                    ft.Attach(systemDetailFragment);
                }
            }

            // Whether the tab is at the root decides both Up and the title; a server name, when
            // shown, overrides either title.
            if (systemViewStack.Count <= 1)
            {
                SetHomeAndBackButtonEnabled(false);

                if (BootStrapper.ShouldShowHeaderName)
                {
                    mActionBar.Title = BootStrapper.ServerName;
                }
                else
                    mActionBar.Title = CyvoVo.ResourceStringConstants.SYSTEM;
            }
            else
            {
                SetHomeAndBackButtonEnabled(true);

                if (BootStrapper.ShouldShowHeaderName)
                {
                    mActionBar.Title = BootStrapper.ServerName;
                }
                else
                    mActionBar.Title = systemFragment.HomeButtonTitle;
            }
		}

		/// <summary>
		/// Sets up Alarms.
		/// </summary>
		/// <param name="ft">Ft.</param>
		private void SetUpAlarmsTab(FragmentTransaction ft)
		{
			// The alarm tab has no navigation stack, so Up stays disabled on it whether the
			// fragment is new or reattached.
			if (alarmFragment == null)
			{
                alarmFragment = new NewAlarmBaseFragment();

                var bundle = new Bundle();
				alarmFragment.Arguments = bundle;
                alarmFragment.RetainInstance = true;

				var addTransaction = FragmentManager.BeginTransaction();
                if (BootStrapper.IsTablet)
                {
                    addTransaction.Add(Resource.Id.fragment_container, alarmFragment);
                }
                else
                {
                    addTransaction.Add(Resource.Id.fragment_container, alarmFragment);
                }
				addTransaction.Commit();
			}
			else
			{
				ft.Attach(alarmFragment);
			}

			SetHomeAndBackButtonEnabled(false);

			if (BootStrapper.ShouldShowHeaderName)
			{
				mActionBar.Title = BootStrapper.ServerName;
			}
			else
				mActionBar.SetTitle(Resource.String.AlarmTitle);
		}

		/// <summary>
		/// Add to stack.
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void AddToStack(string id)
		{
            // Enables Up on every push. A push on the alarm tab matches neither case and changes
            // no stack.
            SetHomeAndBackButtonEnabled(true);

			switch (selectedTabIndex)
			{
				case (int)TabIndex.System:
					{
						systemViewStack.Push(id);	
						break;
					}
				case (int)TabIndex.Custom:
					{
						customViewStack.Push(id);
						break;
					}
			}
		}

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Clearing first stops items from doubling up when the menu is rebuilt; tablet and
            // phone layouts inflate different menu resources.
            menu.Clear();
            if (BootStrapper.IsTablet)
                MenuInflater.Inflate(Resource.Menu.MenuCustomViewTablet, menu);
            else
                MenuInflater.Inflate(Resource.Menu.MenuCustomView, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar home/up button is routed to Back, so it pops the current tab's
                // folder stack.
                case Android.Resource.Id.Home:
                    {
                        OnBackPressed();
                        break;
                    }                
                case Resource.Id.menu_settings:
                    {
                        var settingsIntent = new Intent(this, typeof(SettingsActivity));
                        this.StartActivity(settingsIntent);
                        break;
                    }
                case Resource.Id.menu_logout:
                    {
                        UIHelper.LogOff(this);
                        break;
                    }
                default: break;
            }

            // The base class is called for every item, including those already handled above.
            return base.OnOptionsItemSelected(item);
        }

		/// <summary>
		/// On search selected.
		/// </summary>
		/// <param name="isSearching">If set to <c>true</c> is searching.</param>
		public void OnSearchSelected(Boolean isSearching)
        {
            // Starting a search closes the detail fragment of the current folder tab; ending one
            // changes nothing.
            if (isSearching)
            {
                DeleteFragment();
            }
        }

		/// <summary>
		/// Unselects the object.
		/// </summary>
		public void UnselectObject()
		{
			// Removes whatever fragment is in the details container. The main container's fragment
			// is then treated as a CustomSystemTabFragment, so this expects the system or custom
			// tab to be showing.
			var detailTransaction = FragmentManager.BeginTransaction();
			detailTransaction.Remove(FragmentManager.FindFragmentById(Resource.Id.detailsFragmentContainer));
			detailTransaction.Commit();

			((FragmentManager.FindFragmentById(Resource.Id.fragment_container) as CustomSystemTabFragment)).shouldUnselectGraphicObject = true;
			(FragmentManager.FindFragmentById(Resource.Id.fragment_container) as CustomSystemTabFragment).UnselectHighlight();
		}

		/// <summary>
		/// Raises the custom system item selected event.
		/// </summary>
		/// <param name="selectedItem">Selected item.</param>
		public void OnCustomSystemItemSelected(ItemModel selectedItem)
		{
			// Folder, Device and Server are browsed as containers; Graphic, Calendar and Schedule
			// open in the web view. The point types are matched in the default branch, and any
			// other type is ignored.
			switch (selectedItem.ModelType)
			{
				case ModelType.Folder:
				case ModelType.Device:
				case ModelType.Server:
				{
						LoadContainerItems(selectedItem);
						break;
				}
				case ModelType.AlarmPoint:
				{
						LoadAlarmItem(selectedItem);
						break;
					}
				case ModelType.TrendLog:
					{
						LoadTrendLogItem(selectedItem);
						break;
					}
				case ModelType.Graphic:
				case ModelType.Calendar:
				case ModelType.Schedule:
				{
                        LoadGraphicItem(selectedItem);
                        break;
				}
				default:
					{
                        if (selectedItem.ModelType == ModelType.DigitalPoint || selectedItem.ModelType == ModelType.AnalogPoint
                                || selectedItem.ModelType == ModelType.MultistatePoint || selectedItem.ModelType == ModelType.StringPoint
                                 || selectedItem.ModelType == ModelType.DateTimePoint || selectedItem.ModelType == ModelType.Point)
    						LoadPointItem(selectedItem);
						break;
					}
			}
		}

        private void LoadGraphicItem(ItemModel selectedItem)
        {
                      
            try
            {
                // For a Graphic on a server whose SBOVersion is below 1.6, the graphic is browsed
                // like a container. Calendars and schedules, and graphics on 1.6 or later, open
                // GraphicsWebViewActivity.
                if (BootStrapper.SBOVersion < 1.6 && selectedItem.ModelType == ModelType.Graphic)
                {
                    LoadContainerItems(selectedItem);
                }
                else
                {
                    Intent i = new Intent(this, typeof(GraphicsWebViewActivity));
                    // The item travels to the next activity as a JSON string extra.
                    i.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<ItemModel>.Serialize(selectedItem));
                    this.StartActivity(i);
                }
            }
            catch (Exception e)
            {
                // A failure is only logged, so the tap produces no navigation.
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Loads the point item.
        /// </summary>
        /// <param name="selectedItem">Selected item.</param>
        public void LoadPointItem(ItemModel selectedItem)
		{
			// On a tablet, the detail replaces the details container. On a phone,
			// PointDetailActivity is started for a result so that edits come back through
			// OnActivityResult.
			if (BootStrapper.IsTablet)
			{
				pointDetailFragment = new PointDetailFragment();
				// Recorded before the commit so DeleteFragment and OnTabUnselected can later
				// remove or detach it for the current tab.
				AssignDetailFragments(pointDetailFragment);

				var bundle = new Bundle();
				// The cast requires selectedItem to be a PointModel at runtime, or it throws
				// InvalidCastException.
				bundle.PutString(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize((PointModel)selectedItem));
				pointDetailFragment.Arguments = bundle;

				FragmentTransaction ft = FragmentManager.BeginTransaction();
				ft.Replace(Resource.Id.detailsFragmentContainer, pointDetailFragment, ALARM_DETAIL_FRAGMENT_TAG);
				ft.Commit();
		    }
		    else
		    {
                var model = (PointModel)selectedItem;
                Intent i = new Intent(this, typeof(PointDetailActivity));
                i.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize(model));
                StartActivityForResult(i, ArgumentConstants.FORCINGREQUESTCODE);
            }
		}

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Only Ok results from the point detail request are handled. The returned JSON point
            // is handed to the list fragment so its entry reflects the edit; cancelled or other
            // results are ignored.
            if (requestCode == ArgumentConstants.FORCINGREQUESTCODE && resultCode == Result.Ok)
            {
                string selectedItemString = data.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
                var editedPoint = JsonSerializer<PointModel>.Deserialize(selectedItemString);
                                
                (FragmentManager.FindFragmentById(Resource.Id.fragment_container) as CustomSystemTabFragment).UpdateEditedItemModel(editedPoint);
            }
        }

		/// <summary>
		/// Loads the trend log item.
		/// </summary>
		/// <param name="selectedItem">Selected item.</param>
		private void LoadTrendLogItem(ItemModel selectedItem)
		{
			// Cast before branching, so both the tablet and phone paths serialize the same
			// TrendLogModel.
			var model = (TrendLogModel)selectedItem;
			if (BootStrapper.IsTablet)
			{
                // Only the tablet path sets BootStrapper.isTrendLoaded.
                BootStrapper.isTrendLoaded = true;
				var trendLogFragment = new TrendLogFragment();
				AssignDetailFragments(trendLogFragment);

                var bundle = new Bundle();
				bundle.PutString(ArgumentConstants.SELECTED_ITEM, JsonSerializer<TrendLogModel>.Serialize(model));
				trendLogFragment.Arguments = bundle;
	
				FragmentTransaction ft = FragmentManager.BeginTransaction();
                // Unlike the point and alarm details, this fragment is placed without a tag.
                ft.Replace(Resource.Id.detailsFragmentContainer, trendLogFragment);
				ft.Commit();
			}
			else
			{
				Intent i = new Intent(this, typeof(TrendLogActivity));
				i.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<TrendLogModel>.Serialize(model));
                StartActivity(i);
			}
		}

		/// <summary>
		/// Loads the container items.
		/// </summary>
		/// <param name="selectedItem">Selected item.</param>
		public void LoadContainerItems(ItemModel selectedItem)
		{
			// Navigating into a folder marks the fragment as moving forward and closes the current
			// detail. It then pushes the selected item's ContainerItemId, which NavigateBack later
			// pops and navigates to. On the alarm tab nothing happens; exceptions are logged and
			// swallowed.
			try
			{
				switch (selectedTabIndex)
				{
					case (int)TabIndex.System:
						{
							systemFragment.HasNavigatedBack = false;
							systemFragment.HasNavigatedForward = true;
							systemFragment.NavigateToFolder(selectedItem.Id);
							DeleteFragment();
							AddToStack(selectedItem.ContainerItemId);
							break;
						}
					case (int)TabIndex.Custom:
						{
							customFragment.HasNavigatedBack = false;
							customFragment.HasNavigatedForward = true;
							DeleteFragment();
							customFragment.NavigateToFolder(selectedItem.Id);
							AddToStack(selectedItem.ContainerItemId);
							break;
						}
				}
			}
            catch (Exception e)
			{
				Logger.Error(e.Message);
			}
		}

		/// <summary>
		/// Assigns the detail fragments.
		/// </summary>
		/// <param name="detailFragment">Detail fragment.</param>
		private void AssignDetailFragments(Fragment detailFragment)
		{
			// Any tab other than Custom, including Alarm, stores its detail fragment in the system
			// slot.
			switch (selectedTabIndex)
			{
				case (int)TabIndex.Custom:
					{
						customDetailFragment = detailFragment;
						break;
					}
				case (int)TabIndex.System:
				default:
					{
						systemDetailFragment = detailFragment;
						break;
					}
			}
		}

		/// <summary>
		/// Loads the alarm item.
		/// </summary>
		/// <param name="selectedItem">Selected item.</param>
		public void LoadAlarmItem(ItemModel selectedItem)
        {
			// Same pattern as LoadPointItem, except the phone path starts PointAlarmDetailActivity
			// without waiting for a result.
			if (BootStrapper.IsTablet)
			{
				pointAlarmDetailFragment = new PointAlarmDetailFragment();
				AssignDetailFragments(pointAlarmDetailFragment);

				var bundle = new Bundle();
				bundle.PutString(ArgumentConstants.SELECTED_ITEM, JsonSerializer<AlarmModel>.Serialize((AlarmModel)selectedItem));
                pointAlarmDetailFragment.Arguments = bundle;

				FragmentTransaction ft = FragmentManager.BeginTransaction();
                ft.Replace(Resource.Id.detailsFragmentContainer, pointAlarmDetailFragment, DETAIL_FRAGMENT_TAG);
				ft.Commit();
			}
			else
			{
                var model = (AlarmModel)selectedItem;
				Intent i = new Intent(this, typeof(PointAlarmDetailActivity));
				i.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<AlarmModel>.Serialize(model));
                StartActivity(i);
			}
        }

		/// <summary>
		/// Sets the home and back button enabled.
		/// </summary>
		/// <param name="isEnabled">If set to <c>true</c> is enabled.</param>
		private void SetHomeAndBackButtonEnabled(bool isEnabled)
		{
			// Both are set together so the up arrow and the clickable home button always agree.
			mActionBar.SetDisplayHomeAsUpEnabled(isEnabled);
			mActionBar.SetHomeButtonEnabled(isEnabled);
		}

		/// <summary>
		/// Raises the back pressed event.
		/// </summary>
		public override void OnBackPressed()
		{
			// The base implementation is never called, so Back never finishes this activity; at a
			// tab's root, NavigateBack sends the task to the background instead.
			NavigateBack();
		}

		/// <summary>
		/// Deletes the fragment.
		/// </summary>
		private void DeleteFragment()
		{
			// Removes the detail fragment and clears the field, unlike OnTabUnselected's detach,
			// so the next tab selection does not reattach a closed detail. It does nothing on the
			// alarm tab or when no detail is open.
			switch (selectedTabIndex)
			{
				case (int)TabIndex.System:
					{
						if (systemDetailFragment != null)
						{
							var detailTransaction = FragmentManager.BeginTransaction();
							detailTransaction.Remove(systemDetailFragment);
							detailTransaction.Commit();
							systemDetailFragment = null;
						}
						break;
					}
				case (int)TabIndex.Custom:
					{
						if (customDetailFragment != null)
						{
							var detailTransaction = FragmentManager.BeginTransaction();
							detailTransaction.Remove(customDetailFragment);
							detailTransaction.Commit();
							customDetailFragment = null;
						}
						break;
					}
			}
		}

		/// <summary>
		/// Navigates the back.
		/// </summary>
		private void NavigateBack()
		{
			// Pops the id to navigate to. For example, with the stack [root, id] Back pops id,
			// navigates there, leaves count 1, restores the root title and disables Up. With count
			// 1 the task moves to the background.
			switch (selectedTabIndex)
			{
				case (int)TabIndex.Custom:
					{
						if (customViewStack.Count > 1)
						{
							customFragment.HasNavigatedBack = true;
							DeleteFragment();
						    customFragment.NavigateToFolder(customViewStack.Pop());
						    SetHomeAndBackButtonEnabled(true);
							if (customViewStack.Count == 1)
							{
								if (BootStrapper.ShouldShowHeaderName)
								{
									mActionBar.Title = BootStrapper.ServerName;
								}
								else
									mActionBar.Title = CyvoVo.ResourceStringConstants.CUSTOMVIEW;
								SetHomeAndBackButtonEnabled(false);
							}
						}
						else
						{
							MoveTaskToBack(true);
						}
						break;
					}
				case (int)TabIndex.System:
					{
						if (systemViewStack.Count > 1)
						{
							systemFragment.HasNavigatedBack = true;
							DeleteFragment();
						    systemFragment.NavigateToFolder(systemViewStack.Pop());
						    SetHomeAndBackButtonEnabled(true);
							if (systemViewStack.Count == 1)
							{
								if (BootStrapper.ShouldShowHeaderName)
								{
									mActionBar.Title = BootStrapper.ServerName;
								}
								else
									mActionBar.Title = CyvoVo.ResourceStringConstants.SYSTEM;
								SetHomeAndBackButtonEnabled(false);
							}
						}
						else
						{
							MoveTaskToBack(true);
						}
						break;
					}
                case (int)TabIndex.Alarm:
                    {                      
                        // On a phone, if any alarm list is expanded, Back only calls SetState on
                        // the alarm fragment and returns; otherwise, and always on a tablet, the
                        // task moves to the background.
                        if (BootStrapper.IsTablet == false)
                        {
                            var fragment = (alarmFragment as NewAlarmBaseFragment);
                            if (fragment.IsAckListExpanded || fragment.IsAlarmListExpanded || fragment.IsResetListExpanded)
                            {
                                fragment.SetState();
                                return;
                            }
                        }
                        MoveTaskToBack(true);
                        break;
                    }
                default: break;
			}
		}

		/// <summary>
		/// Raises the context menu closed event.
		/// </summary>
		/// <param name="menu">Menu.</param>
		public override void OnContextMenuClosed(IMenu menu)
		{
			base.OnContextMenuClosed(menu);
			// Context menus only need extra handling on the alarm tab, where the closing is
			// forwarded to the alarm fragment.
			if (selectedTabIndex == (int)TabIndex.Alarm)
			{
				(FragmentManager.FindFragmentById(Resource.Id.fragment_container) as NewAlarmBaseFragment).onContextMenuClosed(menu);
			}
		}

		protected override void OnResume()
		{
            // Static flag shared through BootStrapper: cleared here and set again in OnPause.
            BootStrapper.ActivityInBackground = false;

			// A shown server name takes precedence; otherwise each tab gets its root title, even
			// when a folder tab is below its root.
			if (BootStrapper.ShouldShowHeaderName)
			{
				mActionBar.Title = BootStrapper.ServerName;
			}
			else if (selectedTabIndex == (int)TabIndex.System)
			{
				mActionBar.Title = CyvoVo.ResourceStringConstants.SYSTEM;
			}
			else if (selectedTabIndex == (int)TabIndex.Custom)
			{
				mActionBar.Title = CyvoVo.ResourceStringConstants.CUSTOMVIEW;
			}
			else if (selectedTabIndex == (int)TabIndex.Alarm)
			{
				mActionBar.SetTitle(Resource.String.AlarmTitle);
			}

			base.OnResume();
       	}

        protected override void OnPause()
        {
            //Stop Timers On the current tab
            CustomSystemBusiness.StopCustomPollTimer();
            // Set after the timer stops, so the shared flag reads true for as long as the activity
            // is paused.
            BootStrapper.ActivityInBackground = true;
			base.OnPause();
		}

        protected override void OnDestroy()
        {
            // Null only when OnCreate finished early and never registered the receiver.
            if (Receiver != null)
            {
                UnregisterReceiver(Receiver);
            }
            base.OnDestroy();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // Reached on rotation because the Activity attribute lists those changes, so nothing
            // is rebuilt here.
            base.OnConfigurationChanged(newConfig);
        }
    }
}
