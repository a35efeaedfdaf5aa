// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.SceneManagement): the few UI types the game names.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Selectable : UnityEngine.EventSystems.UIBehaviour { }
	public class InputField : Selectable { }
}

namespace UnityEngine.SceneManagement
{
	// Named in using lines only.
	internal static class SceneManagementNamespace { }
}
