using UnityEngine;

/// <summary>
/// Singleton placeholder with no behaviour of its own.
/// </summary>
public class DataSaveManager : Singleton<DataSaveManager>
{
    // Use this for initialization
    void Start () {
    }
}
