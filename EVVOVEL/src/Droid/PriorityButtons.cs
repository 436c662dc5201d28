/*
 * Bundles a row view with its from and to buttons and its list position, so they travel together
 * as one object.
 */
using Android.Widget;
using Java.Lang;
using System.Linq;
using Android.Views;

namespace EVVOVEL.Droid
{
    class PriorityButtons
    {
        public View PriorityView; 
        public Button FromButton, ToButton;
        public int Position;

        public PriorityButtons(View view, Button from, Button to, int position)
        {
            PriorityView = view;
            FromButton = from;
            ToButton = to;
            Position = position;
        }
    }
}
