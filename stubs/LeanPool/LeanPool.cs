// Stand-in for Lean Pool's LeanPool class (not the plug-in).
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Pool
{
    /// <summary>
    /// Spawn and Despawn send no OnSpawn or OnDespawn notifications here, whereas Lean Pool can
    /// notify a clone's IPoolable components.
    /// </summary>
    public static class LeanPool
    {
        static readonly Dictionary<GameObject, GameObject> prefabOfClone = new Dictionary<GameObject, GameObject>();
        static readonly Dictionary<GameObject, List<GameObject>> despawned = new Dictionary<GameObject, List<GameObject>>();
        static readonly List<(GameObject clone, float left)> delayed = new List<(GameObject, float)>();

        static LeanPool()
        {
            EngineLoop.Tick += Update;
            EngineLoop.Resetting += () =>
            {
                prefabOfClone.Clear();
                despawned.Clear();
                delayed.Clear();
            };
        }

        /// <summary>
        /// The clone takes the prefab's position and rotation, local to parent unless worldPositionStays.
        /// </summary>
        public static GameObject Spawn(GameObject prefab, Transform parent = null, bool worldPositionStays = false)
        {
            var p = prefab.transform;
            return Place(prefab, p.localPosition, p.localRotation, parent, !worldPositionStays);
        }

        public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            return Place(prefab, position, rotation, parent, false);
        }

        /// <summary>
        /// Deactivates the clone after delay seconds and keeps it for the next Spawn of its prefab.
        /// </summary>
        public static void Despawn(GameObject clone, float delay = 0)
        {
            if (delay > 0)
            {
                delayed.Add((clone, delay));
                return;
            }
            if (prefabOfClone.Remove(clone, out var prefab))
            {
                despawned[prefab].Add(clone);
            }
            clone.SetActive(false);
        }

        static GameObject Place(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent, bool local)
        {
            if (!despawned.TryGetValue(prefab, out var free))
            {
                despawned[prefab] = free = new List<GameObject>();
            }
            free.RemoveAll(c => c == null);
            GameObject clone;
            if (free.Count > 0)
            {
                clone = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
                clone.transform.SetParent(parent, false);
                clone.transform.localScale = prefab.transform.localScale;
            }
            else
            {
                clone = parent != null ? Object.Instantiate(prefab, parent) : Object.Instantiate(prefab);
            }
            if (local)
            {
                clone.transform.localPosition = position;
                clone.transform.localRotation = rotation;
            }
            else
            {
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            prefabOfClone[clone] = prefab;
            clone.SetActive(true);
            return clone;
        }

        static void Update()
        {
            for (int i = 0; i < delayed.Count; i++)
            {
                delayed[i] = (delayed[i].clone, delayed[i].left - Time.deltaTime);
            }
            foreach (var item in delayed.ToArray())
            {
                if (item.left <= 0)
                {
                    delayed.Remove(item);
                    if (item.clone != null)
                    {
                        Despawn(item.clone);
                    }
                }
            }
        }
    }
}
