// Stand-in for Unity's GameObject (not the engine): components, activation and the scene's object list.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // Every object of the scene, in the order it entered; prefab assets are not in it.
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool inScene;
        Transform transformValue;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transformValue = new Transform();
            transformValue.go = this;
            components.Add(transformValue);
            if (inScene)
            {
                this.inScene = true;
                scene.Add(this);
            }
        }

        public Transform transform => transformValue;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is accepted as a layer here, while Unity allows only layers 0 to 31 and logs an
        /// error for any other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (inScene && was != activeInHierarchy)
            {
                if (value)
                {
                    ActivateHierarchy(this);
                }
                else
                {
                    DeactivateHierarchy(this);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                return UseRectTransform();
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (inScene && activeInHierarchy)
            {
                Activate(c);
            }
            return c;
        }

        // A UI object's transform is a RectTransform, which takes the plain Transform's place.
        internal RectTransform UseRectTransform()
        {
            if (transformValue is RectTransform r)
            {
                return r;
            }
            var old = transformValue;
            var rect = new RectTransform();
            rect.go = this;
            rect.localPosition = old.localPosition;
            rect.localRotation = old.localRotation;
            rect.localScale = old.localScale;
            rect.parentValue = old.parentValue;
            if (old.parentValue != null)
            {
                old.parentValue.children[old.parentValue.children.IndexOf(old)] = rect;
            }
            rect.children.AddRange(old.children);
            foreach (var child in old.children)
            {
                child.parentValue = rect;
            }
            components[components.IndexOf(old)] = rect;
            transformValue = rect;
            old.destroyed = true;
            return rect;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, true, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool always, List<T> found, bool includeInactive)
        {
            if (!always && !includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (var c in go.components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (var child in go.transform.children)
            {
                Collect(child.gameObject, false, found, includeInactive);
            }
        }

        /// <summary>
        /// An active object of the scene by name, or by a path of names such as "a/b" that ends at it.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            foreach (var go in scene.ToArray())
            {
                if (!go.inScene || !go.activeInHierarchy || go.name != parts[parts.Length - 1])
                {
                    continue;
                }
                var t = go.transform;
                int i = parts.Length - 2;
                while (i >= 0 && t.parent != null && t.parent.name == parts[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0 && (!name.StartsWith("/") || t.parent == null))
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name on every MonoBehaviour of the object, enabled or not.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no behaviour has is passed over silently here, while Unity's
            // default SendMessage logs an error that the message has no receiver.
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour m)
                {
                    MonoBehaviour.Send(m, methodName, value);
                }
            }
        }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
            foreach (var child in go.transform.children)
            {
                AddToScene(child.gameObject);
            }
        }

        // Awake (once) and OnEnable for the behaviours of an object that has become active, then its children.
        internal static void ActivateHierarchy(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (go.activeInHierarchy && !go.destroyed)
                {
                    Activate(c);
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    ActivateHierarchy(child.gameObject);
                }
            }
        }

        internal static void DeactivateHierarchy(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                Deactivate(c);
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    DeactivateHierarchy(child.gameObject);
                }
            }
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                MonoBehaviour.Send(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                b.live = true;
                MonoBehaviour.Send(b, "OnEnable");
            }
        }

        internal static void Deactivate(Component c)
        {
            if (c is Behaviour b && b.live)
            {
                b.live = false;
                MonoBehaviour.Send(b, "OnDisable");
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.inScene && go.activeInHierarchy)
            {
                DeactivateHierarchy(go);
            }
            go.transform.Detach();
            Release(go);
        }

        static void Release(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray())
            {
                Release(child.gameObject);
            }
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b && b.awoken && go.inScene)
                {
                    MonoBehaviour.Send(b, "OnDestroy");
                }
                EngineLoop.StopCoroutines(c);
                c.destroyed = true;
            }
            go.destroyed = true;
            go.inScene = false;
            scene.Remove(go);
        }
    }
}
