// A stand-in for the Android API: Android.Widget, the widgets, lists and adapters.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";

		public TextView(Context context) : base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				TextChanged?.Invoke(this, new TextChangedEventArgs(text));
			}
		}

		public string Hint { get; set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public TextUtils.TruncateAt Ellipsize { get; set; }

		public IMovementMethod MovementMethod { get; set; }

		public void SetText(int resid)
		{
			Text = Context.Resources.GetString(resid);
		}

		public void SetText(string text, BufferType type)
		{
			Text = text;
		}

		/// <summary>
		/// Styling calls such as this and the four after it are ignored: the stub keeps only the
		/// text, while Android applies them to what it draws.
		/// </summary>
		public void SetTextColor(Color color)
		{
		}

		public void SetTextSize(ComplexUnitType unit, float size)
		{
		}

		public void SetMaxLines(int maxlines)
		{
		}

		public void SetMaxWidth(int maxpixels)
		{
		}

		public void SetSingleLine(bool singleLine)
		{
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}

		public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}

		public Button(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class CompoundButton : Button
	{
		bool isChecked;

		public CompoundButton(Context context) : base(context)
		{
		}

		public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		internal override void PerformClick()
		{
			Checked = !Checked;
			base.PerformClick();
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context)
		{
		}

		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class ImageView : View
	{
		public ImageView(Context context) : base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// The image is dropped; Android shows the drawable.
		/// </summary>
		public void SetImageDrawable(Drawable drawable)
		{
		}

		public void SetImageResource(int resId)
		{
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context)
		{
		}

		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public float WeightSum { get; set; }

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(int width, int height, float weight) : base(width, height)
			{
				Weight = weight;
			}

			public float Weight { get; set; }
		}
	}

	public enum LayoutRules
	{
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterVertical = 15
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			/// <summary>
			/// Rules are ignored, so children are not placed as Android's RelativeLayout would
			/// place them.
			/// </summary>
			public void AddRule(LayoutRules verb)
			{
			}

			public void AddRule(LayoutRules verb, int subject)
			{
			}
		}
	}

	public class TableLayout : LinearLayout
	{
		public TableLayout(Context context) : base(context)
		{
		}

		public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class TableRow : LinearLayout
	{
		public TableRow(Context context) : base(context)
		{
		}

		public TableRow(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class ZoomControls : LinearLayout
	{
		public ZoomControls(Context context) : base(context)
		{
		}

		public ZoomControls(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Neither event is ever raised here; Android raises them when the zoom buttons are tapped.
		/// </summary>
		public event EventHandler ZoomInClick;
		public event EventHandler ZoomOutClick;
	}

	public interface IListAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface ISpinnerAdapter : IListAdapter
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		// The lists showing this adapter, rebuilt when the data changes.
		internal readonly List<AdapterView> Observers = new List<AdapterView>();

		public BaseAdapter()
		{
		}

		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual int GetItemViewType(int position)
		{
			return 0;
		}

		public virtual int ViewTypeCount
		{
			get { return 1; }
		}

		public void NotifyDataSetChanged()
		{
			foreach (var list in Observers.ToArray())
				list.BuildRows();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter()
		{
		}

		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position)
		{
			return this[position] as Java.Lang.Object;
		}
	}

	public class ArrayAdapter<T> : BaseAdapter<T>
	{
		readonly Context context;
		readonly List<T> items;

		/// <summary>
		/// The resource id is ignored and the items are copied, so later changes to the caller's
		/// list are not seen. Android's ArrayAdapter keeps the list it is given and inflates the
		/// resource for each row.
		/// </summary>
		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			items = new List<T>(objects);
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, (IList<T>)objects)
		{
		}

		public void SetDropDownViewResource(int resource)
		{
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override T this[int position]
		{
			get { return items[position]; }
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return new TextView(context) { Text = items[position]?.ToString() };
		}
	}

	public class AdapterView : ViewGroup
	{
		internal readonly List<View> Rows = new List<View>();
		internal IListAdapter RowAdapter;
		internal Action<View, int, long> ListItemClick;

		public AdapterView(Context context) : base(context)
		{
		}

		public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public IOnItemLongClickListener OnItemLongClickListener { get; set; }

		public int SelectedItemPosition { get; private set; }

		public virtual void SetSelection(int position)
		{
			SelectedItemPosition = position;
		}

		internal void SetRowAdapter(IListAdapter adapter)
		{
			(RowAdapter as BaseAdapter)?.Observers.Remove(this);
			RowAdapter = adapter;
			(adapter as BaseAdapter)?.Observers.Add(this);
			BuildRows();
		}

		// Asks the adapter for every row, as a list that shows all its rows would.
		internal void BuildRows()
		{
			var rows = new List<View>();
			int count = RowAdapter == null ? 0 : RowAdapter.Count;
			for (int i = 0; i < count; i++)
			{
				// convertView is always null, so each rebuild makes fresh row views; Android
				// passes recycled views and asks only for the rows on screen.
				var row = RowAdapter.GetView(i, null, this);
				if (row != null)
					row.ParentView = this;
				rows.Add(row);
			}
			lock (Rows)
			{
				Rows.Clear();
				Rows.AddRange(rows);
			}
		}

		internal void ClickItem(int position)
		{
			var row = Rows[position];
			long id = RowAdapter.GetItemId(position);
			ListItemClick?.Invoke(row, position, id);
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, row, position, id));
		}

		// True when a listener took the long press; otherwise a context menu may open.
		internal bool LongClickItem(int position)
		{
			var row = Rows[position];
			long id = RowAdapter.GetItemId(position);
			bool handled = false;
			if (OnItemLongClickListener != null)
				handled = OnItemLongClickListener.OnItemLongClick(this, row, position, id);
			if (ItemLongClick != null)
			{
				var args = new ItemLongClickEventArgs(this, row, position, id);
				ItemLongClick(this, args);
				handled |= args.Handled;
			}
			return handled;
		}

		internal void SelectItem(int position)
		{
			SelectedItemPosition = position;
			// The id passed is the position, not the adapter's GetItemId. The event is raised at
			// once on every call, even for the position already selected, whereas Android raises
			// it after layout and only when the selection changes.
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Rows.Count > position ? Rows[position] : null, position, position));
		}

		public interface IOnItemLongClickListener
		{
			bool OnItemLongClick(AdapterView parent, View view, int position, long id);
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : ItemClickEventArgs
		{
			public ItemLongClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
			{
				Handled = true;
			}

			public bool Handled { get; set; }
		}

		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
			{
			}
		}

		public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
		{
			public AdapterContextMenuInfo(View targetView, int position, long id)
			{
				TargetView = targetView;
				Position = position;
				Id = id;
			}

			public View TargetView { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public enum ChoiceMode
	{
		None = 0,
		Single = 1,
		Multiple = 2
	}

	public enum ScrollState
	{
		Idle = 0,
		TouchScroll = 1,
		Fling = 2
	}

	public class AbsListView : AdapterView
	{
		IOnScrollListener scrollListener;

		public AbsListView(Context context) : base(context)
		{
		}

		public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		public ChoiceMode ChoiceMode { get; set; }

		public bool TextFilterEnabled { get; set; }

		/// <summary>
		/// The listener is only stored: neither it nor ScrollStateChanged is ever called, since
		/// nothing scrolls here.
		/// </summary>
		public void SetOnScrollListener(IOnScrollListener l)
		{
			scrollListener = l;
		}

		public virtual IParcelable OnSaveInstanceState()
		{
			return new ListState { Position = SelectedItemPosition };
		}

		/// <summary>
		/// The saved state is ignored, so restoring does not bring back the position that
		/// OnSaveInstanceState kept.
		/// </summary>
		public virtual void OnRestoreInstanceState(IParcelable state)
		{
		}

		class ListState : Java.Lang.Object, IParcelable
		{
			internal int Position;
		}

		public interface IOnScrollListener
		{
			void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
		}

		public class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
			{
				View = view;
				ScrollState = scrollState;
			}

			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}
	}

	public class ListView : AbsListView
	{
		public ListView(Context context) : base(context)
		{
		}

		public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public IListAdapter Adapter
		{
			get { return RowAdapter; }
			set { SetRowAdapter(value); }
		}

		public void SetSelectionFromTop(int position, int y)
		{
			SetSelection(position);
		}
	}

	public class Spinner : AdapterView
	{
		public Spinner(Context context) : base(context)
		{
		}

		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ISpinnerAdapter Adapter
		{
			get { return (ISpinnerAdapter)RowAdapter; }
			set { SetRowAdapter(value); }
		}

		public Java.Lang.Object SelectedItem
		{
			get { return RowAdapter == null || SelectedItemPosition >= RowAdapter.Count ? null : RowAdapter.GetItem(SelectedItemPosition); }
		}

		public override void SetSelection(int position)
		{
			SelectItem(position);
		}
	}

	public class DatePicker : FrameLayout
	{
		public DatePicker(Context context) : base(context)
		{
		}

		public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool CalendarViewShown { get; set; }

		public DateTime DateTime { get; set; } = DateTime.Today;

		public int Year
		{
			get { return DateTime.Year; }
		}

		// Zero-based, as Android counts months.
		public int Month
		{
			get { return DateTime.Month - 1; }
		}

		public int DayOfMonth
		{
			get { return DateTime.Day; }
		}

		public void UpdateDate(int year, int month, int dayOfMonth)
		{
			DateTime = new DateTime(year, month + 1, dayOfMonth);
		}
	}

	public class TimePicker : FrameLayout
	{
		public TimePicker(Context context) : base(context)
		{
		}

		public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public Java.Lang.Integer CurrentHour { get; set; } = new Java.Lang.Integer(DateTime.Now.Hour);

		public Java.Lang.Integer CurrentMinute { get; set; } = new Java.Lang.Integer(DateTime.Now.Minute);
	}

	public class NumberPicker : LinearLayout
	{
		public NumberPicker(Context context) : base(context)
		{
		}

		public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public int MinValue { get; set; }

		public int MaxValue { get; set; }

		/// <summary>
		/// Value is not held within MinValue and MaxValue, which Android's NumberPicker enforces.
		/// </summary>
		public int Value { get; set; }
	}

	public class SearchView : LinearLayout
	{
		IOnQueryTextListener queryListener;
		IOnCloseListener closeListener;
		string query = "";

		public SearchView(Context context) : base(context)
		{
			AddView(new LinearLayout(context) { Id = Device.Current.Resources.GetIdentifier("android:id/search_plate", null, null) });
		}

		public SearchView(Context context, IAttributeSet attrs) : this(context)
		{
		}

		internal override IEnumerable<View> ShownChildren
		{
			get { yield break; }
		}

		EventHandler<QueryTextChangeEventArgs> queryTextChange;
		EventHandler<QueryTextSubmitEventArgs> queryTextSubmit;

		// As on the platform, handling an event replaces the query text listener set before it.
		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange
		{
			add { queryListener = null; queryTextChange += value; }
			remove { queryTextChange -= value; }
		}

		public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit
		{
			add { queryListener = null; queryTextSubmit += value; }
			remove { queryTextSubmit -= value; }
		}

		public string Query
		{
			get { return query; }
		}

		public string QueryHint { get; private set; }

		public bool Iconified { get; set; }

		public bool SubmitButtonEnabled { get; set; }

		public void SetIconifiedByDefault(bool iconified)
		{
		}

		public void SetQueryHint(string hint)
		{
			QueryHint = hint;
		}

		public void SetOnQueryTextListener(IOnQueryTextListener listener)
		{
			queryListener = listener;
		}

		public void SetOnCloseListener(IOnCloseListener listener)
		{
			closeListener = listener;
		}

		public void SetOnQueryTextFocusChangeListener(IOnFocusChangeListener listener)
		{
			OnFocusChangeListener = listener;
		}

		public void SetQuery(string query, bool submit)
		{
			this.query = query ?? "";
			if (queryListener == null || !queryListener.OnQueryTextChange(this.query))
				queryTextChange?.Invoke(this, new QueryTextChangeEventArgs(this.query));
			if (submit)
				Submit();
		}

		internal void Submit()
		{
			if (query.Trim().Length == 0)
				return;
			if (queryListener == null || !queryListener.OnQueryTextSubmit(query))
				queryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(query));
		}

		internal void Close()
		{
			SetQuery("", false);
			closeListener?.OnClose();
		}

		public interface IOnQueryTextListener
		{
			bool OnQueryTextChange(string newText);
			bool OnQueryTextSubmit(string query);
		}

		public interface IOnCloseListener
		{
			bool OnClose();
		}

		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs(string newText)
			{
				NewText = newText;
			}

			public string NewText { get; }
			public bool Handled { get; set; }
		}

		public class QueryTextSubmitEventArgs : EventArgs
		{
			public QueryTextSubmitEventArgs(string query)
			{
				Query = query;
			}

			public string Query { get; }
			public bool Handled { get; set; }
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1
	}

	public class Toast : Java.Lang.Object
	{
		string text;

		/// <summary>
		/// The duration is ignored, and Show hands only the text to the host.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast { text = text };
		}

		public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
		{
		}

		public void Show()
		{
			Device.Current.ShowToast(text);
		}
	}
}
