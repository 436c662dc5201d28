/*
 * Shows the favourites tree as a list that you move through one folder at a time. The list for
 * parentId is loaded from favoriteBusiness into listOfItems, and an adapter is built on it.
 * Opening a folder pushes its parent's id and its own name onto two stacks, and going back pops
 * them and reloads. A search swaps listOfItems for the adapter's filtered rows, so taps and
 * context menus index the visible rows; losing focus or closing the search restores the full list.
 * Taps go to the host activity, and the context menu opens add/edit screens or deletes after
 * confirmation.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;
using System;
using System.Collections.Generic;
using Obmedor.Core;
using static Android.Views.View;
using static Android.Widget.SearchView;

namespace EVVOVEL.Droid
{
    public class FavoriteListFragment : BaseListFragment, IOnQueryTextListener, IOnCloseListener, IOnFocusChangeListener
    {
  
        /// <summary>
        /// Each entry is the container id to return to. NavigateToFolder pushes the opened folder's
        /// ContainerItemId, and NavigateBack pops it into parentId. An empty stack means the list
        /// is at the root.
        /// </summary>
        protected Stack<string> favoriteContainerIdStack = new Stack<string>();
        /// <summary>
        /// Pushed in step with the id stack; the name on top is the current folder's title.
        /// </summary>
        protected Stack<string> favoriteContainerNameStack = new Stack<string>();
        EVVOVEL.Common.Business.FavoriteBusiness favoriteBusiness = new FavoriteBusiness();

        /// <summary>
        /// The list that click and context-menu positions index into. Loads and searches replace
        /// this field rather than change it, so the adapter must then be rebuilt or updated.
        /// </summary>
        private JavaList<FavoritesModel> listOfItems = new JavaList<FavoritesModel>();
        private FavoritesAdapter mListAdapter;

        private FavoriteTabCallBack favoriteCallBack;
        public string homeButtonTitle;
        /// <summary>
        /// Container whose children are listed; "0" marks the root, which shows the app name as its
        /// title.
        /// </summary>
        private string parentId = "0";
        private string containerItemId;
        private string containerName;
        
        /// <summary>
        /// Separate request codes, so a result can be told apart by whether the server or the
        /// folder editor produced it.
        /// </summary>
        private int serverRequestCode = 1;
        private int folderRequestCode = 2;


        private bool navigateToFavFolder;

        private SearchView mSearchView;
        private IMenuItem searchItem;
        /// <summary>
        /// True only while the search box holds non-empty text; NavigateBack collapses the search
        /// view only then.
        /// </summary>
        private bool isSearching;
        public override void OnCreate(Bundle savedInstanceState)
        {
            // The retained instance keeps the stacks and parentId across configuration changes.
            // Arguments must be set, or reading the container id throws.
            RetainInstance = true;
            containerItemId = Arguments.GetString(ArgumentConstants.CONTAINER_ID);
            // A saved state, when present, overrides the id from Arguments and also restores the
            // container name.
            if (savedInstanceState != null)
            {

                containerName = savedInstanceState.GetString(ArgumentConstants.CONTAINER_NAME);

                containerItemId = savedInstanceState.GetString(ArgumentConstants.CONTAINER_ID);
            }
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            rootView = inflater.Inflate(Resource.Layout.layout_favorite_list, container, false);
            // The table must exist before the first read. Loading must come before
            // CreateFavoriteListAdapter so that the adapter wraps the loaded list.
            favoriteBusiness.CreateFavoritesTable();
            GetItemsList(parentId);

            //Context for context menu
            var serverListView = rootView.FindViewById<ListView>(Android.Resource.Id.List);
            // Long presses on rows now open the menu built in OnCreateContextMenu.
            this.RegisterForContextMenu(serverListView);

            CreateFavoriteListAdapter();
            // Up navigation is offered only when there is a folder to return to; a retained
            // instance may still hold stacked folders.
            if (favoriteContainerIdStack.Count == 0)
            {
                SetHomeAndBackButtonEnabled(false);
            }
            else
            {
                SetHomeAndBackButtonEnabled(true);
            }
            // Without this, OnCreateOptionsMenu never runs and the search view stays null.
            this.SetHasOptionsMenu(true);
            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            if (ListView == null)
                return;

            // Scrolling drops focus from the search box and so hides the keyboard.
            ListView.ScrollStateChanged += HandleScrollStateChanged;


        }

        void HandleScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            if(mSearchView != null)
                mSearchView.ClearFocus();

        }

        public override void OnResume()
        {
            // This reloads every time the fragment comes to the front, so changes made in the
            // add/edit screens show up on return.
            SetHomeButtonTitle();
            GetItemsList(parentId);
            UpdateListAdapter(listOfItems);
            base.OnResume();
        }

        private void CreateFavoriteListAdapter()
        {
            // The adapter is built over whatever listOfItems holds at this moment. Assigning
            // ListAdapter displays it.
            mListAdapter = new FavoritesAdapter(Activity, Resource.Layout.server_row_template, listOfItems);
            mListAdapter.NotifyDataSetChanged();
            ListAdapter = mListAdapter;
        }

        private void GetItemsList(string itemId)
        {
            // Wraps the favourites under itemId in a new JavaList and then lets the helper fix
            // their icons. The previous list object is left alone.
            listOfItems = new JavaList<FavoritesModel>(favoriteBusiness.GetFavorites(itemId, string.Empty));
            listOfItems = Helper.FixItemIcons<FavoritesModel>(listOfItems);
        }

        private void UpdateListAdapter(JavaList<FavoritesModel> listOfFavorites)
        {
            // The work is posted to the UI thread because it touches views. Any exception is
            // logged by its message and not rethrown.
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    mListAdapter.Data = listOfFavorites;
                    mListAdapter.BackUpData = listOfFavorites; // store back for search
                    mListAdapter.NotifyDataSetChanged();

                    // Scrolls back to the top after each refresh.
                    ListView.SetSelection(0);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            });
        }

        public override void OnListItemClick(ListView l, View v, int position, long id)
        {
            // This guards an empty list. The host activity must implement FavoriteTabCallBack, or
            // the cast throws. During a search, the position indexes the filtered rows.
            if (listOfItems.Count == 0)
                return;
            favoriteCallBack = (FavoriteTabCallBack)Activity;
            favoriteCallBack.OnFavoriteItemClick(listOfItems[position]);

        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {

            var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
            // The header shows the pressed row's name, taken from listOfItems by the same
            // position.
            menu.SetHeaderTitle(listOfItems[info.Position].Name);
            var actions = Resources.GetStringArray(Resource.Array.favoriteserver_action);
            for (int i = 0; i < actions.Length; i++)
            {
                // Each action's item id equals its index in the string array;
                // OnContextItemSelected relies on this to pick the action.
                menu.Add(0, i, i, actions[i]);
            }

        }

        public override bool OnContextItemSelected(IMenuItem item)
        {

            var info = (AdapterView.AdapterContextMenuInfo)item.MenuInfo;
            // Id 0 edits and id 1 asks to delete. Any other id does nothing but is still reported
            // as handled.
            var menuItemIndex = item.ItemId;
            var actions = Resources.GetStringArray(Resource.Array.favoriteserver_action);
            string menuItemName = actions[menuItemIndex];
            var selectedItem = listOfItems[info.Position];

            if (menuItemIndex == 0)
            {
                EditFavorites(selectedItem);
            }
            if (menuItemIndex == 1)
            {
                ShowDialog(item);
            }
            return true;
        }

        private void EditFavorites(FavoritesModel selectedItem)
        {
            // A server favourite is edited as a server; any other type is edited as a folder.
            if (selectedItem is FavoritesServerModel)
            {
                EditServer(selectedItem);
            }
            else
            {
                EditFolder(selectedItem);
            }
            
        }

        private void EditFolder(FavoritesModel selectedItem)
        {
            var detailIntent = new Intent(Activity, typeof(AddFolderActivity));
            // A folder is edited with its own id passed as both the item id and the container id.
            LoadAddEditFolderActivity(detailIntent, selectedItem.Id, selectedItem.Id, selectedItem.Name, "EDIT");
        }

        private void EditServer(FavoritesModel selectedItem)
        {
            // Only server favourites reach this method, so the cast yields a server. IsES chooses
            // the ES or AS type that is passed to the editor.
            var selectedServer = selectedItem as FavoritesServerModel;
            var detailIntent = new Intent(Activity, typeof(AddServerActivity));
            if (selectedServer.IsES)
            {
                LoadAddEditServerActivity(detailIntent, selectedItem.Id, containerItemId, containerName,
                    "EDIT", ArgumentConstants.SERVER_ES);
            }
            else
            {
                LoadAddEditServerActivity(detailIntent, selectedItem.Id, containerItemId, containerName,
               "EDIT", ArgumentConstants.SERVER_AS);
            }
        }

        protected void ShowDialog(IMenuItem item)
        {
            var info = (AdapterView.AdapterContextMenuInfo)item.MenuInfo;
            var actions = Resources.GetStringArray(Resource.Array.favoriteserver_action);
            var selectedItem = listOfItems[info.Position];

            // The message is chosen by the item's type, the same way EditFavorites chooses.
            var alert = new AlertDialog.Builder(Activity).Create();
            alert.SetTitle(selectedItem.Name.ToString());
            if (selectedItem is FavoritesServerModel)
            {
                alert.SetMessage(ResourceStringConstants.DELETEFAVORITESERVERCONFIRMATION);
            }
            else
            {
                alert.SetMessage(ResourceStringConstants.DELETEFAVORITEFOLDERCONFIRMATION);
            }
           

            // Cancel only dismisses the dialog.
            alert.SetButton2(ResourceStringConstants.CANCEL, (s, ve) =>
            {
            });
            // The row chosen when the dialog was built is deleted by id. Then the current folder
            // is reloaded and pushed to the adapter.
            alert.SetButton(ResourceStringConstants.DELETE, (s, ve) =>
            {
                favoriteBusiness.DeleteFavorite(selectedItem.Id);
                GetItemsList(parentId);
                UpdateListAdapter(listOfItems);
            });

            alert.Show();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Intent detailIntent;
            switch (item.ItemId)
            {

                case Resource.Id.menu_addnew_favorite_server:
                    detailIntent = new Intent(Activity, typeof(AddServerActivity));
                    // New items get an empty id, the "ADD" mode and the current folder as their
                    // container. A new folder is given an empty container name.
                    LoadAddEditServerActivity(detailIntent, "", parentId, containerName,
                   "ADD", ArgumentConstants.SERVER_AS);
                    return true;
                case Resource.Id.menu_addnew_favorite_es_server:
                    detailIntent = new Intent(Activity, typeof(AddServerActivity));
                    LoadAddEditServerActivity(detailIntent, "", parentId, containerName,
                   "ADD", ArgumentConstants.SERVER_ES);
                    return true;
                case Resource.Id.menu_addnew_favorite_folder:
                    detailIntent = new Intent(Activity, typeof(AddFolderActivity));
                    LoadAddEditFolderActivity(detailIntent, "", parentId, "",
                   "ADD");
                    return true;
                // The up arrow goes back one folder. Unmatched ids return false so that other
                // handlers can process them.
                case Android.Resource.Id.Home:
                    NavigateBack();
                    return true;
            }
            return false;
        }

        private void LoadAddEditFolderActivity(Intent detailIntent, string selectedItemId, string containerId, string containerName,
            string newOrEdit)
        {

            // Both launchers put the same keys into the intent, and the server launcher also adds
            // the server type.
            detailIntent.PutExtra(ArgumentConstants.FAVOURITES_ID, selectedItemId);
            detailIntent.PutExtra(ArgumentConstants.CONTAINER_ID, containerId);
            detailIntent.PutExtra(ArgumentConstants.CONTAINER_NAME, containerName);
            detailIntent.PutExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM, newOrEdit);
            StartActivityForResult(detailIntent, folderRequestCode);
        }

        private void LoadAddEditServerActivity(Intent detailIntent, string selectedItemId, string containerId,
            string containerName, string newOrEdit, string serverType)
        {

            detailIntent.PutExtra(ArgumentConstants.FAVOURITES_ID, selectedItemId);
            detailIntent.PutExtra(ArgumentConstants.CONTAINER_ID, containerId);
            detailIntent.PutExtra(ArgumentConstants.CONTAINER_NAME, containerName);
            detailIntent.PutExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM, newOrEdit);
            detailIntent.PutExtra(ArgumentConstants.FAVOURITES_ITEM_TYPE, serverType);
            StartActivityForResult(detailIntent, serverRequestCode);
        }

        private void SetHomeButtonTitle()
        {
            // Example: at the root ("0") the title is the app name; inside folder "Plant A", it is
            // "Plant A".
            if (parentId == "0")
            {
                Activity.ActionBar.Title = Resources.GetString(Resource.String.app_name);
            }
            else
            {
                homeButtonTitle = containerName;
               Activity.ActionBar.Title = homeButtonTitle;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.favorite_actionbar_menu, menu);
            // mSearchView must be set before SetUpSearchView wires this fragment in as its
            // listener.
            searchItem = menu.FindItem(Resource.Id.actionbar_search);
            mSearchView = (SearchView)searchItem.ActionView;
            SetUpSearchView();

           
        }

        private void SetUpSearchView()
        {
            mSearchView.SetOnQueryTextListener(this);
            // With no submit button, results come only from OnQueryTextChange as the user types.
            mSearchView.SubmitButtonEnabled = false;
            mSearchView.SetOnCloseListener(this);
            mSearchView.SetOnQueryTextFocusChangeListener(this);
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            
            // When focus is lost, the full list is restored for click indexing. The query is
            // cleared without submitting, and the keyboard is hidden.
            if (!hasFocus)
            {
               listOfItems = mListAdapter.BackUpData;
               mSearchView.SetQuery("", false);
               mSearchView.ClearFocus();
                var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(v.WindowToken, 0);

            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Saved so that OnCreate can restore the folder after the fragment is recreated.
            outState.PutString(ArgumentConstants.CONTAINER_ID, containerItemId);
            outState.PutString(ArgumentConstants.CONTAINER_NAME, containerName);
           
            base.OnSaveInstanceState(outState);
        }

        public void NavigateToFolder(FavoritesModel itemSelected)
        {

            // The search is collapsed before the list is replaced, so that no filter lingers.
            if (mSearchView != null)
            {
                mSearchView.ClearFocus();
                mSearchView.Iconified = true;
            }
            // The opened folder becomes both the current container and the title.
            containerItemId = itemSelected.Id;
            containerName = itemSelected.Name;
            parentId = itemSelected.Id;
            // clear out the list
            listOfItems.Clear();

            AddToNameStack(itemSelected.Name);
            // The folder's own container id is pushed, so going back reloads that parent folder.
            AddToStack(itemSelected.ContainerItemId);

            GetItemsList(itemSelected.Id);
            // Needed because GetItemsList made a new list that the old adapter does not hold.
            CreateFavoriteListAdapter();
            navigateToFavFolder = true;
            if (favoriteContainerIdStack.Count == 0)
                SetHomeAndBackButtonEnabled(false);
        }

        public void NavigateBack()
        {
            // The search view is collapsed only when text was entered.
            if (mSearchView != null && isSearching)
            {
                mSearchView.ClearFocus();
                mSearchView.Iconified = true;
            }

            // Pop throws on an empty stack. The up arrow is disabled whenever the stack empties,
            // so it is normally called only with entries present.
            parentId = favoriteContainerIdStack.Pop();
            containerItemId = parentId;

            // Back at the root, nothing is popped from the name stack because the title is then
            // the app name, and the root has no container name.
            if (parentId != "0")
            {
                // The first pop drops the folder being left. The second pop and the push read the
                // parent's name and leave it on the stack. Example: names [A, B] with B on top;
                // leaving B sets containerName to A and leaves [A].
                containerName = favoriteContainerNameStack.Pop();
                navigateToFavFolder = false;
                containerName = favoriteContainerNameStack.Pop();
                favoriteContainerNameStack.Push(containerName);
                
            }
            else
            {
                // The root has no container name, so the title falls back to the app name.
                containerName = null;
            }
            GetItemsList(parentId);
            // The adapter is rebuilt on the reloaded list. Then up navigation and the title are
            // updated to match the new depth.
            CreateFavoriteListAdapter();
            if (favoriteContainerIdStack.Count == 0)
                SetHomeAndBackButtonEnabled(false);
            SetHomeButtonTitle();
        }

        private void AddToStack(string id)
        {
            // Every push makes up navigation available.
            SetHomeAndBackButtonEnabled(true);
            favoriteContainerIdStack.Push(id);
        }


        private void AddToNameStack(string name)
        {
            SetHomeAndBackButtonEnabled(true);
            favoriteContainerNameStack.Push(name);
        }

        private void SetHomeAndBackButtonEnabled(bool isEnabled)
        {
            // The up arrow and the home button are always switched together.
            Activity.ActionBar.SetDisplayHomeAsUpEnabled(isEnabled);
            Activity.ActionBar.SetHomeButtonEnabled(isEnabled);
        }

        public bool OnQueryTextChange(string newText)
        {
            // Example: "pump" sets isSearching to true; "" sets it to false.
            isSearching = !string.IsNullOrEmpty(newText);
            if (mListAdapter != null)
                listOfItems = mListAdapter.SearchInAdapter(newText);
            return true;
        }

        public bool OnQueryTextSubmit(string query)
        {
            // Submitting and closing both restore the full list. Returning false leaves the
            // default search view behaviour in place.
            listOfItems = mListAdapter.BackUpData;
            return false;
        }

        public bool OnClose()
        {
            listOfItems = mListAdapter.BackUpData;
            return false;

        }

        /// <summary>
        /// These let the host read which folder is currently open.
        /// </summary>
        public string GetContainerItemId()
        {
            return containerItemId;
        }

        public string GetContainerName()
        {
            return containerName;
        }

        /// <summary>
        /// The host activity must implement this interface; OnListItemClick casts to it.
        /// </summary>
        public interface FavoriteTabCallBack
        {
            void OnFavoriteItemClick(FavoritesModel itemSelected);
        }

        public override void OnDestroy()
        {
            // Because the instance is retained, the stacks are cleared only when the fragment is
            // destroyed for good.
            favoriteContainerIdStack.Clear();
            favoriteContainerNameStack.Clear();
            base.OnDestroy();
        }

    }




    /// <summary>
    /// Shared key strings for intent extras and saved-state bundles, along with some request codes.
    /// The fields are static and assignable.
    /// </summary>
    public class ArgumentConstants
    {
        public static string DATETIMETYPE = "DATETIMETYPE";
        public static string SELECTED_ITEM = "SelectedItem";
        public static string SELECTED_ITEM_ID = "SelectedItemId";
        public static string FAVOURITES_ADDED_ITEM = "AddedItem";
        public static string FAVOURITES_IS_NEW_ITEM = "IsNewItem";
        public static string FAVOURITES_ITEM_TYPE = "FavouritesItemType";
        public static string SERVER_AS = "AutomationServer";
        public static string SERVER_ES = "EnterpriseServer";
        public static string SELECTED_ITEM_CONTAINER_NAME = "SelectedItemContainerName";
        public static string CUSTOMVIEW_FOLDER_NAME = "Custom View";
        public static string CONTAINER_NAME = "ContainerName";
        public static string CONTAINER_ID = "ContainerId";
        public static string STARTDATE = "StartDate";
        public static string ENDDATE = "EndDate";
        public static string STARTTIME = "StartTime";
        public static string ENDTIME = "EndTime";
        public static string FAVOURITES_ID = "StartTime";
        public static string DISMISS = "Dismiss";
        public static int FORCINGREQUESTCODE = 999;
        public static string SEARCHDATA = "SEARCHDATA";
        public static string UIRESPONSE = "Uiresponse";
        public static int ALERTRESPONSECODE = 111;
        public static int SAVEDSEARCHREQUESTCODE = 777;
        public static string SETRESULT = "setresult";
    }
 }
