// A stand-in for the Android API: Android.App, the application, activities, the action bar and the
// activity manager.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool HardwareAccelerated { get; set; }
		public bool LargeHeap { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public ConfigChanges ConfigurationChanges { get; set; }
		public string Label { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public Type ParentActivity { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public string Theme { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	public class Application : ContextWrapper
	{
		public Application()
		{
		}

		protected Application(IntPtr javaReference, JniHandleOwnership transfer)
		{
		}

		public static Context Context { get; internal set; } = new Context();

		public virtual void OnCreate()
		{
		}

		public virtual void OnTerminate()
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}
	}

	public class Activity : ContextWrapper
	{
		internal enum States { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal States State;
		internal readonly FrameLayout Content;
		internal Activity ResultTo;
		internal Fragment ResultFragment;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal Menu OptionsMenu;
		internal Menu ContextMenu;
		internal string title;
		ActionBar actionBar;

		public Activity()
		{
			Content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
			FragmentManager = new FragmentManager(this);
		}

		public Intent Intent { get; set; }

		public bool IsFinishing { get; internal set; }

		public FragmentManager FragmentManager { get; }

		public ActionBar ActionBar
		{
			// Never null here. On Android, ActionBar is null when the theme gives the window no
			// action bar.
			get { return actionBar ?? (actionBar = new ActionBar(this)); }
		}

		internal ActionBar ShownActionBar
		{
			get { return actionBar; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public LayoutInflater LayoutInflater
		{
			get { return LayoutInflater.From(this); }
		}

		public MenuInflater MenuInflater
		{
			get { return new MenuInflater(this); }
		}

		public IWindowManager WindowManager { get; } = new WindowManager();

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPostResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		protected virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnPrepareOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
		}

		public virtual bool OnContextItemSelected(IMenuItem item)
		{
			return false;
		}

		public virtual void OnContextMenuClosed(IMenu menu)
		{
		}

		public virtual void OnBackPressed()
		{
			// Finishes at once. Android first pops the fragment back stack and finishes only when
			// that stack is empty.
			Finish();
		}

		public virtual void Finish()
		{
			Device.Current.Finish(this);
		}

		public void InvalidateOptionsMenu()
		{
			OptionsMenu = null;
		}

		public override void StartActivity(Intent intent)
		{
			Device.Current.StartActivity(intent, this, null, -1);
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			Device.Current.StartActivity(intent, this, null, requestCode);
		}

		public void SetResult(Result resultCode)
		{
			SetResult(resultCode, null);
		}

		public void SetResult(Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public bool MoveTaskToBack(bool nonRoot)
		{
			// nonRoot is ignored and the result is always true. On Android, a non-root activity
			// moves only when nonRoot is true, and the result says whether the task moved.
			Device.Current.Post(Device.Current.ToBackground);
			return true;
		}

		public void RunOnUiThread(Action action)
		{
			// Always posts the action. Android runs it at once when the caller is already on the
			// UI thread.
			Device.Current.Post(action);
		}

		public void SetContentView(int layoutResID)
		{
			SetContentView(Inflater.Inflate(this, layoutResID));
		}

		public void SetContentView(View view)
		{
			Content.RemoveAllViews();
			Content.AddView(view);
			Inflater.AddFragments(this, view);
		}

		public void AddContentView(View view, ViewGroup.LayoutParams @params)
		{
			Content.AddView(view, @params);
		}

		public View FindViewById(int id)
		{
			return Content.FindView(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)Content.FindView(id);
		}

		public void RegisterForContextMenu(View view)
		{
			view.ContextMenuOwner = this;
		}

		// The steps of the lifecycle, as the device drives them.
		internal void PerformCreate()
		{
			State = States.Created;
			FragmentManager.MoveHost(1);
			// The saved-state bundle is always null, so OnCreate never receives restored state,
			// unlike Android when an activity is recreated.
			OnCreate(null);
			FragmentManager.MoveHost(2);
		}

		internal void PerformStart(bool restart)
		{
			if (restart)
				OnRestart();
			OnStart();
			State = States.Started;
			FragmentManager.MoveHost(3);
		}

		internal void PerformResume()
		{
			OnResume();
			State = States.Resumed;
			FragmentManager.MoveHost(4);
			OnPostResume();
		}

		internal void PerformPause()
		{
			FragmentManager.MoveHost(3);
			OnPause();
			State = States.Paused;
		}

		internal void PerformStop()
		{
			FragmentManager.MoveHost(2);
			OnStop();
			State = States.Stopped;
		}

		internal void PerformDestroy()
		{
			FragmentManager.MoveHost(0);
			OnDestroy();
			State = States.Destroyed;
		}

		internal void PerformNewIntent(Intent intent)
		{
			OnNewIntent(intent);
		}

		internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
		{
			OnActivityResult(requestCode, resultCode, data);
		}
	}

	public class ListActivity : Activity
	{
		public ListView ListView
		{
			get
			{
				var list = FindViewById<ListView>(Android.Resource.Id.List);
				if (list == null)
					SetContentView(list = new ListView(this) { Id = Android.Resource.Id.List });
				list.ListItemClick = (v, position, id) => OnListItemClick(list, v, position, id);
				return list;
			}
		}

		public IListAdapter ListAdapter
		{
			get { return ListView.Adapter; }
			set { ListView.Adapter = value; }
		}

		protected virtual void OnListItemClick(ListView l, View v, int position, long id)
		{
		}
	}

	public enum ActionBarNavigationMode
	{
		Standard = 0,
		List = 1,
		Tabs = 2
	}

	public class ActionBar : Java.Lang.Object
	{
		readonly Activity activity;
		internal readonly List<Tab> Tabs = new List<Tab>();
		string title;

		internal ActionBar(Activity activity)
		{
			this.activity = activity;
		}

		public ActionBarNavigationMode NavigationMode { get; set; }

		public Tab SelectedTab { get; private set; }

		public int SelectedNavigationIndex
		{
			get { return SelectedTab == null ? -1 : SelectedTab.Position; }
		}

		public int TabCount
		{
			get { return Tabs.Count; }
		}

		public string Title
		{
			get { return title ?? activity.Title; }
			set { title = value; }
		}

		internal bool HomeAsUp { get; private set; }

		public void SetTitle(int resId)
		{
			Title = activity.Resources.GetString(resId);
		}

		public Tab NewTab()
		{
			return new Tab();
		}

		public void AddTab(Tab tab)
		{
			tab.Position = Tabs.Count;
			Tabs.Add(tab);
			if (Tabs.Count == 1 && NavigationMode == ActionBarNavigationMode.Tabs)
				SelectTab(tab);
		}

		public Tab GetTabAt(int index)
		{
			return Tabs[index];
		}

		public void SetSelectedNavigationItem(int position)
		{
			SelectTab(Tabs[position]);
		}

		// Tells the listeners, with one transaction that is committed after them.
		public void SelectTab(Tab tab)
		{
			var ft = activity.FragmentManager.BeginTransaction();
			if (tab == SelectedTab)
				tab.Listener?.OnTabReselected(tab, ft);
			else
			{
				var old = SelectedTab;
				SelectedTab = tab;
				if (old != null)
					old.Listener?.OnTabUnselected(old, ft);
				tab.Listener?.OnTabSelected(tab, ft);
			}
			if (!ft.Committed)
				ft.Commit();
		}

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
		{
			HomeAsUp = showHomeAsUp;
		}

		/// <summary>
		/// Does nothing here. On Android this makes the home button in the action bar clickable.
		/// </summary>
		public void SetHomeButtonEnabled(bool enabled)
		{
		}

		public class Tab : Java.Lang.Object
		{
			internal ITabListener Listener;

			public int Position { get; internal set; }

			public string Text { get; private set; }

			public Tab SetText(string text)
			{
				Text = text;
				return this;
			}

			public Tab SetTabListener(ITabListener listener)
			{
				Listener = listener;
				return this;
			}
		}

		public interface ITabListener
		{
			void OnTabReselected(Tab tab, FragmentTransaction ft);
			void OnTabSelected(Tab tab, FragmentTransaction ft);
			void OnTabUnselected(Tab tab, FragmentTransaction ft);
		}
	}

	public class ActivityManager : Java.Lang.Object
	{
		// One task: the app's top activity, or the home screen while the app is in the background.
		public IList<RunningTaskInfo> GetRunningTasks(int maxNum)
		{
			// maxNum is not used.
			var top = Device.Current.TopActivity;
			var name = Device.Current.InForeground && top != null
				? new ComponentName(Device.Current.PackageName, top.GetType().FullName)
				: new ComponentName("android.home", "android.home.HomeScreen");
			return new List<RunningTaskInfo> { new RunningTaskInfo { TopActivity = name } };
		}

		public class RunningTaskInfo : Java.Lang.Object
		{
			public ComponentName TopActivity { get; internal set; }
		}
	}
}
