// Stand-in for Unity's Component and Behaviour (not the engine).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;

        public override string name
        {
            get => go.name;
            set => go.name = value;
        }

        public string tag
        {
            get => go.tag;
            set => go.tag = value;
        }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        internal static void DestroyNow(Component c)
        {
            // A Transform is silently left in place here, whereas Unity refuses to destroy it with
            // an error message.
            if (c.destroyed || c is Transform)
            {
                return;
            }
            GameObject.Deactivate(c);
            if (c is Behaviour b && b.awoken)
            {
                MonoBehaviour.Send(b, "OnDestroy");
            }
            EngineLoop.StopCoroutines(c);
            c.destroyed = true;
            c.go.components.Remove(c);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool m_Enabled = true;
        internal bool awoken;
        internal bool live;
        internal bool started;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (go.inScene && go.activeInHierarchy)
                {
                    if (value)
                    {
                        GameObject.Activate(this);
                    }
                    else
                    {
                        GameObject.Deactivate(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && go.activeInHierarchy;
    }
}
