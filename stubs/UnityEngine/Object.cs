// Stand-in for the Unity engine (UnityEngine): a plain engine that lets the game's code run; it draws nothing.
namespace UnityEngine
{
}
