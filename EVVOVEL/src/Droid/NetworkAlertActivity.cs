using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyvoVo;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using Obmedor.Core.WebService;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Shows why a request failed, from "Uiresponse": a ResponseCode name or a UIResponseArgs as
    /// JSON. Retry asks the next poll for a fresh load; Continue lets the caller drop its wait
    /// screen; Wait keeps it. Started again with ClearTop and no response, once data has arrived,
    /// it closes.
    /// </summary>
    [Activity(Label = "NetworkAlertActivity")]
    public class NetworkAlertActivity : Activity
    {
        private AlertDialog alertDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            string uiResponse = Intent.GetStringExtra(ArgumentConstants.UIRESPONSE);
            if (uiResponse == null)
            {
                Finish();
                return;
            }
            BootStrapper.IsAlertViewVisible = true;

            ResponseCode code;
            if (!Enum.TryParse(uiResponse, out code))
                code = JsonSerializer<UIResponseArgs>.Deserialize(uiResponse).Status;

            // A request that got no answer in time has its own texts; the others are those of a
            // failed log-on.
            string title = ResourceStringConstants.LOGON_CONNECTION_LOST_ERROR_TITLE;
            string message = ResourceStringConstants.LOGON_CONNECTION_TIMEOUT_ERROR;
            if (code != ResponseCode.ClientTimeOut)
            {
                BaseBusiness.ProcessWebError(new BWSEventArgs { StatusCode = code }, (s, e) =>
                {
                    title = e.Result.AlertTitle;
                    message = e.Result.AlertMessage;
                });
            }

            alertDialog = new AlertDialog.Builder(this)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(ResourceStringConstants.RETRY, (s, e) =>
                {
                    BootStrapper.IsRetryRequested = true;
                    Close(StringConstantsCommon.WAITTILLLOAD);
                })
                .SetNeutralButton(ResourceStringConstants.CONTINUE, (s, e) => Close(StringConstantsCommon.CONTINUEBEFORELOAD))
                .SetNegativeButton(ResourceStringConstants.WAIT, (s, e) => Close(StringConstantsCommon.WAITTILLLOAD))
                .SetCancelable(false)
                .Show();
        }

        private void Close(string result)
        {
            SetResult(Result.Ok, new Intent().PutExtra(ArgumentConstants.SETRESULT, result));
            Finish();
        }

        protected override void OnDestroy()
        {
            if (alertDialog != null)
            {
                alertDialog.Dismiss();
                BootStrapper.IsAlertViewVisible = false;
            }
            base.OnDestroy();
        }
    }
}
