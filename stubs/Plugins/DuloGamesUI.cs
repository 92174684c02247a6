// Stand-in for the DuloGames UI package classes that the interfaces in src/DuloGames name but that
// src does not define. They appear only in interface signatures, so they have no members.
using UnityEngine;

namespace DuloGames.UI
{
    [System.Serializable]
    public class UISpellInfo
    {
    }

    [System.Serializable]
    public class UIItemInfo
    {
    }

    public class UISlotCooldown : MonoBehaviour
    {
    }
}
