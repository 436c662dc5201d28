/*
 * Shows the favorite detail screen as a BaseLogOnFragment that adds no behavior of its own. Its
 * constructors, OnCreate, OnCreateView and OnClick each forward to the base class, which sets up
 * and submits the logon form.
 */
using Android.App;
using EVVOVEL.Common;
using CyvoVo;
using Obmedor.Core.Droid;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace EVVOVEL.Droid
{
    using System.Threading;
    using Android.Content;
    using EVVOVEL.Common.Args;
    using EVVOVEL.Common.Business;
    using EVVOVEL.Common.Model;
    using EVVOVELCore;
    using Obmedor.Core;
    using Color = Android.Graphics.Color;
    using Timer = System.Timers.Timer;

    public class FavoriteDetailFragment : BaseLogOnFragment
    {
        public FavoriteDetailFragment()
            : base()
        {
        }

        /// <summary>
        /// Passes the layout id through to the base class, which inflates it in OnCreateView.
        /// </summary>
        public FavoriteDetailFragment(int resource)
            : base(resource)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            RetainInstance = true;
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// This hides the base method with new. Calls made through View.IOnClickListener or a
        /// BaseLogOnFragment reference still reach the base directly, and both paths run the same
        /// code.
        /// </summary>
        public new void OnClick(View v)
        {
            base.OnClick(v);
        }
    }
}
