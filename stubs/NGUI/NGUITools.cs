// Stand-in for NGUI's NGUITools helpers that the game calls.
using UnityEngine;

public static class NGUITools
{
    private static AudioSource soundSource;

    /// <summary>The screen size in pixels.</summary>
    public static Vector2 screenSize
    {
        get { return new Vector2(Screen.width, Screen.height); }
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go) go.SetActive(state);
    }

    /// <summary>Plays the clip once on a shared UI AudioSource and returns that source.</summary>
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip == null) return null;
        if (soundSource == null) soundSource = new GameObject("NGUI Sound").AddComponent<AudioSource>();
        Debug.Log("PlaySound " + clip.name);
        soundSource.PlayOneShot(clip);
        return soundSource;
    }
}
