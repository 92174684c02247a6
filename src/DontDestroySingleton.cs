using UnityEngine;

/// <summary>
/// Singleton&lt;T&gt; that is kept across scene loads. The first copy stays; a copy that comes
/// later (for example from loading its scene again) disables and destroys itself in Awake, so
/// subclasses can check base.enabled after base.Awake().
/// </summary>
public class DontDestroySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T sInstance;

    public static T GetInstance
    {
        get
        {
            // An instance already in the scene is reused before a new one is created.
            if (sInstance == null)
            {
                sInstance = (T)FindObjectOfType(typeof(T));
            }

            if (sInstance == null)
            {
                // A created instance gets its own GameObject, named after the type.
                GameObject obj = new GameObject(typeof(T).Name);
                sInstance = obj.AddComponent<T>();
            }

            return sInstance;
        }
    }

    public virtual void Awake()
    {
        if (sInstance == null)
        {
            sInstance = this as T;
        }

        // A later copy does not replace the one already kept: it turns itself off and goes away.
        if (sInstance != this)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Only the kept instance clears the static reference; a destroyed duplicate leaves it alone.
    /// </summary>
    void OnDestroy()
    {
        if (sInstance == this)
        {
            sInstance = null;
        }
    }
}
