// Stand-in for the Unity engine: UnityEngine.UI. The game's UI is NGUI; src/ only imports this
// namespace (DuloGames/UI/UITooltipText.cs), so it holds just a plain Text component.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
