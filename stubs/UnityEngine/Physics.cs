// Stand-in of Unity's plain 2D physics types (UnityEngine), written for Run Deer Run: not Unity itself.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity.x += force.x / mass;
            velocity.y += force.y / mass;
        }
    }

    // An axis-aligned box at its transform, solid or a trigger.
    public class Collider2D : Component
    {
        public Vector2 size;
        public bool isTrigger;
    }

    public static class Physics2D
    {
        // The first live solid collider on a layer of the mask that the circle touches, else null.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var c in Engine.Live<Collider2D>())
            {
                Vector3 p = c.transform.position;
                float dx = Math.Max(Math.Abs(point.x - p.x) - c.size.x / 2, 0), dy = Math.Max(Math.Abs(point.y - p.y) - c.size.y / 2, 0);
                if (!c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0 && dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }
    }
}
