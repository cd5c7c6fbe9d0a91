// Stand-in for the Unity engine: Transform with parents, children, positions and scale (no
// rotation). SetParent and the parent setter keep the world position, as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 o = position;
            return new Vector3(o.x + p.x * s.x, o.y + p.y * s.y, o.z + p.z * s.z);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 o = position;
            return new Vector3((p.x - o.x) / s.x, (p.y - o.y) / s.y, (p.z - o.z) / s.z);
        }

        public void SetParent(Transform newParent)
        {
            if (newParent == parentTransform)
                return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            // Only the world position is kept. localScale is left untouched, so the world scale
            // changes under a parent with a different scale, while Unity's SetParent also keeps
            // world scale and rotation.
            position = world;
            if (wasActive != gameObject.activeInHierarchy)
                gameObject.Propagate(!wasActive);
        }

        /// <summary>Finds a child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null)
                    return null;
            }
            return current;
        }
    }
}
