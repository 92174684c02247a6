using UnityEngine;

/// <summary>
/// Ragdoll helper of a monster. MonsterAIControl only declares a field of this type; nothing
/// uses it yet.
/// </summary>
public class RagdollHelper : MonoBehaviour
{
}
