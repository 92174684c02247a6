/*
 * Names the kinds of target, ending with Default and None.
 */
using UnityEngine;

namespace Exploder.Demo
{
    public enum TargetType
    {
        DestroyableObject,
        UseObject,
        Default,
        None
    }
}
