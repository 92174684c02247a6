// Stand-in for the Exploder asset (mesh shattering). Nothing is cut here: an exploded object is
// shattered away, that is deactivated. ExploderMesh, ExploderTransform and ExploderOption are the
// package types that src/Exploder/Interop.cs names as field types; the game calls no member of them.
using UnityEngine;

namespace Exploder
{
    public class ExploderMesh
    {
    }

    public class ExploderTransform
    {
    }

    public class ExploderOption
    {
    }
}

namespace Exploder.Utils
{
    public class ExploderSingleton
    {
        public static readonly ExploderSingleton Instance = new ExploderSingleton();

        public void ExplodeObject(GameObject obj)
        {
            obj.SetActive(false);
        }
    }
}
