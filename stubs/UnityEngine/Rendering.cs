// Stand-in for the Unity engine: rendering objects with nothing drawn. Renderers, materials,
// meshes, textures, sprites, lights and particle systems are plain objects that keep the values
// the game sets on them.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Material source) { name = source.name; }
    }

    public class Mesh : Object
    {
        [SerializeField] Bounds m_Bounds = new Bounds(Vector3.zero, Vector3.one);

        /// <summary> The mesh's box in its own space (a unit box; a MeshCollider uses it). </summary>
        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }
    }

    public class Texture : Object
    {
        [SerializeField] internal int m_Width;
        [SerializeField] internal int m_Height;

        public int width { get { return m_Width; } }
        public int height { get { return m_Height; } }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        /// <summary> As in Unity, the first read gives this renderer its own copies of its materials. </summary>
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    m_Instanced = true;
                    for (int i = 0; i < m_Materials.Length; i++)
                        if (m_Materials[i] != null)
                        {
                            Material m = new Material(m_Materials[i]);
                            m.name = m_Materials[i].name + " (Instance)";
                            m_Materials[i] = m;
                        }
                }
                return (Material[])m_Materials.Clone();
            }
            set
            {
                m_Materials = (Material[])value.Clone();
                m_Instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] Transform[] m_Bones = new Transform[0];
        [SerializeField] Mesh m_SharedMesh;

        public Transform[] bones { get { return m_Bones; } set { m_Bones = value; } }
        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
    }

    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        /// <summary> Nothing is drawn. </summary>
        public void Play() { }
    }

    /// <summary> The legacy particle emitter (removed from later Unity versions). </summary>
    [Obsolete("This component is part of the legacy particle system, which is deprecated and will be removed in a future release. Use the ParticleSystem component instead.", false)]
    public class ParticleEmitter : Component
    {
        /// <summary> Nothing is drawn. </summary>
        public void Emit() { }
    }
}
