// Stand-in for the Unity engine: audio without sound. An AudioSource records the clip it plays
// and counts as playing for the clip's length (real time, at its pitch), or until stopped when it
// loops; PlayOneShot counts the same way. AudioClip.Create gives a clip its length.
// The host may subscribe to onPlay to hear of each clip that starts.
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        [NonSerialized] internal float m_Length;

        public float length { get { return m_Length; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            return c;
        }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_PlayOnAwake = true;
        [SerializeField] float m_SpatialBlend;
        [SerializeField] AudioRolloffMode m_RolloffMode;
        [SerializeField] float m_MaxDistance = 500f;
        [SerializeField] float m_Spread;
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_PlayEnd;
        [NonSerialized] double m_OneShotEnd;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float spatialBlend { get { return m_SpatialBlend; } set { m_SpatialBlend = value; } }
        public AudioRolloffMode rolloffMode { get { return m_RolloffMode; } set { m_RolloffMode = value; } }
        public float maxDistance { get { return m_MaxDistance; } set { m_MaxDistance = value; } }
        public float spread { get { return m_Spread; } set { m_Spread = value; } }

        public bool isPlaying
        {
            get
            {
                double now = Time.s_UnscaledTime;
                return (m_Playing && (m_Loop || now < m_PlayEnd)) || now < m_OneShotEnd;
            }
        }

        /// <summary> Host: told of every clip a source starts (Play, PlayOneShot), to print what plays. </summary>
        public static Action<AudioSource, AudioClip> onPlay;

        double Seconds(AudioClip c) { return c.length / Math.Max(Math.Abs(m_Pitch), 1e-3f); }

        bool CanPlay()
        {
            if (m_Live) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }

        public void Play()
        {
            if (!CanPlay() || m_Clip == null) return;
            m_Playing = true;
            m_PlayEnd = Time.s_UnscaledTime + Seconds(m_Clip);
            if (onPlay != null) onPlay(this, m_Clip);
        }

        public void Stop()
        {
            m_Playing = false;
            m_OneShotEnd = 0;
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!CanPlay() || clip == null) return;
            m_OneShotEnd = Math.Max(m_OneShotEnd, Time.s_UnscaledTime + Seconds(clip));
            if (onPlay != null) onPlay(this, clip);
        }

        internal override void OnEngineEnable() { if (m_PlayOnAwake && m_Clip != null) Play(); }
        internal override void OnEngineDisable() { Stop(); }
    }
}
