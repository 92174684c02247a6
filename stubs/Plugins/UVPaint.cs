// Stand-in for the iRobi UV decal painter (blood decals on monsters). Nothing is painted here:
// it keeps which decals each object carries until FullRestore clears them.
using System.Collections.Generic;
using UnityEngine;

namespace iRobi
{
    public static class UVPaint
    {
        private class Decal
        {
            public Vector3 point;
            public Quaternion rotation;
            public Texture2D texture;
            public Vector2 size;
            public Color color;
            public float angle;
        }

        private static Color nextColor = Color.white;
        private static float nextAngle;
        private static readonly Dictionary<GameObject, List<Decal>> decals = new Dictionary<GameObject, List<Decal>>();

        /// <summary>The color of the next decals.</summary>
        public static void DecalColor(Color color)
        {
            nextColor = color;
        }

        /// <summary>The turn of the next decals on their surface.</summary>
        public static void AngleInDegrees(float degrees)
        {
            nextAngle = degrees;
        }

        /// <summary>A square decal size, for Create.</summary>
        public static Vector2 DecalSize(float size)
        {
            return new Vector2(size, size);
        }

        /// <summary>Puts a decal on target at point, facing along rotation.</summary>
        public static void Create(GameObject target, Vector3 point, Quaternion rotation, Texture2D decal, Vector2 size)
        {
            if (target == null) return;
            List<Decal> list;
            if (!decals.TryGetValue(target, out list)) decals[target] = list = new List<Decal>();
            list.Add(new Decal { point = point, rotation = rotation, texture = decal, size = size, color = nextColor, angle = nextAngle });
        }

        /// <summary>Clears every decal on target, as new.</summary>
        public static void FullRestore(GameObject target)
        {
            if (target != null) decals.Remove(target);
        }
    }
}
