// Stand-in for the Unity engine: UnityEngine.Events. src/ only imports this namespace
// (PlayerManager.cs), so it holds just the UnityAction delegate.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
