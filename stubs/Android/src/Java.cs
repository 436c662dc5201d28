// A stand-in for the Android API: Java.Lang and Java.Text, the Java objects the project keeps and converts.
namespace Java.Lang
{
	public class Object : System.IDisposable
	{
		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public static implicit operator Object(int value)
		{
			return new Integer(value);
		}

		public static implicit operator Object(string value)
		{
			return value == null ? null : new Text(value);
		}

		public static explicit operator int(Object value)
		{
			return ((Integer)value).value;
		}
	}

	public sealed class Integer : Object
	{
		internal readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public static explicit operator int(Integer value)
		{
			return value.value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}

	// Holds a string passed where a Java object is expected.
	internal sealed class Text : Object
	{
		readonly string value;

		internal Text(string value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			return value;
		}
	}
}

namespace Java.Text
{
	public class DecimalFormatSymbols : Java.Lang.Object
	{
		public char DecimalSeparator
		{
			get { return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]; }
		}
	}
}
