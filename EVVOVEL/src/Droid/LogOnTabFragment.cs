/*
 * Logon tab fragment that sets the LogOn layout id for BaseLogOnFragment before that class builds
 * the view. It forwards clicks and the selected favourite server to members of the base class.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using EVVOVELCore;
using EVVOVEL.Common.Model;
using Obmedor.Core.WebService;
using EVVOVEL.Common;

using CyvoVo;

namespace EVVOVEL.Droid
{
    public class LogOnTabFragment : BaseLogOnFragment, View.IOnClickListener
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Assigned before the base call so the base sees this layout id when it builds the
            // view.
            inflaterResource = Resource.Layout.LogOn;

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public void OnClick(View v)
        {
            base.OnClick(v);
        }

        public void SetSelectedServer(FavoritesServerModel selectedServer)
        {
            SelectedServer = selectedServer;
        }
    }
}
