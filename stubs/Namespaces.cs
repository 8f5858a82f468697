// Stand-in: the SDK namespaces that the game imports but uses nothing from (DOTween, Easy Mobile,
// Tappx, Prime31, ad and publisher SDKs, Unity's scene and event modules). They only
// need to exist for the using directives to build.
namespace DG.Tweening { }
namespace EasyMobile { }
namespace Tappx { }
namespace P31 { }
namespace P31RestKit { }
namespace InhouseData { }
namespace LanreRix { }
namespace com.brirono.miami { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Events { }
