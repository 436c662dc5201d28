/*
 * Lets the user create a favourites folder or edit one, and saves it through FavoriteBusiness.
 * OnCreate reads the mode extra from the intent. In edit mode it loads the stored favourite by id
 * to fill in the name, description and container. Choosing save in the menu first refuses an empty
 * trimmed name, then runs the duplicate check in the same container, and finally updates or
 * inserts the folder before finishing. The mode, id, container and original name are all set in
 * OnCreate and read again at save time.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Widget;
using System.Collections.Generic;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using Android.Views;
using Android.Graphics;
using Android.OS;
using CyvoVo;

namespace EVVOVEL.Droid
{

    [Activity(Label = "@string/title_activity_add_folder")]
    public class AddFolderActivity : Activity
    {
        private EditText folderName;
        private EditText folderDesc;
        private FavoriteBusiness fb = new FavoriteBusiness();
        /// <summary>
        /// Only the exact string "EDIT" selects edit mode; any other value, null included, means
        /// add mode.
        /// </summary>
        private string addOrEdit;
        /// <summary>
        /// Comes from the intent in add mode and from the stored row in edit mode. It is both the
        /// target container and the scope of the duplicate check.
        /// </summary>
        private string containerId;
        private string containerName;
        /// <summary>
        /// Set only in edit mode, so in add mode the folder model receives a null id.
        /// </summary>
        private string id;

        public string folderNameBeforeEditing = string.Empty;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityAddFolder);

            folderName = FindViewById<EditText>(Resource.Id.FolderFavoriteName);
            folderDesc = FindViewById<EditText>(Resource.Id.FolderFavoriteDescriptionID);
            folderName = FindViewById<EditText>(Resource.Id.FolderFavoriteName);
            folderDesc = FindViewById<EditText>(Resource.Id.FolderFavoriteDescriptionID);

            addOrEdit = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM);

            // In add mode the container comes from the intent. In edit mode the container and the
            // fields come from the stored favourite.
            if (addOrEdit != "EDIT")
            {
                containerId = Intent.GetStringExtra(ArgumentConstants.CONTAINER_ID);
            }
            else
            {
                folderName.Text = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM);

                id = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_ID);
                // Edit mode relies on this id matching a stored favourite, because only row 0 is
                // read below.
                List<FavoritesModel> row = fb.GetFavorites(id);

                folderName.Text = row[0].Name;
                folderDesc.Text = row[0].Description;

                containerId = row[0].ContainerItemId;
                containerName = row[0].ContainerItemName;
            }

            // The original name is stored so that saving without renaming is not reported as a
            // duplicate of itself.
            folderNameBeforeEditing = folderName.Text;
        }

        /// <summary>
        /// Shows a short toast centred on the screen, used for the validation messages.
        /// </summary>
        private void ShowToastMessage(string message)
        {
            Toast toast = Toast.MakeText(this, message, ToastLength.Short);
            toast.SetGravity(GravityFlags.Center, 0, 0);
            toast.Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds the save and discard actions to the action bar.
            MenuInflater.Inflate(Resource.Menu.AddFolderActionBarMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            switch (menuItem.ItemId)
            {
                case Android.Resource.Id.Home: // Up Button
                    Finish();
                    return true;

                case Resource.Id.menu_discard_changes:
                    Finish();
                    return true;

                case Resource.Id.menu_save_changes:

                    // A name that is empty after trimming is refused before the duplicate check
                    // runs.
                    if (string.IsNullOrEmpty(folderName.Text.Trim()))
                    {
                        ShowToastMessage(ResourceStringConstants.EMPTYNAMEORSERVERFAVORITETOAST);
                        // Returning false keeps the activity open so the user can correct the
                        // name.
                        return false;
                    }

                    // Name and description are trimmed before storage, so "  Pumps " is saved as
                    // "Pumps".
                    FavoritesFolderModel favoriteItem = new FavoritesFolderModel(id, folderName.Text.Trim(), folderDesc.Text.Trim(),
                                                                                containerId, containerName);

                    // Writes happen only when no duplicate is found: an update by id in edit mode,
                    // otherwise an insert.
                    if (!checkForDuplicate())
                    {
                        if (addOrEdit == "EDIT")
                        {
                            fb.UpdateFavorite(favoriteItem, id);
                        }
                        else
                        {
                            fb.InsertFavorite(favoriteItem);
                        }
                    }
                    else
                    {
                        ShowToastMessage(ResourceStringConstants.DUPLICATEFAVORITEMESSAGE);
                        return false;
                    }
                    // The activity closes only after a successful write; both refusal paths return
                    // earlier.
                    Finish();
                    return true;

                // Any other menu item goes to the base handler.
                default:
                    return base.OnOptionsItemSelected(menuItem);
            }
        }

        /// <summary>
        /// Returns true when a favourite in containerId already has the trimmed name. For example,
        /// saving "Pumps" unchanged while editing "Pumps" matches only itself and gives false, but
        /// renaming it to an existing "Fans" gives true.
        /// </summary>
        private bool checkForDuplicate()
        {
            int favCount = 0;
            string name = folderName.Text.Trim();
            // A duplicate is a favourite with the same trimmed name in the same container.
            favCount = fb.GetFavorites(containerId, name).Count;

            // When editing without renaming, the only match is the folder itself, so it is not a
            // duplicate.
            if (favCount > 0 && addOrEdit == "EDIT" && folderNameBeforeEditing == name)
            {
                favCount = fb.GetFavorites(id).Count;
                return false;
            }

            // favCount > 0 = Duplicate, else non-duplicate
            return favCount > 0 ? true : false;
        }
    }
}
