/*
 * Activity with no logic of its own; when created it only shows the main layout.
 */
using Android.Content.PM;
using Android.OS;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;

using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using Android.Content;

namespace EVVOVEL.Droid
{
    [Activity(Label = "DummyActivity")]
    public class DummyActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityMain);
        }
    }
}
