/*
 * Shows one row per priority range in a shared list, and edits that list in place. Each row has
 * from and to buttons and an add button. GetView reuses recycled rows through a holder kept as a
 * view tag. It labels the buttons from the list and tags each with its position and end. Tapping
 * from or to opens a number picker that writes an accepted value into the button and the list; add
 * appends a new range and redraws.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using Java.Lang;
using System;
using System.Collections.Generic;
using Double = System.Double;

namespace EVVOVEL.Droid
{
    public class SelectPrioritiesAdapter : BaseAdapter
    {
        Context myContext;
        
        /// <summary>
        /// Holds a row's three buttons. It derives from Java.Lang.Object so View.SetTag can store
        /// it.
        /// </summary>
        protected class PriorityItemRow : Java.Lang.Object
        {
            public Button FromButton;
            public Button ToButton;
            public Button AddButton;
        }
        
        /// <summary>
        /// The constructor keeps the caller's list rather than a copy, so every edit here shows up
        /// in that list.
        /// </summary>
        public List<PrioritiesModel> ListOfPrioritiesAdded = new List<PrioritiesModel>();

        public SelectPrioritiesAdapter(Context context, List<PrioritiesModel> list)
        {
            this.myContext = context;

            ListOfPrioritiesAdded = list;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        /// <summary>
        /// Given a recycled row, it takes the holder stored with it. Otherwise it inflates a row,
        /// finds the buttons and stores the holder under the layout id key. Both refs come back
        /// set.
        /// </summary>
        private void InstantiatePrioritiesRow(ViewGroup parent, ref PriorityItemRow itemRow, ref View row)
        {
            if (row != null)
            {
                itemRow = (PriorityItemRow)row.GetTag(Resource.Layout.SelectPrioritiesRow);
            }
            else
            {
                LayoutInflater inflater = ((Activity)this.myContext).LayoutInflater;
                row = inflater.Inflate(Resource.Layout.SelectPrioritiesRow, parent, false);

                itemRow = new PriorityItemRow();
                itemRow.FromButton = (Button)row.FindViewById(Resource.Id.frompriorityselector);
                itemRow.ToButton = (Button)row.FindViewById(Resource.Id.topriorityselector);
                itemRow.AddButton = (Button)row.FindViewById(Resource.Id.addpriority);

                itemRow.AddButton.SetBackgroundResource(Resource.Drawable.custom_add_dark);

                row.SetTag(Resource.Layout.SelectPrioritiesRow, itemRow);
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;

            PriorityItemRow itemRow = null;

            InstantiatePrioritiesRow(parent, ref itemRow, ref row);

            itemRow.FromButton.Text = ListOfPrioritiesAdded[position].FromPriority.ToString();
            // Tags are reset on every bind because a recycled row may have shown another position.
            // LoadPrioritySelector reads them to find the range and end to change.
            itemRow.FromButton.SetTag(Resource.String.tagforbuttons, new TagForButtons(position,true));

            itemRow.ToButton.Text = ListOfPrioritiesAdded[position].ToPriority.ToString();
            itemRow.ToButton.SetTag(Resource.String.tagforbuttons, new TagForButtons(position,false));

            // Removing before adding keeps one handler per button when a row is rebound. Otherwise
            // each rebind would add another copy, and one tap would open several dialogs.
            if (itemRow.FromButton.HasOnClickListeners)
            {
                itemRow.FromButton.Click -= LoadPrioritySelector;
            }

            if (itemRow.ToButton.HasOnClickListeners)
            {
                itemRow.ToButton.Click -= LoadPrioritySelector;
            }

            if (itemRow.AddButton.HasOnClickListeners)
            {
                itemRow.AddButton.Click -= AddNewButton;
            }

            itemRow.FromButton.Click += LoadPrioritySelector;
            itemRow.ToButton.Click += LoadPrioritySelector;
            itemRow.AddButton.Click += AddNewButton;

            return row;
        }

        public void AddNewButton(object sender, EventArgs e)
        {
            // Any row's add button appends at the end. The new range spans the picker's full 0 to
            // 1000.
            ListOfPrioritiesAdded.Add(new PrioritiesModel(0, 1000));
            NotifyDataSetChanged();
        }

        public void LoadPrioritySelector(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            TagForButtons tagProp = (TagForButtons)btn.GetTag(Resource.String.tagforbuttons);
            int position = tagProp.Position;
            bool isFrom = tagProp.IsFrom;

            var builder = new AlertDialog.Builder(this.myContext);
            View view = LayoutInflater.From(this.myContext).Inflate(Resource.Layout.priority_number_picker_box, null);

            Button chooseNumberButton = (Button)view.FindViewById(Resource.Id.chooseprioritybutton);

            NumberPicker np = (NumberPicker)view.FindViewById(Resource.Id.prioritypicker);
            
            np.MinValue = 0;
            np.MaxValue = 1000;

            builder.SetView(view);
            var dialog = builder.Create();

            dialog.Show();

            chooseNumberButton.Click += (senderButton, eButton) =>
            {
                // A pick is kept only if From stays at most To. With From 200 and To 500, choosing
                // 100 for To or 600 for From is dropped and the button keeps its text. The dialog
                // closes either way.
                if (!isFrom)
                {
                    if (ListOfPrioritiesAdded[position].FromPriority <= np.Value)
                    {
                        btn.Text = np.Value.ToString();

                        ListOfPrioritiesAdded[position].ToPriority = np.Value;
                    }
                }
                else if (np.Value <= ListOfPrioritiesAdded[position].ToPriority)
                {
                    btn.Text = np.Value.ToString();

                    ListOfPrioritiesAdded[position].FromPriority = np.Value;
                }
                //close window
                dialog.Cancel();
            };
        }

        public override int Count
        {
            get
            {
                return ListOfPrioritiesAdded.Count;
            }
        }

        /// <summary>
        /// Stored in each from and to button's tag: the row position and whether the button is the
        /// from end.
        /// </summary>
        protected class TagForButtons : Java.Lang.Object
        {
            public int Position;
            public bool IsFrom;
            
            public TagForButtons(int pos,bool isFrom)
            {
                this.Position = pos;
                this.IsFrom = isFrom;

            }
        }
    }
}
