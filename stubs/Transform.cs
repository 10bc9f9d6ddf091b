// Stand-in for the Unity engine's Transform and RectTransform: a parent/child tree; positions add up, scale is only stored.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// up is only a stored field here. In Unity it follows the rotation.
        /// </summary>
        public Vector3 up = Vector3.up;

        public Transform parent => _parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root => _parent == null ? this : _parent.root;

        public Vector3 position
        {
            // World position just sums local positions up the chain, ignoring the parent scale and
            // rotation that Unity applies.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _parent) return;
            var world = position;
            var oldRoot = root.gameObject;
            if (_parent != null)
            {
                _parent.children.Remove(this);
                gameObject.sceneData = oldRoot.sceneData;
                gameObject.assetSelf = oldRoot.assetSelf;
            }
            _parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
            EngineHost.Refresh(gameObject);
        }

        internal void SetLocal(Vector3 pos, Vector3 scale)
        {
            localPosition = pos;
            localScale = scale;
        }

        internal virtual void CopyFrom(Transform t)
        {
            SetLocal(t.localPosition, t.localScale);
            up = t.up;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, offsetMax;

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            var r = (RectTransform)t;
            sizeDelta = r.sizeDelta; offsetMax = r.offsetMax;
        }
    }
}
