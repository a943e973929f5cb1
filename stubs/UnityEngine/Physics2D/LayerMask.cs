// Stand-in for Unity's 2D physics: LayerMask (not the engine).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Layers by name: Unity's built-in ones keep their numbers, any other name gets the next free
    /// number (from 8) on first use.
    /// </summary>
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        public int value { get; set; }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { value = intVal };
        }

        public static int NameToLayer(string layerName)
        {
            int layer = names.IndexOf(layerName);
            if (layer < 0)
            {
                layer = names.Count;
                names.Add(layerName);
            }
            return layer;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                mask |= 1 << NameToLayer(name);
            }
            return mask;
        }
    }
}
