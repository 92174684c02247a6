// Stand-ins for the namespaces SuperUI, mEXAM (two UI asset packages) and UnityEngine.Advertisements
// (Unity Ads). src only names them in `using` lines and calls nothing in them. A namespace exists
// only when it holds a type, so each holds one internal placeholder that nothing uses.

namespace SuperUI
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace mEXAM
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Advertisements
{
    internal static class NamespacePlaceholder
    {
    }
}
