// Stand-in: the SDK namespaces that the game imports but uses nothing from (DOTween, Easy Mobile,
// Tappx, Prime31, ad and publisher SDKs, Unity's scene and event modules). They only
// need to exist for the using directives to build; a namespace exists in the assembly only
// through a type, so each holds one internal marker.
namespace DG.Tweening { internal static class Marker { } }
namespace EasyMobile { internal static class Marker { } }
namespace Tappx { internal static class Marker { } }
namespace P31 { internal static class Marker { } }
namespace P31RestKit { internal static class Marker { } }
namespace InhouseData { internal static class Marker { } }
namespace LanreRix { internal static class Marker { } }
namespace com.brirono.miami { internal static class Marker { } }
namespace UnityEngine.SceneManagement { internal static class Marker { } }
namespace UnityEngine.Events { internal static class Marker { } }
