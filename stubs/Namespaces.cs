// Stand-in: the SDK namespaces that the game imports but uses nothing from (DOTween, Easy Mobile,
// Tappx, Prime31, ad and publisher SDKs, Unity's scene and event modules). They only
// need to exist for the using directives to build; each holds one internal class, as a namespace
// without a type is not seen from another assembly.
namespace DG.Tweening { internal static class Namespace { } }
namespace EasyMobile { internal static class Namespace { } }
namespace Tappx { internal static class Namespace { } }
namespace P31 { internal static class Namespace { } }
namespace P31RestKit { internal static class Namespace { } }
namespace InhouseData { internal static class Namespace { } }
namespace LanreRix { internal static class Namespace { } }
namespace com.brirono.miami { internal static class Namespace { } }
namespace UnityEngine.SceneManagement { internal static class Namespace { } }
namespace UnityEngine.Events { internal static class Namespace { } }
