// A stand-in for the Android API: Android.Content.Res.Resources, the app's resources read from
// Resources/values*/*.xml next to the app assembly, with ids named by the app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		// kind ("id", "layout", "string", ...; "android:id" for the framework's) -> name -> value, and back.
		readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
		readonly string directory;
		readonly bool tablet;
		int nextId = 0x7f7f0000;

		internal Resources(Assembly app, bool tablet)
		{
			this.tablet = tablet;
			directory = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
			var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
			if (resource != null)
				AddIds(resource, "");
			AddIds(typeof(Android.Resource), "android:");
			foreach (var dir in Folders("values"))
				foreach (var file in Directory.GetFiles(dir, "*.xml"))
					ReadValues(XDocument.Load(file).Root);
			// The metrics are fixed by the tablet flag here, where Android reads them from the
			// display.
			DisplayMetrics = tablet
				? new DisplayMetrics { Density = 2, WidthPixels = 1600, HeightPixels = 2560 }
				: new DisplayMetrics { Density = 3, WidthPixels = 1080, HeightPixels = 1920 };
		}

		void AddIds(Type resource, string prefix)
		{
			foreach (var kind in resource.GetNestedTypes())
			{
				string name = kind.Name.ToLowerInvariant();
				var map = Kind(prefix + (name == "boolean" ? "bool" : name == "dimension" ? "dimen" : name));
				foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
					map[field.Name] = (int)field.GetValue(null);
			}
		}

		Dictionary<string, int> Kind(string kind)
		{
			Dictionary<string, int> map;
			if (!ids.TryGetValue(kind, out map))
				ids[kind] = map = new Dictionary<string, int>(StringComparer.Ordinal);
			return map;
		}

		// The folders of a resource kind, the plain one first and the tablet's after it, so its values win.
		IEnumerable<string> Folders(string kind)
		{
			// Only the sw600dp qualifier is known, chosen by the tablet flag, unlike Android,
			// which picks the best match among all qualifiers.
			foreach (var dir in new[] { kind, kind + "-sw600dp" })
				if ((dir == kind || tablet) && Directory.Exists(Path.Combine(directory, dir)))
					yield return Path.Combine(directory, dir);
		}

		void ReadValues(XElement root)
		{
			foreach (var e in root.Elements())
			{
				string name = (string)e.Attribute("name");
				string kind = e.Name.LocalName;
				if (kind == "item")
					kind = (string)e.Attribute("type");
				if (kind == "string-array" || kind == "array" || kind == "integer-array")
					arrays[name] = e.Elements("item").Select(i => i.Value).ToArray();
				else
					values[kind + "/" + name] = e.Value;
			}
		}

		// The file of a layout or menu, named as its Resource constant, in any case.
		internal string File(string kind, int id)
		{
			string name = Name(kind, id);
			foreach (var dir in Folders(kind).Reverse())
			{
				var file = Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
				if (file != null)
					return file;
			}
			throw new NotFoundException("no " + kind + " file for " + name);
		}

		internal string Name(string kind, int id)
		{
			foreach (var pair in Kind(kind))
				if (pair.Value == id)
					return pair.Key;
			throw new NotFoundException(kind + " 0x" + id.ToString("x"));
		}

		// The name of an id for the screen, "android:" before the framework's.
		internal string IdName(int id)
		{
			foreach (var kind in new[] { "id", "android:id" })
				foreach (var pair in Kind(kind))
					if (pair.Value == id)
						return (kind == "id" ? "" : "android:") + pair.Key;
			return null;
		}

		// The id a command names: the app's, or the framework's with or without "android:".
		internal int IdByName(string name)
		{
			int id;
			if (Kind("id").TryGetValue(name, out id))
				return id;
			var plain = name.StartsWith("android:") ? name.Substring(8) : name;
			var framework = Kind("android:id").FirstOrDefault(p => string.Equals(p.Key, plain, StringComparison.OrdinalIgnoreCase));
			if (framework.Key != null)
				return framework.Value;
			throw new ArgumentException("no id " + name);
		}

		// An "@+id/x", "@id/x" or "@android:id/x"; a name the Resource class lacks gets an id of its own.
		internal int Id(string reference)
		{
			bool framework = reference.StartsWith("@android:") || reference.StartsWith("@+android:");
			string name = reference.Substring(reference.IndexOf('/') + 1);
			var map = Kind(framework ? "android:id" : "id");
			int id;
			if (map.TryGetValue(name, out id))
				return id;
			if (framework)
			{
				var pascal = string.Concat(name.Split('_').Select(p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));
				if (map.TryGetValue(pascal, out id))
					return id;
			}
			else
				Console.Error.WriteLine("resources: id " + name + " is not in the app's Resource.Id");
			map[name] = id = nextId++;
			return id;
		}

		// An attribute's text: a literal, or "@string/x" resolved.
		internal string Text(string value)
		{
			if (value == null || !value.StartsWith("@"))
				return Unescape(value);
			string key = value.Substring(1);
			string found;
			if (values.TryGetValue(key, out found))
				return Text(found);
			Console.Error.WriteLine("resources: no value " + value);
			return value;
		}

		static string Unescape(string value)
		{
			if (value == null)
				return null;
			value = value.Trim();
			if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
				value = value.Substring(1, value.Length - 2);
			return value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
		}

		string Value(string kind, int id)
		{
			string found;
			if (values.TryGetValue(kind + "/" + Name(kind, id), out found))
				return found;
			throw new NotFoundException(kind + " " + Name(kind, id));
		}

		public Configuration Configuration { get; } = new Configuration();

		public DisplayMetrics DisplayMetrics { get; }

		public string GetString(int id)
		{
			return Text(Value("string", id));
		}

		public string[] GetStringArray(int id)
		{
			string[] found;
			if (!arrays.TryGetValue(Name("array", id), out found))
				throw new NotFoundException("array " + Name("array", id));
			return found.Select(Text).ToArray();
		}

		public bool GetBoolean(int id)
		{
			return bool.Parse(Text(Value("bool", id)));
		}

		public Color GetColor(int id)
		{
			switch (id)
			{
				case Android.Resource.Color.White:
					return Color.White;
				case Android.Resource.Color.Black:
					return Color.Black;
				case Android.Resource.Color.Transparent:
					return Color.Transparent;
			}
			string value = Value("color", id);
			while (value.StartsWith("@color/"))
				value = values["color/" + value.Substring(7)];
			return Color.ParseColor(value.Trim());
		}

		public Drawable GetDrawable(int id)
		{
			// Returns an empty Drawable for any id, where Android loads the image and throws
			// NotFoundException for an unknown id.
			return new Drawable();
		}

		// "android:id/search_plate" or a name with its type and package.
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			string package = defPackage, type = defType;
			int colon = name.IndexOf(':');
			if (colon >= 0)
			{
				package = name.Substring(0, colon);
				name = name.Substring(colon + 1);
			}
			int slash = name.IndexOf('/');
			if (slash >= 0)
			{
				type = name.Substring(0, slash);
				name = name.Substring(slash + 1);
			}
			// An id name that is not yet known gets a new id through Id, so this branch never
			// gives 0, unlike Android, which returns 0 for any name it lacks.
			if (type == "id")
				return Id((package == "android" ? "@android:id/" : "@id/") + name);
			int id;
			return Kind((package == "android" ? "android:" : "") + type).TryGetValue(name, out id) ? id : 0;
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message)
			{
			}
		}
	}
}
