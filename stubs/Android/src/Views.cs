// A stand-in for the Android API: Android.Views, the view tree, menus, inflaters and input events.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.OS;
using Android.Util;

namespace Android.Views
{
	public interface IViewParent
	{
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	public enum FocusSearchDirection
	{
		Down = 130
	}

	public enum SoftInput
	{
		AdjustResize = 16,
		AdjustPan = 32
	}

	[Flags]
	public enum GravityFlags
	{
		Center = 17
	}

	public enum Keycode
	{
		Enter = 66
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }

		public Keycode KeyCode { get; }
	}

	public class MotionEvent : Java.Lang.Object
	{
		public MotionEvent(MotionEventActions action)
		{
			Action = action;
		}

		public MotionEventActions Action { get; }
	}

	public class View : Java.Lang.Object
	{
		readonly Dictionary<int, Java.Lang.Object> tags = new Dictionary<int, Java.Lang.Object>();
		IOnClickListener clickListener;
		IOnFocusChangeListener focusListener;
		bool focused;

		public View(Context context)
		{
			Context = context;
		}

		public View(Context context, IAttributeSet attrs) : this(context)
		{
		}

		public Context Context { get; }

		public virtual int Id { get; set; }

		internal View ParentView { get; set; }

		// The activity or fragment that registered this view for a context menu.
		internal object ContextMenuOwner;

		public IViewParent Parent
		{
			get { return ParentView as IViewParent; }
		}

		public ViewStates Visibility { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Clickable { get; set; }

		public bool Activated { get; set; }

		public bool SaveEnabled { get; set; }

		public int Top { get; internal set; }

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public IBinder WindowToken { get; } = new Binder();

		// The views the screen lists inside this one, besides its children.
		internal virtual IEnumerable<View> ShownChildren
		{
			get { yield break; }
		}

		public event EventHandler Click;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<KeyEventArgs> KeyPress;
		public event EventHandler<TouchEventArgs> Touch;

		public bool HasOnClickListeners
		{
			get { return Click != null || clickListener != null; }
		}

		public void SetOnClickListener(IOnClickListener l)
		{
			clickListener = l;
		}

		public virtual IOnFocusChangeListener OnFocusChangeListener
		{
			get { return focusListener; }
			set { focusListener = value; }
		}

		public void SetTag(int key, Java.Lang.Object tag)
		{
			tags[key] = tag;
		}

		public Java.Lang.Object GetTag(int key)
		{
			Java.Lang.Object tag;
			return tags.TryGetValue(key, out tag) ? tag : null;
		}

		public Android.Graphics.Drawables.Drawable Background { get; set; }

		/// <summary>
		/// This and SetBackgroundResource ignore their argument here, where Android repaints the
		/// view.
		/// </summary>
		public void SetBackgroundColor(Color color)
		{
		}

		public void SetBackgroundResource(int resid)
		{
		}

		public void RefreshDrawableState()
		{
		}

		public void ClearFocus()
		{
			if (focused)
				SetFocus(false);
		}

		/// <summary>
		/// Always succeeds and leaves other views focused, where Android moves focus away from the
		/// previously focused view and returns false for a view that cannot take focus.
		/// </summary>
		public bool RequestFocus()
		{
			if (!focused)
				SetFocus(true);
			return true;
		}

		internal void SetFocus(bool hasFocus)
		{
			focused = hasFocus;
			OnFocusChanged(hasFocus, FocusSearchDirection.Down, null);
			OnFocusChangeListener?.OnFocusChange(this, hasFocus);
			FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
		}

		protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
		{
		}

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			return false;
		}

		internal void DispatchTouch(MotionEvent e)
		{
			var args = new TouchEventArgs(e);
			Touch?.Invoke(this, args);
			if (!args.Handled)
				OnTouchEvent(e);
		}

		internal virtual void PerformClick()
		{
			clickListener?.OnClick(this);
			Click?.Invoke(this, EventArgs.Empty);
		}

		internal void DispatchKey(Keycode code)
		{
			foreach (var action in new[] { KeyEventActions.Down, KeyEventActions.Up })
				KeyPress?.Invoke(this, new KeyEventArgs(new KeyEvent(action, code)));
		}

		public View FindViewById(int id)
		{
			return FindView(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindView(id);
		}

		internal virtual View FindView(int id)
		{
			return Id == id ? this : null;
		}

		public interface IOnClickListener
		{
			void OnClick(View v);
		}

		public interface IOnFocusChangeListener
		{
			void OnFocusChange(View v, bool hasFocus);
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs(KeyEvent e)
			{
				Event = e;
			}

			public KeyEvent Event { get; }

			public Keycode KeyCode
			{
				get { return Event.KeyCode; }
			}

			public bool Handled { get; set; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(MotionEvent e)
			{
				Event = e;
			}

			public MotionEvent Event { get; }

			public bool Handled { get; set; }
		}
	}

	public class ViewGroup : View, IViewParent
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public int ChildCount
		{
			get { return Children.Count; }
		}

		public View GetChildAt(int index)
		{
			return Children[index];
		}

		public void AddView(View child)
		{
			child.ParentView = this;
			Children.Add(child);
		}

		public void AddView(View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView(child);
		}

		public void RemoveView(View view)
		{
			if (Children.Remove(view))
				view.ParentView = null;
		}

		public void RemoveAllViews()
		{
			foreach (var child in Children)
				child.ParentView = null;
			Children.Clear();
		}

		internal override IEnumerable<View> ShownChildren
		{
			get { return Children.ToArray(); }
		}

		internal override View FindView(int id)
		{
			if (Id == id)
				return this;
			foreach (var child in Children.ToArray())
			{
				var found = child.FindView(id);
				if (found != null)
					return found;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		internal LayoutInflater(Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From(Context context)
		{
			return new LayoutInflater(context);
		}

		public View Inflate(int resource, ViewGroup root)
		{
			return Inflate(resource, root, root != null);
		}

		/// <summary>
		/// With attachToRoot false the root goes unused, where Android still takes layout
		/// parameters from it for the inflated view.
		/// </summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Inflater.Inflate(context, resource);
			if (root != null && attachToRoot)
			{
				root.AddView(view);
				return root;
			}
			return view;
		}
	}

	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;

		internal MenuInflater(Context context)
		{
			this.context = context;
		}

		public void Inflate(int menuRes, IMenu menu)
		{
			Inflater.InflateMenu(context, menuRes, (Menu)menu);
		}
	}

	public interface IMenu
	{
		IMenuItem Add(string title);
		IMenuItem Add(int groupId, int itemId, int order, string title);
		void Clear();
		IMenuItem FindItem(int id);
		IMenuItem GetItem(int index);
		void RemoveItem(int id);
	}

	public interface IContextMenu : IMenu
	{
		IContextMenu SetHeaderTitle(string title);
	}

	public interface IContextMenuContextMenuInfo
	{
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		View ActionView { get; }
		IContextMenuContextMenuInfo MenuInfo { get; }
		IMenuItem SetIcon(int iconRes);
		IMenuItem SetVisible(bool visible);
	}

	// The options menu and the context menu of the stand-in.
	internal class Menu : Java.Lang.Object, IContextMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();
		internal string HeaderTitle;
		internal IContextMenuContextMenuInfo Info;

		/// <summary>
		/// Puts the item after those already added, where Android gives it order 0.
		/// </summary>
		public IMenuItem Add(string title)
		{
			return Add(0, 0, Items.Count, title);
		}

		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			var item = new MenuItem { ItemId = itemId, Order = order, TitleFormatted = title, MenuInfo = Info };
			int index = Items.FindIndex(i => i.Order > order);
			Items.Insert(index < 0 ? Items.Count : index, item);
			return item;
		}

		public void Clear()
		{
			Items.Clear();
		}

		public IMenuItem FindItem(int id)
		{
			return Items.Find(i => i.ItemId == id);
		}

		public IMenuItem GetItem(int index)
		{
			return Items[index];
		}

		public void RemoveItem(int id)
		{
			Items.RemoveAll(i => i.ItemId == id);
		}

		public IContextMenu SetHeaderTitle(string title)
		{
			HeaderTitle = title;
			return this;
		}
	}

	internal class MenuItem : Java.Lang.Object, IMenuItem
	{
		public int ItemId { get; set; }
		public int Order { get; set; }
		public string TitleFormatted { get; set; }
		public View ActionView { get; set; }
		public IContextMenuContextMenuInfo MenuInfo { get; set; }
		public bool IsVisible { get; set; } = true;

		/// <summary>
		/// Ignores the icon, which Android sets on the item.
		/// </summary>
		public IMenuItem SetIcon(int iconRes)
		{
			return this;
		}

		public IMenuItem SetVisible(bool visible)
		{
			IsVisible = visible;
			return this;
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;

		public GestureDetector(Context context, IOnGestureListener listener)
		{
			this.listener = listener;
		}

		/// <summary>
		/// Only a Down event reaches the listener, where Android also detects taps, scrolls, flings
		/// and long presses.
		/// </summary>
		public bool OnTouchEvent(MotionEvent ev)
		{
			return ev.Action == MotionEventActions.Down && listener.OnDown(ev);
		}

		public interface IOnGestureListener
		{
			bool OnDown(MotionEvent e);
		}

		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown(MotionEvent e)
			{
				return false;
			}
		}
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	public class Display : Java.Lang.Object
	{
		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.CopyFrom(Device.Current.Resources.DisplayMetrics);
		}
	}
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0
	}

	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
		{
			return true;
		}
	}
}
