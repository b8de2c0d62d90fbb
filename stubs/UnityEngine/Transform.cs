// Stand-in for Unity's Transform and RectTransform: position, rotation and scale in a parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public Transform root => parentValue == null ? this : parentValue.root;

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            parentValue?.children.Remove(this);
            parentValue = p;
            p?.children.Add(this);
            if (!worldPositionStays) return;
            rotation = rot;
            position = pos;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        }

        public Vector3 position
        {
            // The world point uses that same per-axis scale, so with rotated parents of
            // non-uniform scale it can differ from Unity's.
            get => parentValue == null ? localPosition : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPosition);
            set
            {
                if (parentValue == null) { localPosition = value; return; }
                Vector3 ps = parentValue.lossyScale;
                Vector3 d = Inverse(parentValue.rotation) * (value - parentValue.position);
                localPosition = new Vector3(d.x / ps.x, d.y / ps.y, d.z / ps.z);
            }
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Inverse(parentValue.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        /// <summary>
        /// The scale multiplies component by component down the parent chain and ignores rotation.
        /// It agrees with Unity's lossyScale only where no rotated parent has a non-uniform scale,
        /// because Unity also folds in the skew such parents cause.
        /// </summary>
        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }

        static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        internal IEnumerable<Transform> SelfAndParents()
        {
            for (Transform t = this; t != null; t = t.parentValue) yield return t;
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToArray())
                foreach (Transform d in c.SelfAndDescendants()) yield return d;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
