using System.IO;
using System.Linq;
using System.Reflection;

namespace Obmedor.Core.Resource
{
	public static class ResourceLoader
	{
		/// <summary>
		/// The stream of the assembly's embedded resource whose name ends in the given name.
		/// </summary>
		public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName)
		{
			string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(resourceFileName));
			if (name == null)
				throw new FileNotFoundException("Embedded resource not found", resourceFileName);
			return assembly.GetManifestResourceStream(name);
		}
	}
}
