// Stand-in for Unity's Object (not the engine): names, copies, deferred destruction and scene queries.
using System.Collections.Generic;

#pragma warning disable 660, 661

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, false, (position, rotation));

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, false, (position, rotation));

        public static void Destroy(Object obj, float t = 0)
        {
            EngineLoop.pendingDestroys.Add((obj, EngineLoop.now + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
            {
                GameObject.DestroyNow(go);
            }
            else if (obj is Component c)
            {
                Component.DestroyNow(c);
            }
            else if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        // The stand-in has one scene that is never unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            foreach (var go in GameObject.scene.ToArray())
            {
                if (!go.inScene || (!includeInactive && !go.activeInHierarchy))
                {
                    continue;
                }
                if (go is T g)
                {
                    return g;
                }
                foreach (var c in go.components)
                {
                    if (c is T t)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            var found = new List<T>();
            foreach (var go in GameObject.scene.ToArray())
            {
                if (!go.inScene || (!includeInactive && !go.activeInHierarchy))
                {
                    continue;
                }
                if (go is T g)
                {
                    found.Add(g);
                }
                foreach (var c in go.components)
                {
                    if (c is T t)
                    {
                        found.Add(t);
                    }
                }
            }
            return found.ToArray();
        }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        static Object Clone(Object original, Transform parent, bool worldPositionStays, (Vector3 position, Quaternion rotation)? pose)
        {
            // A null original ends in a NullReferenceException at the MemberwiseClone call below,
            // while Unity throws an ArgumentException saying the object to instantiate is null.
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)original.MemberwiseClone();
                Serialization.CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CloneHierarchy(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    Serialization.CopyFields(pair.Key, pair.Value, map);
                }
            }
            var t = root.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
            }
            if (pose != null)
            {
                t.position = pose.Value.position;
                t.rotation = pose.Value.rotation;
            }
            else if (parent == null || worldPositionStays)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            GameObject.AddToScene(root);
            if (root.activeInHierarchy)
            {
                GameObject.ActivateHierarchy(root);
            }
            return map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false);
            go.activeSelfValue = source.activeSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            if (source.transform is RectTransform)
            {
                go.UseRectTransform();
            }
            var from = source.transform;
            var to = go.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[from] = to;
            foreach (var c in source.components)
            {
                if (c != from)
                {
                    map[c] = go.AddComponent(c.GetType());
                }
            }
            foreach (var child in from.children)
            {
                CloneHierarchy(child.gameObject, map).transform.SetParent(to, false);
            }
            return go;
        }
    }
}
