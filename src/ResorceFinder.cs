/*
 * On Start, logs every loaded Texture2D from largest to smallest runtime memory size, with a
 * running total.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.Profiling;
using System.Text;
using System;
using Object = UnityEngine.Object;

public class ResorceFinder : MonoBehaviour
{
    void Start()
    {
        Find();
    }

    public void Find()
    {
        // FindObjectsOfTypeAll also returns assets and hidden objects, not only those in the
        // scene.
        var arr = Resources.FindObjectsOfTypeAll(typeof(Texture2D));
        List<Object> textures = new List<Object>();

        for (int i = 0; i < arr.Length; i++)
        {
            textures.Add(arr[i]);
        }

        textures.Sort(
                  (Object a, Object b) =>
                  {
                      return Profiler.GetRuntimeMemorySize(a).CompareTo(Profiler.GetRuntimeMemorySize(b));
                  }
              );

        StringBuilder sb = new StringBuilder(string.Empty);
        var memTexture = 0;

        // Walks the ascending list backward so the largest texture comes first; textures whose
        // names start with d_ are skipped.
        for (int i = textures.Count - 1; i >= 0; i--)
        {
            if (!textures[i].name.StartsWith("d_"))
            {
                memTexture += Profiler.GetRuntimeMemorySize(textures[i]);
                sb.Append("Size#");
                // The rank is counted from the end of the whole list, so skipped textures leave
                // gaps in the numbering.
                sb.Append(textures.Count - i);
                sb.Append(":");
                sb.Append(textures[i].name);
                sb.Append("/InstanceID");
                sb.Append(textures[i].GetInstanceID());
                sb.Append("/Mem");
                sb.Append(Profiler.GetRuntimeMemorySize(textures[i]).ToString());
                sb.Append("B/Total");
                // Integer division truncates, so a running total of 1536 bytes prints as 1KB.
                sb.Append(memTexture / 1024);
                sb.Append("KB");
                sb.Append("\n");
            }

        }

        print("Texture2DInspect:" + sb.ToString());
    }
}
