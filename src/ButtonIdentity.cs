using UnityEngine;

/// <summary>
/// Tags a stage button with the number of the stage it opens (rescue stages are 52 and on).
/// </summary>
public class ButtonIdentity : MonoBehaviour
{
    public int stageNum;
}
