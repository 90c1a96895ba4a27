// Stand-in for the Unity engine's Transform: position, scale and z rotation through the parent
// chain, written from what the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 local, localScaleValue = Vector3.one, localEuler;
        internal Transform parentValue;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
        public Vector3 localEulerAngles { get { return Normalized(localEuler); } set { localEuler = value; } }

        public Transform parent { get { return parentValue; } set { SetParent(value); } }
        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Rotation is kept as plain Euler angles added down the parent chain, and only z is used
        /// when moving points; Unity composes full 3D rotations with quaternions.
        /// </summary>
        internal float worldAngle { get { return (parentValue == null ? 0 : parentValue.worldAngle) + localEuler.z; } }

        public Vector3 lossyScale
        {
            get
            {
                if (parentValue == null) return localScaleValue;
                Vector3 p = parentValue.lossyScale;
                return new Vector3(p.x * localScaleValue.x, p.y * localScaleValue.y, p.z * localScaleValue.z);
            }
        }

        public Vector3 eulerAngles
        {
            get { return Normalized(parentValue == null ? localEuler : parentValue.RawEuler() + localEuler); }
            set { localEuler = parentValue == null ? value : value - parentValue.RawEuler(); }
        }
        Vector3 RawEuler() { return parentValue == null ? localEuler : parentValue.RawEuler() + localEuler; }

        public Vector3 position
        {
            get { return parentValue == null ? local : parentValue.TransformPoint(local); }
            set { local = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Rotate(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), worldAngle);
            return position + v;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Rotate(p - position, -worldAngle);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale, euler = RawEuler();
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            eulerAngles = euler;
            Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
            localScaleValue = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        static Vector3 Normalized(Vector3 e)
        {
            return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }
        static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }
    }
}
