// Stand-in for UnityEngine.Transform: parent and children, local and world position (the sum of
// the local positions up the hierarchy), scale and rotation. Moving an object under an active or
// inactive parent runs OnEnable/OnDisable as in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds parent and child links and gets position by summing local positions up the chain;
    /// unlike Unity, parent rotation and scale never enter position.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

        public Transform Find(string childName)
        {
            foreach (Transform child in children)
                if (child.gameObject.name == childName) return child;
            return null;
        }

        internal string Path { get { return parentTransform == null ? gameObject.name : parentTransform.Path + "/" + gameObject.name; } }

        /// <summary>
        /// Unlike Unity's default, which keeps the world position, reparenting here keeps
        /// localPosition, so the world position moves with the new parent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            GameObject go = gameObject;
            bool wasInScene = go.InScene;
            bool before = wasInScene && go.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else if (go.sceneRoot) Player.RemoveRoot(go);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else if (wasInScene) Player.AddRoot(go);
            bool after = go.InScene && go.activeInHierarchy;
            if (before != after) Player.Propagate(go, after);
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            localRotation = other.localRotation;
        }
    }
}
