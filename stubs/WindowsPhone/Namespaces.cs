// Stand-in for the Windows Phone SDK namespaces that 002_FacebookWP8Client imports but takes no type from.
// A namespace needs a type to resolve across assemblies, hence one internal marker each.
namespace System.Windows.Resources { internal static class NamespaceMarker { } }
namespace Microsoft.Phone.UserData { internal static class NamespaceMarker { } }
namespace Windows.ApplicationModel.DataTransfer { internal static class NamespaceMarker { } }
namespace Windows.Storage { internal static class NamespaceMarker { } }
