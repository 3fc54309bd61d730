// Stand-in for the Unity engine: 2D bodies, box colliders and the physics step that the frame
// loop runs, with only the members that the scripts in src/ and the example host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;
        public float gravityScale = 1;

        public void AddForce(Vector2 force)
        {
            velocity.x += force.x / mass * Engine.FixedStep;
            velocity.y += force.y / mass * Engine.FixedStep;
        }
    }

    /// <summary>A box collider.</summary>
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Size and offset live here on the base class, which acts as a box collider; in Unity they
        /// belong to BoxCollider2D.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;

        internal float Left => transform.position.x + offset.x - size.x / 2;
        internal float Right => transform.position.x + offset.x + size.x / 2;
        internal float Bottom => transform.position.y + offset.y - size.y / 2;
        internal float Top => transform.position.y + offset.y + size.y / 2;

        internal bool Overlaps(Collider2D other) =>
            Left < other.Right && other.Left < Right && Bottom < other.Top && other.Bottom < Top;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var collider in Engine.Live<Collider2D>())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                float dx = point.x - System.Math.Clamp(point.x, collider.Left, collider.Right);
                float dy = point.y - System.Math.Clamp(point.y, collider.Bottom, collider.Top);
                if (dx * dx + dy * dy <= radius * radius) return collider;
            }
            return null;
        }

        internal static void Clear() => touching.Clear();

        internal static void Step(float step)
        {
            var colliders = Engine.Live<Collider2D>().ToList();
            foreach (var body in Engine.Live<Rigidbody2D>().ToList())
            {
                body.velocity.y += gravity * body.gravityScale * step;
                body.velocity.x /= 1 + body.drag * step;
                body.velocity.y /= 1 + body.drag * step;
                var box = body.GetComponent<Collider2D>();
                float bottomBefore = box ? box.Bottom : 0;
                body.transform.position += new Vector3(body.velocity.x * step, body.velocity.y * step, 0);
                if (!box) continue;
                foreach (var other in colliders)
                {
                    if (other.gameObject == body.gameObject || !other) continue;
                    if (!other.isTrigger)
                    {
                        bool above = box.Left < other.Right && other.Left < box.Right;
                        // Only a landing from above is resolved. Sideways and upward contacts pass
                        // through, unlike Unity's solver.
                        if (above && body.velocity.y <= 0 && bottomBefore >= other.Top - 0.001f && box.Bottom < other.Top)
                        {
                            body.transform.position += new Vector3(0, other.Top - box.Bottom, 0);
                            body.velocity.y = 0;
                        }
                    }
                    else if (!box.Overlaps(other))
                    {
                        touching.Remove((box, other));
                    }
                    else if (touching.Add((box, other)))
                    {
                        // OnTriggerEnter2D goes only to the moving body's scripts; Unity also
                        // sends it to the trigger's object.
                        foreach (var behaviour in body.gameObject.GetComponents<MonoBehaviour>())
                        {
                            behaviour.Send("OnTriggerEnter2D", other);
                        }
                    }
                }
            }
        }
    }
}
