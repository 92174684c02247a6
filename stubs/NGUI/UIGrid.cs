// Stand-in for NGUI's UIGrid and UITable: Reposition lays the active children out in fixed cells.
// (NGUI's table measures its children's widgets; nothing has a drawn size here, so it uses cells too.)
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Cells per row; 0 puts every child in one row.</summary>
    public int maxPerLine = 0;

    public void Reposition()
    {
        NGUILayout.Cells(transform, maxPerLine, cellWidth, cellHeight);
    }
}

public class UITable : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Cells per row; 0 puts every child in one column.</summary>
    public int columns = 0;

    public void Reposition()
    {
        NGUILayout.Cells(transform, columns > 0 ? columns : 1, cellWidth, cellHeight);
    }
}

internal static class NGUILayout
{
    /// <summary>Active children in order, left to right then downward, from the parent's origin.</summary>
    public static void Cells(Transform parent, int perLine, float cellWidth, float cellHeight)
    {
        int index = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            int x = perLine > 0 ? index % perLine : index;
            int y = perLine > 0 ? index / perLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, child.localPosition.z);
            index++;
        }
    }
}
