// Stand-ins for outside libraries: empty namespaces that the game names only in `using` lines.
// Nothing from them is used; each declaration only lets its `using` line resolve. A namespace
// reaches another assembly only through a type in it, so each holds one internal marker class.
// (P31RestKit.Util is in P31RestKit.cs, which declares the one member the game calls from it.)
namespace Boomlagoon.JSON { internal static class NamespaceMarker { } }
namespace CTFramework.Common { internal static class NamespaceMarker { } }
namespace Cryptography { internal static class NamespaceMarker { } }
namespace Elements { internal static class NamespaceMarker { } }
namespace GameMainRestAPI { internal static class NamespaceMarker { } }
namespace RestClient { internal static class NamespaceMarker { } }
namespace RestrictionChecker { internal static class NamespaceMarker { } }
namespace SMVC.Views { internal static class NamespaceMarker { } }
namespace TowerBattle { internal static class NamespaceMarker { } }
namespace _SPELL_V03_VIEW_SCRIPTS__SCENES { internal static class NamespaceMarker { } }
namespace exceptions { internal static class NamespaceMarker { } }
namespace mx4 { internal static class NamespaceMarker { } }
namespace pbrTest { internal static class NamespaceMarker { } }
namespace sound { internal static class NamespaceMarker { } }
namespace sportsmasterDefine { internal static class NamespaceMarker { } }
namespace storepopup { internal static class NamespaceMarker { } }
namespace welrovio { internal static class NamespaceMarker { } }
namespace GameGlobalConst { internal static class NamespaceMarker { } }
namespace Network { internal static class NamespaceMarker { } }
