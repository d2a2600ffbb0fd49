// A plain stand-in for Unity's Transform: position, scale and a rotation that turns its own axes.
// Not the engine.
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        private Q rotation = Q.Identity;

        public Vector3 right => Turn(new Vector3(1f, 0f, 0f));
        public Vector3 up => Turn(new Vector3(0f, 1f, 0f));

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position = position + Turn(translation);

        // Turns by the given degrees about the object's own axes (z, then x, then y).
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            const float toRadians = (float)(System.Math.PI / 180.0);
            var turn = Q.CreateFromYawPitchRoll(yAngle * toRadians, xAngle * toRadians, zAngle * toRadians);
            rotation = Q.Normalize(Q.Concatenate(turn, rotation));
        }

        private Vector3 Turn(Vector3 v)
        {
            var turned = V.Transform(new V(v.x, v.y, v.z), rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }
}
