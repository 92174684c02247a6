/*
 * Holds the data for one mesh to be processed, with enums for fadeout, deactivation and task
 * kinds.
 */
using UnityEngine;

namespace Exploder
{
    /// <summary>
    /// Mesh properties info
    /// </summary>
    internal struct MeshObject
    {
        /// <summary>
        /// Bundles a mesh with its material, transforms, pose, source objects and options; as a
        /// struct it is copied on assignment.
        /// </summary>
        public ExploderMesh mesh;
        public Material material;
        public ExploderTransform transform;
        public Transform parent;

        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale;

        public GameObject original;
        public ExploderOption option;
        public GameObject skinnedOriginal;

        public GameObject bakeObject;
        public float distanceRatio;
        public int id;
    }

    public enum FadeoutOptions
    {
        None,
        FadeoutAlpha,
        ScaleDown
    }

    public enum DeactivateOptions
    {
        Never,
        OutsideOfCamera,
        Timeout
    }

    public enum TaskType
    {
        None,
        Preprocess,
        ProcessCutter,
        PartialSeparator,
        IsolateMeshIslands,
        PostprocessExplode,
        PostprocessCrack,
        /// <summary>
        /// TaskMax is last, so its value of 7 equals the number of task kinds before it.
        /// </summary>
        TaskMax
    }
}
