// A stand-in for the Android API: Android.Graphics, Android.OS, Android.Text, Android.Util, the
// framework's own resource ids and the support library's SwipeRefreshLayout.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android
{
	public static class Resource
	{
		public static class Id
		{
			public const int Content = 16908290;
			public const int Empty = 16908292;
			public const int Home = 16908332;
			public const int List = 16908298;
			public const int Text1 = 16908308;
		}

		public static class Color
		{
			public const int White = 17170443;
			public const int Black = 17170444;
			public const int Transparent = 17170445;
		}

		public static class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public static Color Black
		{
			get { return new Color(unchecked((int)0xFF000000)); }
		}

		public static Color White
		{
			get { return new Color(unchecked((int)0xFFFFFFFF)); }
		}

		public static Color Gray
		{
			get { return new Color(unchecked((int)0xFF888888)); }
		}

		public static Color Transparent
		{
			get { return new Color(0); }
		}

		public static Color Rgb(int red, int green, int blue)
		{
			return new Color(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);
		}

		/// <summary>
		/// Accepts three- and four-digit shorthand and a missing '#', but no color names, unlike
		/// Android, which takes only #RRGGBB, #AARRGGBB or a name and throws otherwise.
		/// </summary>
		public static Color ParseColor(string colorString)
		{
			var hex = colorString.TrimStart('#');
			if (hex.Length <= 4)
			{
				var wide = "";
				foreach (var c in hex)
					wide += new string(c, 2);
				hex = wide;
			}
			uint value = Convert.ToUInt32(hex, 16);
			return new Color(unchecked((int)(hex.Length == 6 ? value | 0xFF000000 : value)));
		}

		public int ToArgb()
		{
			return argb;
		}
	}

	public class Bitmap : Java.Lang.Object
	{
	}

	public class Rect : Java.Lang.Object
	{
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		/// <summary>
		/// Ignores the callback, which Android keeps for redraw requests.
		/// </summary>
		public void SetCallback(ICallback cb)
		{
		}

		public interface ICallback
		{
		}
	}
}

namespace Android.OS
{
	/// <summary>
	/// Serial is a fixed string here, not read from the hardware as on a device.
	/// </summary>
	public static class Build
	{
		// The device's id.
		public static string Serial { get; } = "STANDIN00000001";
	}

	public interface IBinder
	{
	}

	internal class Binder : Java.Lang.Object, IBinder
	{
	}

	public interface IParcelable
	{
	}

	public class Bundle : Java.Lang.Object
	{
		readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public void PutInt(string key, int value)
		{
			values[key] = value;
		}

		public int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public void PutString(string key, string value)
		{
			values[key] = value;
		}

		public string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) ? value as string : null;
		}
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string text)
		{
			Text = text;
		}

		// The new text; a string, so ToString gives the text.
		public System.Collections.Generic.IEnumerable<char> Text { get; }
	}

	public static class TextUtils
	{
		public enum TruncateAt
		{
			Start = 0,
			Middle = 1,
			End = 2
		}
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod
	{
	}

	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
	}
}

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2
	}

	public interface IAttributeSet
	{
		string GetAttributeValue(string namespaceUri, string name);
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; internal set; }

		public int WidthPixels { get; internal set; }

		public int HeightPixels { get; internal set; }

		internal void CopyFrom(DisplayMetrics other)
		{
			Density = other.Density;
			WidthPixels = other.WidthPixels;
			HeightPixels = other.HeightPixels;
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class SwipeRefreshLayout : ViewGroup
	{
		IOnRefreshListener listener;

		public SwipeRefreshLayout(Context context) : base(context)
		{
		}

		public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool Refreshing { get; set; }

		public event EventHandler Refresh;

		public void SetOnRefreshListener(IOnRefreshListener listener)
		{
			this.listener = listener;
		}

		// The user's swipe.
		internal void Swipe()
		{
			Refreshing = true;
			listener?.OnRefresh();
			Refresh?.Invoke(this, EventArgs.Empty);
		}

		public interface IOnRefreshListener
		{
			void OnRefresh();
		}
	}
}
