// Stand-in for the Windows Phone SDK namespaces that 002_FacebookWP8Client imports.
// Each namespace holds the phone pieces that 002 calls (filled in where 002's bodies need them).
namespace System.Windows.Resources { internal static class NamespaceMarker { } }
namespace Microsoft.Phone.Tasks { internal static class NamespaceMarker { } }
namespace Microsoft.Phone.UserData { internal static class NamespaceMarker { } }
namespace Windows.ApplicationModel.DataTransfer { internal static class NamespaceMarker { } }
namespace Windows.Storage { internal static class NamespaceMarker { } }
