// A stand-in for the Android API: Android.Content, Android.Content.PM and Android.Content.Res.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case ActivityService:
					return new Android.App.ActivityManager();
				case ConnectivityService:
					return new Android.Net.ConnectivityManager();
				case InputMethodService:
					return new Android.Views.InputMethods.InputMethodManager();
			}
			return null;
		}

		// Sticky broadcasts are not kept by the stand-in, so a null receiver gets null.
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			if (receiver != null)
				Device.Current.Receivers.Add(Tuple.Create(receiver, filter, this));
			return null;
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			Device.Current.Receivers.RemoveAll(r => r.Item1 == receiver);
		}

		public virtual Android.Content.Res.Resources Resources
		{
			get { return Device.Current.Resources; }
		}

		public virtual Context ApplicationContext
		{
			get { return Android.App.Application.Context; }
		}

		public virtual Android.Content.PM.PackageManager PackageManager
		{
			get { return new Android.Content.PM.PackageManager(); }
		}

		public virtual string PackageName
		{
			get { return Device.Current.PackageName; }
		}

		public virtual void StartActivity(Intent intent)
		{
			Device.Current.StartActivity(intent, this, null, -1);
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}
	}

	/// <summary>
	/// Has no constructor taking a base context and forwards nothing, unlike Android, whose
	/// ContextWrapper wraps a context and passes its calls to it.
	/// </summary>
	public class ContextWrapper : Context
	{
	}

	public class MutableContextWrapper : ContextWrapper
	{
		public MutableContextWrapper(Context @base)
		{
			BaseContext = @base;
		}

		public Context BaseContext { get; private set; }

		/// <summary>
		/// Only stores the context here; in Android, the wrapper's calls then go to it.
		/// </summary>
		public void SetBaseContext(Context @base)
		{
			BaseContext = @base;
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter(string action)
		{
			Actions.Add(action);
		}

		internal List<string> Actions { get; } = new List<string>();
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
		ClearTop = 0x04000000,
		ClearTask = 0x00008000
	}

	public class Intent : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		/// <summary>
		/// packageContext is ignored; Android takes the component's package name from it.
		/// </summary>
		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		public string Action { get; set; }

		internal Type Component { get; }

		public ActivityFlags Flags { get; private set; }

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, long value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, bool value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutStringArrayListExtra(string name, IList<string> value)
		{
			Extras[name] = value == null ? null : new List<string>(value);
			return this;
		}

		T Get<T>(string name, T defaultValue)
		{
			object value;
			return Extras.TryGetValue(name, out value) && value is T ? (T)value : defaultValue;
		}

		public string GetStringExtra(string name)
		{
			return Get<string>(name, null);
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			return Get(name, defaultValue);
		}

		public long GetLongExtra(string name, long defaultValue)
		{
			return Get(name, defaultValue);
		}

		public bool GetBooleanExtra(string name, bool defaultValue)
		{
			return Get(name, defaultValue);
		}

		public IList<string> GetStringArrayListExtra(string name)
		{
			return Get<List<string>>(name, null);
		}
	}

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName(string packageName, string className)
		{
			PackageName = packageName;
			ClassName = className;
		}

		public string PackageName { get; }

		public string ClassName { get; }
	}

	public class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException(string message) : base(message)
		{
		}
	}

	public interface IDialogInterface
	{
		void Cancel();
		void Dismiss();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		KeyboardHidden = 0x20,
		ScreenSize = 0x400
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }

		public string VersionName { get; internal set; }
	}

	// Knows only the app's own package, from the manifest next to the app assembly.
	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Device.Current.PackageName)
				throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName, VersionName = Device.Current.VersionName };
		}

		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}
}

namespace Android.Content.Res
{
	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2
	}

	public class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// Starts as Portrait in this stub, whereas a new Android Configuration starts as
		/// Undefined.
		/// </summary>
		public Orientation Orientation { get; internal set; } = Orientation.Portrait;
	}
}
