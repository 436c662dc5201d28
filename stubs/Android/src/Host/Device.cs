// A stand-in for the Android API: the device that hosts the app. It loads the app assembly, runs its
// one UI thread, keeps the activity stack, and takes the commands a user would give, printing the
// screen after each. The device program and the tests use it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace Android.Host
{
	public sealed partial class Device
	{
		internal static Device Current;

		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		readonly Thread ui;
		readonly List<Dialog> dialogs = new List<Dialog>();
		readonly List<string> toasts = new List<string>();
		readonly List<string> crashes = new List<string>();
		internal readonly List<Activity> Stack = new List<Activity>();
		internal readonly List<Tuple<BroadcastReceiver, IntentFilter, Context>> Receivers = new List<Tuple<BroadcastReceiver, IntentFilter, Context>>();
		internal Assembly App;
		internal Resources Resources;
		internal string PackageName = "app";
		internal string VersionName = "1.0";
		string appLabel;
		internal bool InForeground = true;

		Device(bool tablet)
		{
			Tablet = tablet;
			ui = new Thread(Loop) { IsBackground = true, Name = "UI" };
		}

		public bool Tablet { get; }

		internal Activity TopActivity
		{
			get { return Stack.LastOrDefault(); }
		}

		public static Device Start(string appAssemblyPath, bool tablet)
		{
			return Start(Assembly.LoadFrom(appAssemblyPath), tablet);
		}

		// Creates the [Application] class and calls OnCreate, then starts the main launcher activity.
		public static Device Start(Assembly app, bool tablet)
		{
			var device = new Device(tablet) { App = app };
			Current = device;
			Android.Net.ConnectivityManager.NetworkOn = true;
			device.ui.Start();
			device.Invoke(device.Boot);
			return device;
		}

		void Boot()
		{
			Resources = new Resources(App, Tablet);
			var manifest = Path.Combine(Path.GetDirectoryName(App.Location), "AndroidManifest.xml");
			if (File.Exists(manifest))
			{
				XNamespace android = "http://schemas.android.com/apk/res/android";
				var root = XDocument.Load(manifest).Root;
				PackageName = (string)root.Attribute("package") ?? PackageName;
				VersionName = (string)root.Attribute(android + "versionName") ?? VersionName;
				appLabel = (string)root.Element("application")?.Attribute(android + "label");
			}
			var types = App.GetTypes();
			var appType = types.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false));
			var application = appType == null ? new Application()
				: (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
			Application.Context = application;
			application.OnCreate();
			var main = types.First(t => ((ActivityAttribute)t.GetCustomAttribute(typeof(ActivityAttribute), false))?.MainLauncher == true);
			StartActivity(new Intent(application, main), application, null, -1);
		}

		void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new UiContext(this));
			foreach (var work in queue.GetConsumingEnumerable())
			{
				try
				{
					work();
				}
				catch (Exception e)
				{
					// An exception on the UI thread is recorded as a crash, and the loop goes on
					// running later work. On Android, an uncaught exception on the main thread
					// ends the app's process.
					Crash(e);
				}
			}
		}

		void Crash(Exception e)
		{
			Console.Error.WriteLine("crash: " + e);
			lock (crashes)
				crashes.Add(e.GetType().Name + ": " + e.Message);
		}

		class UiContext : SynchronizationContext
		{
			readonly Device device;

			internal UiContext(Device device)
			{
				this.device = device;
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				device.Enqueue(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				device.Invoke(() => d(state));
			}
		}

		void Enqueue(Action action)
		{
			if (!queue.IsAddingCompleted)
				queue.Add(action);
		}

		// Runs on the UI thread: at once when already on it, else queued there.
		internal void Post(Action action)
		{
			if (Thread.CurrentThread == ui)
				action();
			else
				Enqueue(action);
		}

		// Runs on the UI thread and waits for it, passing on its exception.
		internal void Invoke(Action action)
		{
			if (Thread.CurrentThread == ui)
			{
				action();
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				Enqueue(() =>
				{
					try
					{
						action();
					}
					catch (Exception e)
					{
						error = e;
					}
					done.Set();
				});
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		internal void ShowToast(string text)
		{
			lock (toasts)
				toasts.Add(text);
		}

		internal void ShowDialog(Dialog dialog)
		{
			lock (dialogs)
			{
				dialogs.Remove(dialog);
				dialogs.Add(dialog);
			}
		}

		internal void HideDialog(Dialog dialog)
		{
			lock (dialogs)
				dialogs.Remove(dialog);
		}

		// The dialog on top: as on Android, an activity's dialogs show only while it is on top.
		internal Dialog TopDialog
		{
			get
			{
				var top = TopActivity;
				lock (dialogs)
					return dialogs.LastOrDefault(d => !(d.Context is Activity) || d.Context == top);
			}
		}

		// Only activities registered with an [Activity] attribute can be started.
		internal void StartActivity(Intent intent, Context from, Fragment fragment, int requestCode)
		{
			var type = intent.Component;
			if (type == null || type.IsAbstract || !type.IsDefined(typeof(ActivityAttribute), false))
				throw new ActivityNotFoundException("Unable to find explicit activity class " + type + "; have you declared it with an [Activity] attribute?");
			// As on Android, the activity starts after the caller returns, in the order asked.
			Enqueue(() => Launch(type, intent, (from as Activity) ?? fragment?.Activity, fragment, requestCode));
		}

		static ActivityAttribute Attribute(Activity activity)
		{
			return (ActivityAttribute)activity.GetType().GetCustomAttribute(typeof(ActivityAttribute), false);
		}

		void Launch(Type type, Intent intent, Activity caller, Fragment fragment, int requestCode)
		{
			InForeground = true;
			// Only ClearTask together with NewTask, and ClearTop, are read from the flags. Android
			// also honours others, such as SingleTop and NoHistory, which this stub ignores. Only
			// the NoHistory of the [Activity] attribute takes effect.
			var flags = intent.Flags;
			var cleared = new List<Activity>();
			if (flags.HasFlag(ActivityFlags.ClearTask) && flags.HasFlag(ActivityFlags.NewTask))
				cleared.AddRange(Stack);
			else if (flags.HasFlag(ActivityFlags.ClearTop))
			{
				int index = Stack.FindLastIndex(a => a.GetType() == type && !a.IsFinishing);
				if (index >= 0)
				{
					var existing = Stack[index];
					cleared.AddRange(Stack.Skip(index + 1));
					if (Attribute(existing).LaunchMode != Android.Content.PM.LaunchMode.Multiple)
					{
						foreach (var gone in Enumerable.Reverse(cleared))
							Close(gone);
						existing.PerformNewIntent(intent);
						Resume(existing);
						return;
					}
					cleared.Add(existing);
				}
			}
			var top = TopActivity;
			if (top != null && top.State == Activity.States.Resumed)
				top.PerformPause();
			var activity = (Activity)Activator.CreateInstance(type);
			activity.Intent = intent;
			if (requestCode >= 0)
			{
				activity.ResultTo = caller;
				activity.ResultFragment = fragment;
				activity.RequestCode = requestCode;
			}
			Stack.Add(activity);
			activity.PerformCreate();
			if (activity.IsFinishing)
				Close(activity);
			else
			{
				activity.PerformStart(false);
				activity.PerformResume();
			}
			if (top != null && Stack.Contains(top) && top != TopActivity)
			{
				if (Attribute(top).NoHistory && !cleared.Contains(top))
					cleared.Add(top);
				else if (top.State == Activity.States.Paused)
					top.PerformStop();
			}
			foreach (var gone in Enumerable.Reverse(cleared))
				Close(gone);
		}

		internal void Finish(Activity activity)
		{
			Post(() =>
			{
				if (activity.IsFinishing)
					return;
				activity.IsFinishing = true;
				if (activity.State != Activity.States.Created)
					Enqueue(() => Close(activity));
			});
		}

		// Takes an activity off the stack: pause, the result to its caller, the one below back, stop, destroy.
		void Close(Activity activity)
		{
			activity.IsFinishing = true;
			bool wasTop = activity == TopActivity;
			if (!Stack.Remove(activity))
				return;
			if (activity.State == Activity.States.Resumed)
				activity.PerformPause();
			var below = TopActivity;
			if (wasTop && below != null && InForeground && below.State == Activity.States.Stopped)
				below.PerformStart(true);
			if (activity.ResultTo != null && Stack.Contains(activity.ResultTo))
			{
				if (activity.ResultFragment != null)
					activity.ResultFragment.OnActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
				else
					activity.ResultTo.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
			}
			if (wasTop && below != null && InForeground)
				Resume(below);
			// The app's last activity stops after one it has just started shows, as on Android.
			if (below == null)
				Enqueue(() => Destroy(activity));
			else
				Destroy(activity);
		}

		static void Destroy(Activity activity)
		{
			if (activity.State == Activity.States.Paused || activity.State == Activity.States.Started)
				activity.PerformStop();
			activity.PerformDestroy();
		}

		void Resume(Activity activity)
		{
			if (activity.State == Activity.States.Stopped)
				activity.PerformStart(true);
			if (activity.State != Activity.States.Resumed)
				activity.PerformResume();
		}

		internal void ToBackground()
		{
			if (!InForeground)
				return;
			InForeground = false;
			var top = TopActivity;
			if (top == null)
				return;
			if (top.State == Activity.States.Resumed)
				top.PerformPause();
			if (top.State == Activity.States.Paused)
				top.PerformStop();
		}

		void ToForeground()
		{
			if (InForeground)
				return;
			InForeground = true;
			if (TopActivity != null)
				Resume(TopActivity);
		}

		void ScreenOff()
		{
			const string action = "android.intent.action.SCREEN_OFF";
			foreach (var r in Receivers.Where(r => r.Item2.Actions.Contains(action)).ToArray())
				r.Item1.OnReceive(r.Item3, new Intent(action));
			ToBackground();
		}

		// Destroys the activities, top first, and ends the UI thread.
		public void Stop()
		{
			try
			{
				Invoke(() =>
				{
					InForeground = false;
					while (TopActivity != null)
						Close(TopActivity);
				});
			}
			finally
			{
				queue.CompleteAdding();
				ui.Join(5000);
			}
		}
	}
}
