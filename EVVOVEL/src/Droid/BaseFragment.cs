/*
 * Base fragment that keeps the inflated root view and offers typed lookups and null-tolerant
 * setters for views inside it. It also has a routine that swaps the logon form for a no-favourite
 * message. Every helper searches rootView, so a subclass must assign it, normally when inflating
 * its layout, before any helper is called.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common.Model;
using EVVOVEL.Common;
using Obmedor.Core;
using CyvoVo;

namespace EVVOVEL.Droid
{
    public class BaseFragment : Fragment
    {
        /// <summary>
        /// Root of this fragment's inflated layout; all lookups below search only this view's
        /// hierarchy.
        /// </summary>
        protected View rootView;

        #region get
        protected EditText GetEditTextById(int id)
        {
            return (EditText)rootView.FindViewById(id);
        }

        protected TextView GetTextViewById(int id)
        {
            return (TextView)rootView.FindViewById(id);
        }

        protected Android.Webkit.WebView GetWebViewById(int id)
        {
            return rootView.FindViewById<Android.Webkit.WebView>(id);
        }

        protected CheckBox GetCheckBoxById(int Id)
        {
            return rootView.FindViewById<CheckBox>(Id);
        }
        #endregion

        #region set
        /// <summary>
        /// Looks the view up on each call and does nothing when the id is not found, so it also
        /// works with layouts that lack the field.
        /// </summary>
        protected void SetTextViewText(int id, string text)
        {
            var view = GetTextViewById(id);
            if (view != null)
            {
                view.Text = text;
            }
        }

        protected void SetEditText(int id, string text)
        {
            var view = GetEditTextById(id);
            if (view != null)
            {
                view.Text = text;
            }
        }

        protected void SetWebView(int id, string url)
        {
            var view = GetWebViewById(id);
            view.LoadUrl(url);
        }
        #endregion

        protected TableLayout GetTableViewById(int Id)
        {
            return rootView.FindViewById<TableLayout>(Id);
        }

        /// <summary>
        /// Hides the server and user fields, their labels and the logon button, and shows the
        /// no-favourite label if the layout has one; Invisible keeps the hidden views' space in the
        /// layout.
        /// </summary>
        public void SetNoFavSelectedMessage()
        {
            rootView.FindViewById<EditText>(Resource.Id.etxtServer).Visibility = ViewStates.Invisible;
            rootView.FindViewById<EditText>(Resource.Id.etxtUserName).Visibility = ViewStates.Invisible;
            rootView.FindViewById<TextView>(Resource.Id.labelServer).Visibility = ViewStates.Invisible;
            rootView.FindViewById<TextView>(Resource.Id.labelUserName).Visibility = ViewStates.Invisible;
            var TextViewNoFav = GetTextViewById(Resource.Id.labelNoFavSelected);
            if (TextViewNoFav != null)
            {
                TextViewNoFav.Visibility = ViewStates.Visible;
            }
            rootView.FindViewById<Button>(Resource.Id.btnLogOn).Visibility = ViewStates.Invisible;
        }
    }
}
