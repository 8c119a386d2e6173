// Stand-in for the Facebook C# SDK client that 002_FacebookWP8Client imports (namespace Facebook).
namespace Facebook { internal static class NamespaceMarker { } }
