// Stand-in for the Unity engine: rendering objects with nothing drawn. Renderers, materials,
// meshes, textures, sprites, lights and particle systems are plain objects that keep the values
// the game sets on them.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Texture m_MainTexture;

        public Material() { }
        public Material(Material source) { m_Color = source.m_Color; m_MainTexture = source.m_MainTexture; name = source.name; }

        public Color color { get { return m_Color; } set { m_Color = value; } }
        public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
    }

    public class Mesh : Object
    {
        [SerializeField] Bounds m_Bounds = new Bounds(Vector3.zero, Vector3.one);

        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }
    }

    public class Texture : Object
    {
        [SerializeField] internal int m_Width;
        [SerializeField] internal int m_Height;

        public int width { get { return m_Width; } set { m_Width = value; } }
        public int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
    }

    public class Sprite : Object
    {
        [SerializeField] Texture2D m_Texture;

        public Texture2D texture { get { return m_Texture; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            return s;
        }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; m_Instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); m_Instanced = false; }
        }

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
            set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
        }

        public Material material
        {
            get { Material[] ms = materials; return ms.Length > 0 ? ms[0] : null; }
            set { m_Materials = new[] { value }; m_Instanced = true; }
        }

        /// <summary> The object's position with a unit size, as there is no mesh to measure. </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] Transform[] m_Bones = new Transform[0];
        [SerializeField] Mesh m_SharedMesh;
        [SerializeField] Transform m_RootBone;

        public Transform[] bones { get { return m_Bones; } set { m_Bones = value; } }
        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
        public Transform rootBone { get { return m_RootBone; } set { m_RootBone = value; } }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2 }

    public class Light : Behaviour
    {
        [SerializeField] LightType m_Type = LightType.Point;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] float m_Intensity = 1f;
        [SerializeField] float m_Range = 10f;

        public LightType type { get { return m_Type; } set { m_Type = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
        public float range { get { return m_Range; } set { m_Range = value; } }
    }

    /// <summary> A particle system that only knows whether it is playing (for its duration, or until stopped when it loops). </summary>
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 1f;
        [SerializeField] bool m_Loop;
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_PlayEnd;
        [NonSerialized] int m_Emitted;

        public float duration { get { return m_Duration; } }
        public bool isPlaying { get { return m_Playing && (m_Loop || Time.s_Time < m_PlayEnd); } }
        public int particleCount { get { return isPlaying ? m_Emitted : 0; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                p.m_Playing = true;
                p.m_PlayEnd = Time.s_Time + p.m_Duration;
            }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                p.m_Playing = false;
        }

        public void Emit(int count) { m_Emitted += count; }
    }

    /// <summary> The legacy particle emitter (removed from later Unity versions); Emit counts what was emitted. </summary>
    [Obsolete("This component is part of the legacy particle system, which is deprecated and will be removed in a future release. Use the ParticleSystem component instead.", false)]
    public class ParticleEmitter : Component
    {
        [SerializeField] bool m_Emit = true;
        [NonSerialized] int m_Emitted;

        public bool emit { get { return m_Emit; } set { m_Emit = value; } }
        public int particleCount { get { return m_Emitted; } }
        public void Emit() { m_Emitted++; }
        public void Emit(int count) { m_Emitted += count; }
    }
}
