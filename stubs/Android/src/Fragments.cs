// A stand-in for the Android API: Android.App fragments, their manager and transactions.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Fragment : Java.Lang.Object
	{
		// 0 none, 1 created, 2 view and activity created, 3 started, 4 resumed.
		internal int State;
		internal int ContainerId;
		internal bool Detached;
		internal bool HasMenu;

		public Activity Activity { get; internal set; }

		public Bundle Arguments { get; set; }

		public FragmentManager FragmentManager
		{
			get { return Activity?.FragmentManager; }
		}

		public bool IsDetached
		{
			get { return Detached; }
		}

		public bool IsAdded
		{
			get { return Activity != null && Activity.FragmentManager.Added.Contains(this); }
		}

		public Resources Resources
		{
			get { return Device.Current.Resources; }
		}

		public bool RetainInstance { get; set; }

		public string Tag { get; internal set; }

		public int Id
		{
			get { return ContainerId; }
		}

		public View View { get; private set; }

		public Fragment TargetFragment { get; private set; }

		public int TargetRequestCode { get; private set; }

		public void SetTargetFragment(Fragment fragment, int requestCode)
		{
			TargetFragment = fragment;
			TargetRequestCode = requestCode;
		}

		public void SetHasOptionsMenu(bool hasMenu)
		{
			HasMenu = hasMenu;
			if (Activity != null)
				Activity.OptionsMenu = null;
		}

		public void RegisterForContextMenu(View view)
		{
			view.ContextMenuOwner = this;
		}

		public void StartActivity(Intent intent)
		{
			Device.Current.StartActivity(intent, Activity, null, -1);
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			Device.Current.StartActivity(intent, Activity, this, requestCode);
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
		}

		public virtual void OnPrepareOptionsMenu(IMenu menu)
		{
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

		// Hooks of the list and dialog fragments.
		internal virtual void BeforeView()
		{
		}

		internal virtual void ViewMade()
		{
		}

		internal virtual void Started()
		{
		}

		internal virtual void ViewGone()
		{
		}

		// Moves through the lifecycle one step at a time, up or down, to the given state.
		internal void MoveTo(int target)
		{
			while (State < target)
			{
				switch (State)
				{
					case 0:
						// The savedInstanceState passed to every callback here is null; Android
						// passes the saved state when it recreates a fragment.
						OnCreate(null);
						break;
					case 1:
						BeforeView();
						var container = ContainerId == 0 ? null : Activity.FindViewById(ContainerId) as ViewGroup;
						View = OnCreateView(LayoutInflater.From(Activity), container, null);
						if (View != null)
							container?.AddView(View);
						ViewMade();
						if (View != null)
							OnViewCreated(View, null);
						OnActivityCreated(null);
						break;
					case 2:
						OnStart();
						Started();
						break;
					case 3:
						OnResume();
						break;
				}
				State++;
			}
			while (State > target)
			{
				switch (State)
				{
					case 4:
						OnPause();
						break;
					case 3:
						OnStop();
						break;
					case 2:
						OnDestroyView();
						ViewGone();
						(View?.ParentView as ViewGroup)?.RemoveView(View);
						View = null;
						break;
					case 1:
						OnDestroy();
						break;
				}
				State--;
			}
		}
	}

	public class ListFragment : Fragment
	{
		IListAdapter adapter;

		public ListView ListView
		{
			// Null while there is no view; Android's ListView getter throws IllegalStateException
			// then.
			get { return View?.FindViewById<ListView>(Android.Resource.Id.List); }
		}

		public IListAdapter ListAdapter
		{
			get { return adapter; }
			set
			{
				adapter = value;
				var list = ListView;
				if (list != null)
					list.Adapter = value;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// A bare ListView; Android's default view also holds a progress indicator and an
			// empty-text view around the list.
			return new ListView(Activity) { Id = Android.Resource.Id.List };
		}

		public virtual void OnListItemClick(ListView l, View v, int position, long id)
		{
		}

		internal override void ViewMade()
		{
			var list = ListView;
			if (list == null)
				return;
			list.ListItemClick = (v, position, id) => OnListItemClick(list, v, position, id);
			if (adapter != null)
				list.Adapter = adapter;
		}
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }

		public bool Cancelable { get; set; } = true;

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			return new Dialog(Activity);
		}

		public virtual void OnCancel(IDialogInterface dialog)
		{
		}

		public virtual void OnDismiss(IDialogInterface dialog)
		{
			Dismiss();
		}

		public void Show(FragmentTransaction transaction, string tag)
		{
			transaction.Add(0, this, tag);
			transaction.Commit();
		}

		public void Show(FragmentManager manager, string tag)
		{
			Show(manager.BeginTransaction(), tag);
		}

		public void Dismiss()
		{
			if (IsAdded)
				FragmentManager.BeginTransaction().Remove(this).Commit();
		}

		internal override void BeforeView()
		{
			Dialog = OnCreateDialog(null);
			Dialog.Cancelable = Cancelable;
			Dialog.Canceled = () => OnCancel(Dialog);
			Dialog.Dismissed = () => OnDismiss(Dialog);
		}

		internal override void ViewMade()
		{
			if (View != null)
				Dialog.SetContentView(View);
		}

		internal override void Started()
		{
			Dialog.Show();
		}

		internal override void ViewGone()
		{
			Dialog.Dismissed = null;
			Dialog.Canceled = null;
			Dialog.Dismiss();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly Activity activity;
		internal readonly List<Fragment> Added = new List<Fragment>();
		internal int HostState;

		internal FragmentManager(Activity activity)
		{
			this.activity = activity;
		}

		public FragmentTransaction BeginTransaction()
		{
			return new FragmentTransaction(this);
		}

		public Fragment FindFragmentById(int id)
		{
			return Added.LastOrDefault(f => f.ContainerId == id);
		}

		public Fragment FindFragmentByTag(string tag)
		{
			return Added.LastOrDefault(f => f.Tag == tag);
		}

		internal void MoveHost(int state)
		{
			HostState = state;
			foreach (var fragment in Added.ToArray())
				fragment.MoveTo(fragment.Detached ? Math.Min(state, 1) : state);
		}

		internal void Execute(List<Action<FragmentManager>> ops)
		{
			foreach (var op in ops)
				op(this);
		}

		// A fragment with menu items coming or going rebuilds the options menu.
		void Changed(Fragment fragment)
		{
			if (fragment.HasMenu)
				activity.OptionsMenu = null;
		}

		internal void Add(int containerId, Fragment fragment, string tag)
		{
			fragment.ContainerId = containerId;
			fragment.Tag = tag ?? fragment.Tag;
			fragment.Activity = activity;
			fragment.Detached = false;
			Added.Add(fragment);
			Changed(fragment);
			fragment.MoveTo(HostState);
		}

		internal void Remove(Fragment fragment)
		{
			fragment.MoveTo(0);
			Added.Remove(fragment);
			Changed(fragment);
		}

		internal void Detach(Fragment fragment, bool detach)
		{
			fragment.Detached = detach;
			Changed(fragment);
			fragment.MoveTo(detach ? Math.Min(HostState, 1) : HostState);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action<FragmentManager>> ops = new List<Action<FragmentManager>>();
		internal bool Committed;

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		FragmentTransaction Op(Action<FragmentManager> op)
		{
			ops.Add(op);
			return this;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment)
		{
			return Add(containerViewId, fragment, null);
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			return Op(m => m.Add(containerViewId, fragment, tag));
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment)
		{
			return Replace(containerViewId, fragment, null);
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			return Op(m =>
			{
				foreach (var old in m.Added.Where(f => f.ContainerId == containerViewId && f != fragment).ToArray())
					m.Remove(old);
				if (!m.Added.Contains(fragment))
					m.Add(containerViewId, fragment, tag);
			});
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			return Op(m => m.Remove(fragment));
		}

		public FragmentTransaction Attach(Fragment fragment)
		{
			return Op(m => m.Detach(fragment, false));
		}

		public FragmentTransaction Detach(Fragment fragment)
		{
			return Op(m => m.Detach(fragment, true));
		}

		// Runs at once on the UI thread; from another thread it is queued there.
		public int Commit()
		{
			if (Committed)
				throw new InvalidOperationException("commit already called");
			Committed = true;
			if (ops.Count > 0)
				Device.Current.Post(() => manager.Execute(ops));
			// Always 0 here; Android returns a negative number unless the transaction was added to
			// the back stack.
			return 0;
		}
	}
}
