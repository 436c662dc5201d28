/*
 * Activity that hosts a GraphicsDetailWebFragment. It copies the item string from its intent into
 * the fragment's arguments and places the fragment in fragment_holder of the alarms layout. Its
 * menu handles Home as Back, settings, log off, and a refresh that finishes and restarts the
 * activity with the same intent, so the fragment and page are built again.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Obmedor.Core;
using Android.Runtime;
using Android.Views;
using EVVOVEL.Common;
using CyvoVo;
using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using Android.Webkit;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Android.Support.V4.Widget;
using Android.Graphics;
using Object = Java.Lang.Object;
using Android.Content.PM;
using Android.Provider;
using Java.IO;
using Android.Support.V4.OS;
using Android.Database;

namespace EVVOVEL.Droid
{
    [Activity(Label = "GraphicsWebViewActivity")]
    public class GraphicsWebViewActivity : BaseActivity
    {
        #region Private Fields
        private GraphicsDetailWebFragment graphicsFragment;
        /// <summary>
        /// Kept so RestartActivity can write the same value back into the intent.
        /// </summary>
        private string receivedGraphic;

        #endregion //Private Fields

        #region Private Methods


        /// <summary>
        /// Replace swaps out any fragment already in the holder. The fragment reads the string back
        /// from its Arguments in OnCreateView.
        /// </summary>
        private void LoadGraphicFragment()
        {
            receivedGraphic = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
            var arguments = new Bundle();
            arguments.PutString(ArgumentConstants.SELECTED_ITEM, receivedGraphic);
          
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
  
            graphicsFragment = new GraphicsDetailWebFragment();
            graphicsFragment.Arguments = arguments;

            transaction.Replace(Resource.Id.fragment_holder, graphicsFragment);
            transaction.Commit();
        }

        #endregion //Private Methods

        #region Protected Methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The alarms layout supplies the fragment_holder container that the transaction
            // targets.
            SetContentView(Resource.Layout.alarms);

            ActionBar.SetDisplayHomeAsUpEnabled(true);

            LoadGraphicFragment();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        #endregion //Protected Methods

        #region Public Methods

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.graphics_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            switch (id)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.actionSettings:
                    Intent settingsIntent = new Intent(this, typeof(SettingsActivity));
                    this.StartActivity(settingsIntent);
                    break;
                case Resource.Id.actionLogoff:
                    UIHelper.LogOff(this);
                    break;
                // Refresh restarts the whole activity rather than reloading the web view in place.
                case Resource.Id.actionRefreshGraphicContent:
                    RestartActivity();
                    break;

            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Reuses this activity's Intent, so the new instance receives the same item. Finish runs
        /// before StartActivity, and both take effect after this method returns.
        /// </summary>
        private void RestartActivity()
        {
            var intent = Intent;
            intent.PutExtra(ArgumentConstants.SELECTED_ITEM, receivedGraphic);
            Finish();                      
            StartActivity(intent);
          
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        #endregion // Public Methods
    }
}
