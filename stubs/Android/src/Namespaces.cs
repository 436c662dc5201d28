// A stand-in for the Android API: namespaces the project imports but takes no type from.
namespace Android.Content.PM { internal static class NamespaceMarker { } }
namespace Android.Util { internal static class NamespaceMarker { } }
namespace Java.Net { internal static class NamespaceMarker { } }
namespace Org.Json { internal static class NamespaceMarker { } }
