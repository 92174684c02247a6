// Stand-in for Unity Standard Assets' image effects Blur and BlurOptimized: camera behaviours that
// the game switches on and off (enabled); nothing is rendered here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }

    public class BlurOptimized : MonoBehaviour
    {
    }
}
