/*
 * Runs a logon form as an Android fragment, taking a server address, user name and password plus
 * remember-me and USB-link check boxes. OnCreateView inflates the layout chosen at construction
 * and wires the submit button, the Enter key and both check boxes, while OnResume refills the
 * fields from the cached login and then from SelectedServer. OnClick validates the fields, stores
 * them on BootStrapper, shows a blocking progress dialog and starts the logon. On success,
 * ReceivedResponseOnLogOnClicked requests the custom system data, and ReceivedResponse then caches
 * the login and opens CustomSystemAlarmActivity. Each failure cancels the shared waitForLogOn
 * dialog and shows the server's alert text.
 */
namespace EVVOVEL.Droid
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using EVVOVEL.Common;
    using EVVOVEL.Common.Args;
    using EVVOVEL.Common.Business;
    using EVVOVEL.Common.DataAccess;
    using EVVOVEL.Common.Model;
    using CyvoVo;
    using EVVOVELCore;
    using Obmedor.Core;
    using Obmedor.Core.Droid;
    using Color = Android.Graphics.Color;

    using Timer = System.Timers.Timer;

    public class BaseLogOnFragment : BaseFragment, View.IOnClickListener
    {
        #region Variable

        /// <summary>
        /// Mirrors the remember-me box; only the CheckedChange handler set up in OnCreateView
        /// writes it.
        /// </summary>
        private bool rememberMeCheckedState;

        /// <summary>
        /// Built in OnClick and read by ReceivedResponse to cache it after both requests succeed,
        /// so it must stay unchanged while a logon is in flight.
        /// </summary>
        private LoginModel loginDetails;

        /// <summary>
        /// Package probed by IsADLinkPresent; if either this or newADLinkPackageName is installed,
        /// the USB check box stays visible on tablets.
        /// </summary>
        private string ADLinkPackageName = "com.ospolice.usbnet";

        private string newADLinkPackageName = "com.xod.usbnet";

        /// <summary>
        /// When set, OnResume writes its address, user name and password over whatever the cached
        /// login filled in.
        /// </summary>
        public FavoritesServerModel SelectedServer;

        /// <summary>
        /// Layout id inflated by OnCreateView; the parameterless constructor leaves it at 0.
        /// </summary>
        public int inflaterResource;

        /// <summary>
        /// Created in OnClick and cancelled by DismissLoadingOverlayAndShowErrorMessage,
        /// ReceivedResponse or OnDestroy.
        /// </summary>
        private ProgressDialog waitForLogOn;

        private CheckBox usbCheckBox;

        #endregion

        #region Constructor

        public BaseLogOnFragment()
            : base()
        {
        }

        public BaseLogOnFragment(int resource)
        {
            this.inflaterResource = resource;
        }

        #endregion

        #region Life Cycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            // A retained instance keeps fields such as SelectedServer and loginDetails across
            // activity re-creation on configuration changes.
            RetainInstance = true;
            base.OnCreate(savedInstanceState);
        }


        /// <summary>
        /// Called when moving to a new Fragment Tab.
        /// </summary>
        public override void OnPause()
        {
            View.ClearFocus();

            base.OnPause();
        }

        public override void OnResume()
        {
            // Remember-me is forced off first and only turned back on when the cached login asks
            // to remember credentials.
            LoginModel recentLoginModel = LoginBusiness.GetLoginFromPreferenceCache();

            //To uncheck the checkbox while resuming.
            this.GetCheckBoxById(Resource.Id.rememberme).Checked = false;

            // A cached server name replaces the address field only when it is non-empty.
            if (recentLoginModel.ServerName != string.Empty)
            {
                this.GetEditTextById(Resource.Id.ipAddress).Text = recentLoginModel.ServerName;
            }

            if (recentLoginModel.ShouldRememberCredentials)
            {
                this.GetEditTextById(Resource.Id.username).Text = recentLoginModel.UserName;

                // The password is restored only after an automatic log off, and the flag is
                // cleared so this happens once per log off.
                if (BootStrapper.IsAutomaticLogOff)
                {
                    this.GetEditTextById(Resource.Id.password).Text = recentLoginModel.Password;
                    BootStrapper.IsAutomaticLogOff = false;
                }

                this.GetCheckBoxById(Resource.Id.rememberme).Checked = true;
            }

            // USB link mode is kept only together with remembered credentials; otherwise the
            // stored status is turned off and all three fields are cleared.
            if (recentLoginModel.ConnectUSBLink)
            {
                if (recentLoginModel.ShouldRememberCredentials)
                {
                    // Setting Checked also fires the usbCheckBox handler when the state changes,
                    // which stores the status and fills the address again.
                    this.USBConnectStatus();
                    this.GetCheckBoxById(Resource.Id.connect_usb).Checked = true;
                }
                else
                {
                    LoginBusiness.PutConnectUsbLinkStatus(false);
                    recentLoginModel.ConnectUSBLink = false;
                    this.ResetConnectStatus();
                    this.GetCheckBoxById(Resource.Id.connect_usb).Checked = false;
                }
            }

            // Applied last, so a selected server takes precedence over the cached login.
            if (this.SelectedServer != null)
            {
                this.GetEditTextById(Resource.Id.ipAddress).SetText(this.SelectedServer.Address, TextView.BufferType.Editable);
                this.GetEditTextById(Resource.Id.username).Text = this.SelectedServer.UserName;
                this.GetEditTextById(Resource.Id.password).Text = this.SelectedServer.Password;
            }

            base.OnResume();
        }

        private bool IsADLinkPresent()
        {
            try
            {
                // GetPackageInfo throws NameNotFoundException when the package is not installed,
                // so reaching the return means it exists.
                var packageInfo = this.Activity.PackageManager.GetPackageInfo(this.ADLinkPackageName, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException packageNotFound)
            {
                Logger.Error(packageNotFound.Message);
            }
            return false;
        }

        private bool IsNewADLinkPresent()
        {
            try
            {
                var packageInfo = this.Activity.PackageManager.GetPackageInfo(this.newADLinkPackageName, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException packageNotFound)
            {
                Logger.Error(packageNotFound.Message);
            }
            return false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Not attached here; the fragment manager adds the returned view to the container.
            this.rootView = inflater.Inflate(this.inflaterResource, container, false);

            if (!BootStrapper.IsTablet)
            {
                /*Making useraccountlayout white*/
                this.rootView.FindViewById(Resource.Id.userAccountLayout).SetBackgroundColor(Color.White);
            }

            // Shows the app's version name with a "v" prefix, e.g. "v2.1".
            this.rootView.FindViewById<TextView>(Resource.Id.version).Text = "v" + this.Activity.PackageManager.GetPackageInfo(this.Activity.PackageName, 0).VersionName;
            this.usbCheckBox = (CheckBox)this.rootView.FindViewById(Resource.Id.connect_usb);

            // If ADLink is NOT present, we must hide the "usbCheckBox".
            if ((!BootStrapper.IsTablet) || (!this.IsADLinkPresent() && !this.IsNewADLinkPresent()))
            {
                this.usbCheckBox.Visibility = ViewStates.Gone;
            }

            // On tablets the editfavorite layout starts with the no-favorite-selected message.
            if (BootStrapper.IsTablet && this.inflaterResource == Resource.Layout.editfavorite)
            {
                this.SetNoFavSelectedMessage();
            }

            /*Make log on functionality work on keypad enter button hit as well*/
            Button mLogonButton = (Button)this.rootView.FindViewById(Resource.Id.submit_button);
            // The fragment itself is the listener, so a tap runs OnClick below.
            mLogonButton.SetOnClickListener(this);

            /*Handle enter key*/
            this.GetEditTextById(Resource.Id.password).KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                // Only Enter on key-down submits; every other key is left unhandled so typing
                // still reaches the field.
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    this.OnClick(this.View);
                    e.Handled = true;
                }
            };
            CheckBox rememberMeCheckBox = (CheckBox)this.rootView.FindViewById(Resource.Id.rememberme);
            rememberMeCheckBox.CheckedChange += (object o, CheckBox.CheckedChangeEventArgs e) =>
            {
                this.rememberMeCheckedState = rememberMeCheckBox.Checked;
            };

            // Each toggle persists the USB status: checked fills the fixed USB address, unchecked
            // clears all fields and re-enables the address.
            this.usbCheckBox.CheckedChange += (object sender, CheckBox.CheckedChangeEventArgs e) =>
            {
                if (e.IsChecked)
                {
                    LoginBusiness.PutConnectUsbLinkStatus(true);
                    this.USBConnectStatus();
                }
                else
                {
                    LoginBusiness.PutConnectUsbLinkStatus(false);
                    this.ResetConnectStatus();
                }
            };

            return this.rootView;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Checks run in order: a missing or badly formatted address, then an empty user name or
        /// password, then network availability. The first failure shows a toast and stops there.
        /// BootStrapper's credentials are set before the network check, so they change even when
        /// offline.
        /// </summary>
        public new void OnClick(View v)
        {
            InputMethodManager imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
            EditText password = this.GetEditTextById(Resource.Id.password);
            imm.HideSoftInputFromWindow(password.WindowToken, HideSoftInputFlags.None);
            if (string.IsNullOrEmpty(this.GetEditTextById(Resource.Id.ipAddress).Text) ||
                !FieldValidation.EvaluateIpAddressFormat(this.GetEditTextById(Resource.Id.ipAddress).Text))
            {
                this.ShowToastMessage(ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE + ": \n" + ResourceStringConstants.INVALIDCHARACTERSMESSAGE);
            }
            else if (string.IsNullOrEmpty(this.GetEditTextById(Resource.Id.username).Text) ||
                     string.IsNullOrEmpty(this.GetEditTextById(Resource.Id.password).Text))
            {
                this.ShowToastMessage(ResourceStringConstants.LOGON_AUTHENTICATION_ERROR);
            }
            else
            {
                BootStrapper.UserName = this.GetEditTextById(Resource.Id.username).Text.Trim();
                BootStrapper.Password = this.GetEditTextById(Resource.Id.password).Text.Trim();
                BootStrapper.ServerName = this.GetEditTextById(Resource.Id.ipAddress).Text.Trim();
                if (!NetworkStatusInformation.IsConnectedToNetwork())
                {
                    this.ShowToastMessage(ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR);
                }
                else
                {
                    // The dialog cannot be cancelled by the back key or an outside touch, which
                    // blocks a second submit until a callback cancels it.
                    this.waitForLogOn = ProgressDialog.Show(this.Activity, null, string.Empty);
                    this.waitForLogOn.SetContentView(Resource.Layout.layout_loader);
                    this.waitForLogOn.SetCancelable(false);
                    this.waitForLogOn.SetCanceledOnTouchOutside(false);
                    // The model takes trimmed field values plus the current remember-me and USB
                    // box states.
                    this.loginDetails = new LoginModel(
                        this.GetEditTextById(Resource.Id.ipAddress).Text.Trim(),
                        this.GetEditTextById(Resource.Id.username).Text.Trim(),
                        this.GetEditTextById(Resource.Id.password).Text.Trim(),
                        this.GetCheckBoxById(Resource.Id.rememberme).Checked,
                        this.GetCheckBoxById(Resource.Id.connect_usb).Checked);
                    // The device's build serial is recorded as the device id before the request.
                    BootStrapper.DeviceId = global::Android.OS.Build.Serial;
                    LoginBusiness.LogOnToServer(this.loginDetails, this.ReceivedResponseOnLogOnClicked);
                }
            }
        }

        // Resetting the Text field to empty and making
        // Ipaddress editable
        private void ResetConnectStatus()
        {
            // Restores the black text and the editable state of the address field, and also clears
            // the user name and password.
            this.GetEditTextById(Resource.Id.ipAddress).SetTextColor(Color.Black);
            this.GetEditTextById(Resource.Id.ipAddress).SetText(string.Empty, TextView.BufferType.Editable);
            this.GetEditTextById(Resource.Id.password).SetText(string.Empty, TextView.BufferType.Editable);
            this.GetEditTextById(Resource.Id.username).SetText(string.Empty, TextView.BufferType.Editable);
            this.GetEditTextById(Resource.Id.ipAddress).Enabled = true;
        }

        private void USBConnectStatus()
        {
            // Only fills the address with the fixed USB constant; the field stays editable.
            this.GetEditTextById(Resource.Id.ipAddress).SetText(StringConstantsCommon.ASIpAddress, TextView.BufferType.Editable);
        }

        private void ShowToastMessage(string message)
        {
            Toast.MakeText(this.Activity, message, ToastLength.Long).Show();
        }

        private void DismissLoadingOverlayAndShowErrorMessage(UIResponseArgs e)
        {
            // The dialog and the toast are touched through RunOnUiThread, so this can be called
            // from any thread.
            this.Activity.RunOnUiThread(() =>
            {
                this.waitForLogOn.Cancel();
                this.ShowToastMessage(e.Result.AlertMessage);
            });
        }

        /// <summary>
        /// First stage of the logon callback chain; only a successful logon moves on to
        /// ReceivedResponse.
        /// </summary>
        private void ReceivedResponseOnLogOnClicked(object o, UIResponseArgs e)
        {
            if (e.Result.IsSuccess)
            {
                BootStrapper.HasLoggedIn = true;
                // Starts the second request, whose result arrives in ReceivedResponse; the
                // settings load below runs without waiting for it.
                CustomSystemBusiness.GetCustomIdSBOVersionAndAlarmColor(this.ReceivedResponse);
                // The using block disposes the SettingsData once the settings are loaded into
                // BootStrapper.
                using (SettingsData settingsData = new SettingsData())
                    settingsData.LoadSettingsDataInBootstrapper();
            }
            else
            {
                this.DismissLoadingOverlayAndShowErrorMessage(e);
            }
        }

        private void ReceivedResponse(object o, UIResponseArgs args)
        {
            if (args.Result.IsSuccess)
            {
                // The login is cached only after both requests succeed, so a failed attempt leaves
                // the previous cache untouched.
                this.Activity.RunOnUiThread(() =>
                {
                    this.waitForLogOn.Cancel();
                    LoginBusiness.PutLoginInPreferenceCache(this.loginDetails);
                    this.ShowToastMessage(ResourceStringConstants.LOGON_SUCCESSFUL);
                    // Starts the automatic log off clock at the moment of a successful logon.
                    BootStrapper.AutomaticLogOffTimeStamp = DateTime.Now;
                    Intent intent = new Intent(this.Activity, typeof(CustomSystemAlarmActivity));
                    // The current activity is finished before the alarm activity starts.
                    this.Activity.Finish();
                    this.StartActivity(intent);
                });
            }
            else
            {
                this.DismissLoadingOverlayAndShowErrorMessage(args);
            }
        }

        /// <summary>
        /// Changes the orientation.
        /// </summary>
        /// <param name="newConfig">New config.</param>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // Phones re-apply the white account background; tablets switch the background by
            // orientation, and any other orientation value leaves it unchanged.
            this.rootView.RefreshDrawableState();
            base.OnConfigurationChanged(newConfig);
            if (!BootStrapper.IsTablet)
            {
                this.rootView.FindViewById(Resource.Id.userAccountLayout).SetBackgroundColor(Color.White);
            }
            else
            {
                if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    this.rootView.SetBackgroundResource(Resource.Drawable.backgroundland);
                }
                else if (newConfig.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    this.rootView.SetBackgroundResource(Resource.Drawable.backgroundport);
                }
            }
        }
        #endregion

        #region destructors
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
        }

        public override void OnDestroy()
        {
            // Null when no logon was ever submitted; otherwise it is cancelled so the dialog does
            // not stay shown after the fragment goes.
            if (this.waitForLogOn != null)
            {
                this.waitForLogOn.Cancel();
            }

            // Drawables are unbound before rootView is dropped.
            ExtensionsAndroid.UnBindDrawables(this.rootView);
            this.rootView = null;
            base.OnDestroy();
        }
        #endregion
    }

}
