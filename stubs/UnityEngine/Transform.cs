// Stand-in for Unity's Transform: parent/child hierarchy with local and world position, rotation and scale.
// Non-uniform scale under rotation is approximated (lossyScale multiplies the scales down the chain).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get => parentT;
            set => SetParent(value, true);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentT != null)
                {
                    t = t.parentT;
                }
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.parentT)
            {
                if (ReferenceEquals(t, other))
                {
                    return true;
                }
            }
            return false;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentT))
            {
                return;
            }
            if (newParent != null && newParent.IsChildOf(this))
            {
                Debug.LogError("Cannot make " + name + " a child of its own descendant " + newParent.name);
                return;
            }
            GameObject owner = gameObject;
            bool wasInScene = owner.InScene;
            bool wasActive = wasInScene && owner.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            parentT?.children.Remove(this);
            parentT = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                owner.sceneRoot = wasInScene;
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent != null ? newParent.lossyScale : Vector3.one;
                _localScale = new Vector3(SafeDiv(worldScale.x, parentScale.x), SafeDiv(worldScale.y, parentScale.y), SafeDiv(worldScale.z, parentScale.z));
            }
            bool nowActive = owner.InScene && owner.activeInHierarchy;
            if (wasActive && !nowActive)
            {
                EngineHost.DeactivateTree(owner);
            }
            else if (!wasActive && nowActive)
            {
                EngineHost.ActivateTree(owner);
            }
        }

        /// <summary>Sets the parent without any lifecycle calls (used while building copies and templates).</summary>
        internal void AttachRaw(Transform newParent)
        {
            parentT = newParent;
            newParent.children.Add(this);
        }

        private static float SafeDiv(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Quaternion localRotation
        {
            get => _localRotation;
            set => _localRotation = value;
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 position
        {
            get => parentT == null ? _localPosition : parentT.TransformPoint(_localPosition);
            set => _localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? _localRotation : parentT.rotation * _localRotation;
            set => _localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => _localRotation.eulerAngles;
            set => _localRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parentT == null ? _localScale : Vector3.Scale(parentT.lossyScale, _localScale);

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = _localPosition + _localRotation * Vector3.Scale(_localScale, point);
            return parentT == null ? inParent : parentT.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentT == null ? point : parentT.InverseTransformPoint(point);
            Vector3 v = Quaternion.Inverse(_localRotation) * (inParent - _localPosition);
            return new Vector3(SafeDiv(v.x, _localScale.x), SafeDiv(v.y, _localScale.y), SafeDiv(v.z, _localScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion delta = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                _localRotation = _localRotation * delta;
            }
            else
            {
                rotation = delta * rotation;
            }
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        /// <summary>A direct child by name, or a descendant by path "A/B/C"; inactive ones included.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".")
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }
    }
}
