/*
 * Lets the user add a new server favourite or edit an existing one, chosen by intent extras.
 * OnCreate reads the item type to pick the header icon and the isES flag. In edit mode it loads
 * the stored favourite by id into the text fields and keeps its container; in add mode it takes
 * the container id from the intent. The save menu item then checks for blank fields, then for a
 * duplicate name, then checks the address. Only when all three pass does it insert or update
 * through FavoriteBusiness and finish.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using Android.OS;
using CyvoVo;
using System.Text.RegularExpressions;
using Obmedor.Core;

namespace EVVOVEL.Droid
{

    [Activity(Label = "@string/title_activity_add_server")]
    public class AddServerActivity : Activity
    {
        private EditText serverName;
        private EditText serverDesc;
        private EditText serverAddress;
        private EditText serverUsername;
        private EditText serverPassword;

        /// <summary>
        /// One FavoriteBusiness instance serves the edit-mode load, the duplicate lookups and the
        /// final insert or update.
        /// </summary>
        private FavoriteBusiness fb = new FavoriteBusiness();
        private string serverType;
        /// <summary>
        /// Only the exact string "EDIT" selects edit mode; any other value, including null, is
        /// handled as an add.
        /// </summary>
        private string addOrEdit;
        private string containerId;
        private string containerName;


        /// <summary>
        /// Assigned only in edit mode. On an add it stays null and is still passed into the new
        /// FavoritesServerModel.
        /// </summary>
        private string id;

        /// <summary>
        /// True for every item type other than SERVER_AS, so any unrecognised type is treated as
        /// the enterprise kind.
        /// </summary>
        private bool isES;
        /// <summary>
        /// Holds the name as it was when the screen opened. checkForDuplicate uses it so that
        /// saving an edit without renaming does not count the item as its own duplicate.
        /// </summary>
        public string serverNameBeforeEditing = string.Empty;

        /// <summary>
        /// Whitelist of characters allowed in the address. The trailing * also matches an empty
        /// string, so ValidateServerNameAndIP checks the length separately.
        /// </summary>
        private string regexallowedSet = "^[a-zA-Z0-9. _:-@!#$%&()-]*$";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityAddServer);

            serverName = FindViewById<EditText>(Resource.Id.ServerFavoriteName);
            serverDesc = FindViewById<EditText>(Resource.Id.ServerFavoriteDescriptionID);
            serverAddress = FindViewById<EditText>(Resource.Id.ServerFavoriteAddressID);
            serverUsername = FindViewById<EditText>(Resource.Id.ServerFavoriteUsernameID);
            serverPassword = FindViewById<EditText>(Resource.Id.ServerFavoritePasswordID);
            serverType = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_ITEM_TYPE);

            var tableHeader = FindViewById<ImageView>(Resource.Id.BoxHeaderImageId);
            var tableHeaderText = FindViewById<TextView>(Resource.Id.BoxHeaderImageDescId);

            // serverType is dereferenced without a null check, so the caller must always supply
            // the FAVOURITES_ITEM_TYPE extra.
            if (serverType.Equals(ArgumentConstants.SERVER_AS))
            {
                tableHeader.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.server_icon));
                // Records the shown drawable id as a tag keyed by the layout resource id, since an
                // ImageView cannot report which resource it displays.
                tableHeader.SetTag(Resource.Layout.ActivityAddServer, Resource.Drawable.server_icon);
                tableHeaderText.SetText(Resource.String.servericonlabel);
                isES = false;
            }

            else
            {
                tableHeader.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.enterprise_icon));
                tableHeader.SetTag(Resource.Layout.ActivityAddServer, Resource.Drawable.enterprise_icon);
                tableHeaderText.SetText(Resource.String.entericonlabel);
                isES = true;
            }
            addOrEdit = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM);
            if (addOrEdit == "EDIT")
            {
                serverName.Text = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_IS_NEW_ITEM);

                id = Intent.GetStringExtra(ArgumentConstants.FAVOURITES_ID);
                List<FavoritesModel> row = fb.GetFavorites(id);
                FavoritesServerModel serverItem = row[0] as FavoritesServerModel;

                serverName.Text = serverItem.Name;
                serverDesc.Text = serverItem.Description;
                serverAddress.Text = serverItem.Address;
                serverUsername.Text = serverItem.UserName;
                serverPassword.Text = serverItem.Password;
                // The container is taken from the stored row, so an edited favourite stays in the
                // container it already belongs to.
                containerId = row[0].ContainerItemId;
                containerName = row[0].ContainerItemName;
            }
            else
            {
                // On an add only the container id comes from the intent; containerName stays null.
                containerId = Intent.GetStringExtra(ArgumentConstants.CONTAINER_ID);
            }
            // Taken after the fields are filled, so the snapshot is the stored name when editing
            // and an empty string when adding.
            serverNameBeforeEditing = serverName.Text;
        }

        private void ShowToastMessage(string message)
        {
            Toast toast = Toast.MakeText(this, message, ToastLength.Short);
            toast.SetGravity(GravityFlags.Center, 0, 0);
            toast.Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.AddServerActionBarMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            switch (menuItem.ItemId)
            {
                case Android.Resource.Id.Home: // Up Button
                    Finish();
                    return true;

                case Resource.Id.menu_discard_server_changes:
                    Finish();
                    return true;

                case Resource.Id.menu_save_server_changes:
                    // Name and address must be non-blank after trimming. Each failed check below
                    // shows a toast and returns false, which keeps the activity open with the
                    // user's input intact.
                    if (serverName.Text.Trim() != "" && serverAddress.Text.Trim() != "")
                    {
                        // Built before validation from trimmed values, the password included. It
                        // is only written if both the duplicate check and the address check pass.
                        FavoritesServerModel favoriteItem = new FavoritesServerModel(id, serverName.Text.Trim(), serverDesc.Text.Trim(),
                                                            serverAddress.Text.Trim(), serverUsername.Text.Trim(), serverPassword.Text.Trim(),
                                                            containerId, containerName, isES);

                        if (!checkForDuplicate())
                        {
                            if (ValidateServerNameAndIP())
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
                                ShowToastMessage(ResourceStringConstants.INVALIDIPORDNSADDRESS);
                                return false;
                            }
                        }
                        else
                        {
                            ShowToastMessage(ResourceStringConstants.DUPLICATEFAVORITEMESSAGE);
                            return false;
                        }
                    }
                    else
                    {
                        ShowToastMessage(ResourceStringConstants.EMPTYNAMEORSERVERFAVORITETOAST);
                        return false;
                    }
                    // Reached only after a successful insert or update.
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(menuItem);
            }
        }

        /// <summary>
        /// Counts favourites in the same container with the trimmed name; a count above zero means
        /// duplicate. For example, editing "Main" without renaming finds 1 match, but the name
        /// equals the snapshot, so it returns false. Renaming it to an existing "Backup" finds 1
        /// match and returns true. When adding, any match returns true.
        /// </summary>
        private bool checkForDuplicate()
        {
            int favCount = 0;
            string name = serverName.Text.Trim();
            favCount = fb.GetFavorites(containerId, name).Count();

            if (favCount > 0 && addOrEdit == "EDIT" && serverNameBeforeEditing == name)
            {
                favCount = fb.GetFavorites(id).Count();
                return false;
            }

            // favCount > 0 = Duplicate, else non-duplicate
            return favCount > 0 ? true : false;
        }

        /// <summary>
        /// The address must be non-empty and use only whitelisted characters before
        /// FieldValidation.EvaluateIpAddressFormat is asked. Any failure returns false, which makes
        /// the caller show the invalid-address toast.
        /// </summary>
        private bool ValidateServerNameAndIP()
        {
            string ip = serverAddress.Text.Trim();
            Regex objAlphaNumericPattern = new Regex(regexallowedSet);

            if (ip.Length == 0 || !objAlphaNumericPattern.IsMatch(ip))
                return false;

            else if (!Obmedor.Core.FieldValidation.EvaluateIpAddressFormat(ip))
                return false;

            return true;
        }
    }
}
