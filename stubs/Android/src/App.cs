// A stand-in for the Android API: Android.App.
namespace Android.App
{
	public class Application : Android.Content.Context
	{
		public static Android.Content.Context Context { get; set; } = new Android.Content.Context();
	}
}
