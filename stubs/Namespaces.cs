// Namespaces that the game's scripts name in a using directive and take nothing from: declared empty so
// that the build resolves them (DOTween, the Facebook SDK, CnControls, Standard Assets' ball and
// cameras, Unity's social platforms).
namespace DG.Tweening { }
namespace Facebook.Unity { }
namespace CnControls { }
namespace UnityStandardAssets.Vehicles.Ball { }
namespace UnityStandardAssets.Cameras { }
namespace UnityEngine.SocialPlatforms.Impl { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
