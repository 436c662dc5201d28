// A stand-in for the Android API: the layout and menu inflation, from Resources/layout and
// Resources/menu next to the app assembly.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	internal static class Inflater
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		internal static View Inflate(Context context, int layout)
		{
			var root = XDocument.Load(Device.Current.Resources.File("layout", layout)).Root;
			return Build(root, context, null);
		}

		// An attribute by its local name, android's first, then any other namespace's.
		static string Attr(XElement e, string name)
		{
			return (string)e.Attribute(android + name) ?? (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
		}

		static View Build(XElement e, Context context, ViewGroup parent)
		{
			var resources = Device.Current.Resources;
			string name = e.Name.LocalName;
			if (name == "merge")
			{
				foreach (var child in e.Elements())
					parent.AddView(Build(child, context, parent));
				return parent;
			}
			if (name == "include")
			{
				string layout = (string)e.Attribute("layout");
				var included = Inflate(context, resources.GetIdentifier(layout.Substring(layout.IndexOf('/') + 1), "layout", null));
				// Only the include's id is applied, where Android also applies its layout_* and
				// visibility attributes to the included root.
				if (Attr(e, "id") != null)
					included.Id = resources.Id(Attr(e, "id"));
				return included;
			}
			if (name == "fragment")
			{
				var slot = new FragmentSlot(context) { Id = resources.Id(Attr(e, "id")) };
				slot.Fragment = (Fragment)Activator.CreateInstance(Type(Attr(e, "name") ?? (string)e.Attribute("class")));
				slot.Fragment.Tag = Attr(e, "tag");
				return slot;
			}
			if (name == "view")
				name = (string)e.Attribute("class");
			var type = Type(name);
			View view;
			if (type == null)
			{
				Console.Error.WriteLine("inflater: no view class " + name);
				// A class that cannot be found is logged and replaced by a LinearLayout or a plain
				// View, where Android's inflater throws an InflateException.
				view = e.HasElements ? new LinearLayout(context) : new View(context);
			}
			else if (type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null)
				view = (View)Activator.CreateInstance(type, context, new Attributes(e));
			else
				view = (View)Activator.CreateInstance(type, context);
			Apply(e, view);
			var group = view as ViewGroup;
			if (group != null)
				foreach (var child in e.Elements())
					group.AddView(Build(child, context, group), Params(group));
			return view;
		}

		// Layout parameters of the parent's kind, as Android's inflater gives each child.
		static ViewGroup.LayoutParams Params(ViewGroup group)
		{
			const int wrap = ViewGroup.LayoutParams.WrapContent;
			if (group is RelativeLayout)
				return new RelativeLayout.LayoutParams(wrap, wrap);
			if (group is LinearLayout)
				return new LinearLayout.LayoutParams(wrap, wrap);
			return new ViewGroup.LayoutParams(wrap, wrap);
		}

		static void Apply(XElement e, View view)
		{
			var resources = Device.Current.Resources;
			string value;
			if ((value = Attr(e, "id")) != null)
				view.Id = resources.Id(value);
			if ((value = Attr(e, "visibility")) != null)
				view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if ((value = Attr(e, "enabled")) != null)
				view.Enabled = value != "false";
			var text = view as TextView;
			if (text != null)
			{
				if ((value = Attr(e, "text")) != null)
					text.Text = resources.Text(value);
				if ((value = Attr(e, "hint")) != null)
					text.Hint = resources.Text(value);
			}
			if ((value = Attr(e, "checked")) != null && view is CompoundButton)
				((CompoundButton)view).Checked = value == "true";
		}

		// An element name: an Android class by its simple name, or any class by its full name in any case.
		static Type Type(string name)
		{
			var standIn = typeof(View).Assembly;
			if (!name.Contains("."))
				return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
					.Select(ns => standIn.GetType(ns + name)).FirstOrDefault(t => t != null);
			return new[] { standIn, Device.Current.App }.SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
		}

		internal static void AddFragments(Activity activity, View view)
		{
			var slot = view as FragmentSlot;
			if (slot != null && slot.Fragment != null)
			{
				var fragment = slot.Fragment;
				slot.Fragment = null;
				activity.FragmentManager.Add(slot.Id, fragment, fragment.Tag);
			}
			foreach (var child in view.ShownChildren)
				AddFragments(activity, child);
		}

		internal static void InflateMenu(Context context, int menuRes, Menu menu)
		{
			var root = XDocument.Load(Device.Current.Resources.File("menu", menuRes)).Root;
			foreach (var item in root.Descendants("item"))
			{
				var resources = Device.Current.Resources;
				string order = Attr(item, "orderInCategory");
				string id = Attr(item, "id");
				var added = (MenuItem)menu.Add(0, id == null ? 0 : resources.Id(id), order == null ? 0 : int.Parse(order), resources.Text(Attr(item, "title")));
				added.IsVisible = Attr(item, "visible") != "false";
				string actionView = Attr(item, "actionViewClass");
				if (actionView != null)
				{
					added.ActionView = (View)Activator.CreateInstance(Type(actionView), context);
					added.ActionView.Id = added.ItemId;
				}
			}
		}

		class Attributes : Java.Lang.Object, IAttributeSet
		{
			readonly XElement element;

			internal Attributes(XElement element)
			{
				this.element = element;
			}

			public string GetAttributeValue(string namespaceUri, string name)
			{
				return (string)element.Attribute(XName.Get(name, namespaceUri ?? ""));
			}
		}
	}

	// Where a layout's <fragment> goes; the activity adds the fragment when the layout becomes its content.
	internal class FragmentSlot : FrameLayout
	{
		internal Fragment Fragment;

		internal FragmentSlot(Context context) : base(context)
		{
		}
	}
}
