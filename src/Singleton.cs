/*
 * GetInstance first searches the scene for an existing T. If none is found, it adds T to a shared
 * _Singleton GameObject, creating that object when absent. OnDestroy clears the cached instance so
 * the next access searches again.
 */
using UnityEngine;
 
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T sInstance;
 
    public static T GetInstance
    {
        get
        {
 
            if (sInstance == null)
            {
                sInstance = (T)FindObjectOfType(typeof(T));
            }
 
            if (sInstance == null)
            {
                Create();
            }
 
            return sInstance;
        }
    }
 
    static void Create()
    {
        if (GameObject.Find("_Singleton"))
        {
            GameObject obj = GameObject.Find("_Singleton");
            sInstance = obj.AddComponent<T>(); 
        }
        else
        {
            GameObject obj = new GameObject("_Singleton");
            sInstance = obj.AddComponent<T>();
        }
    }
 
    void OnDestroy()
    {
        sInstance = null;
    }
}
