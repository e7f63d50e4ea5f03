// Stands in for Unity's Transform and the value types it holds: only the members the game's scripts
// and the console host call.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// Turns the object by angle degrees about axis, taken in world space.
        /// </summary>
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var turn = System.Numerics.Quaternion.CreateFromAxisAngle(
                System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z)),
                angle * System.MathF.PI / 180f);
            var turned = System.Numerics.Quaternion.Concatenate(
                new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w), turn);
            rotation = new Quaternion { x = turned.X, y = turned.Y, z = turned.Z, w = turned.W };
        }
    }

    public enum Space
    {
        World
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new Vector3(1f, 0f, 0f);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1f };
    }
}
