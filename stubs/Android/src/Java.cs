// A stand-in for the Android API: Java.Lang.
namespace Java.Lang
{
	public class Object : System.IDisposable
	{
		public virtual void Dispose()
		{
		}
	}
}
