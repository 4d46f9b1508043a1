// Stand-in for runtime namespaces that generated files import but call nothing from: each is
// declared here by a marker type of its own, so that the using directives resolve.
namespace VL.Core.Diagnostics { internal static class NamespaceMarker { } }
namespace VL.Lib.Animation { internal static class NamespaceMarker { } }
namespace VL.Lib.Basics.Imaging { internal static class NamespaceMarker { } }
namespace VL.Lib.Basics.Resources { internal static class NamespaceMarker { } }
