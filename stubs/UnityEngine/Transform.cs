// Stand-in for Unity's Transform and RectTransform: a pose kept local to its parent, without
// scale. Only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 position
        {
            // World position ignores the parent's scale here, unlike Unity, where a scaled parent
            // scales its children's offsets.
            get => _parent == null ? localPos : _parent.position + _parent.rotation * localPos;
            set => localPos = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRot : _parent.rotation * localRot;
            set => localRot = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Quaternion localRotation => localRot;
        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>Setting it keeps the world pose; null unparents.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                var p = position;
                var r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Points forward at the target, with the world up kept up.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.magnitude < 1e-6f) return;
            rotation = Quaternion.Euler((float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>Bottom-left, top-left, top-right, bottom-right, measured from the pivot.</summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            // Corners come from sizeDelta alone, unlike Unity, where the rect also depends on the
            // anchors.
            float w = sizeDelta.x, h = sizeDelta.y, x = -pivot.x * w, y = -pivot.y * h;
            fourCornersArray[0] = new Vector3(x, y, 0);
            fourCornersArray[1] = new Vector3(x, y + h, 0);
            fourCornersArray[2] = new Vector3(x + w, y + h, 0);
            fourCornersArray[3] = new Vector3(x + w, y, 0);
        }
    }
}
