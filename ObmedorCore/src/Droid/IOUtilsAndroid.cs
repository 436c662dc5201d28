/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Obmedor.Core.Droid
{
	public class IOUtilsAndroid
	{
		public IOUtilsAndroid()
		{
		}
	}
}
