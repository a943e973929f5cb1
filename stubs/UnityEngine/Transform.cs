// Stand-in for Unity's Transform (not the engine): local pose, hierarchy and the world conversions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self,
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentValue;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentValue == null ? local : parentValue.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(localRotation) * ((parentValue == null ? p : parentValue.InverseTransformPoint(p)) - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var go = gameObject;
            bool was = go.activeInHierarchy;
            var p = position;
            var r = rotation;
            var s = lossyScale;
            Detach();
            parentValue = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                var ps = parent == null ? Vector3.one : parent.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
            if (go.inScene && was != go.activeInHierarchy)
            {
                if (was)
                {
                    GameObject.DeactivateHierarchy(go);
                }
                else
                {
                    GameObject.ActivateHierarchy(go);
                }
            }
        }

        internal void Detach()
        {
            parentValue?.children.Remove(this);
            parentValue = null;
        }

        public Transform GetChild(int index) => children[index];

        public int GetSiblingIndex() => parentValue == null ? 0 : parentValue.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (parentValue != null)
            {
                parentValue.children.Remove(this);
                parentValue.children.Insert(Mathf.Clamp(index, 0, parentValue.children.Count), this);
            }
        }

        public bool IsChildOf(Transform parent) => this == parent || (parentValue != null && parentValue.IsChildOf(parent));

        /// <summary>
        /// A descendant by name or by a relative path such as "a/b"; inactive children too.
        /// </summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
