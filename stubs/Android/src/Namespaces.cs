// A stand-in for the Android API: namespaces the project imports but takes no type from.
namespace Android.Gestures { internal static class Imported { } }
namespace Android.Provider { internal static class Imported { } }
namespace Android.Database { internal static class Imported { } }
namespace Android.Database.Sqlite { internal static class Imported { } }
namespace Android.Views.Animations { internal static class Imported { } }
namespace Android.Support.V4.OS { internal static class Imported { } }
namespace Java.IO { internal static class Imported { } }
namespace Java.Interop { internal static class Imported { } }
namespace Java.Net { internal static class Imported { } }
namespace Java.Util { internal static class Imported { } }
namespace Java.Util.Logging { internal static class Imported { } }
namespace Javax.Net.Ssl { internal static class Imported { } }
namespace Org.Json { internal static class Imported { } }
