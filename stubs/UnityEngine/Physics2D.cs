// Stand-in for Unity's engine: plain 2D bodies and colliders, their boxes read by Engine's physics step.
// Not Unity's physics: no shapes beyond boxes, no gravity, no collision response.
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public RigidbodyType2D bodyType;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            float step = mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f;
            velocity = new Vector2(velocity.x + force.x / mass * step, velocity.y + force.y / mass * step);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>
        /// A collider type that does not override Size, such as PolygonCollider2D or
        /// EdgeCollider2D, counts here as a one-unit square scaled by its transform, while Unity
        /// builds those shapes from their points.
        /// </summary>
        internal virtual Vector2 Size => new Vector2(1f, 1f);
        internal Vector2 Centre => new Vector2(transform.position.x + offset.x, transform.position.y + offset.y);
        internal Vector2 Half => new Vector2(Size.x * Mathf.Abs(transform.localScale.x) / 2f, Size.y * Mathf.Abs(transform.localScale.y) / 2f);

        internal bool Overlaps(Vector2 centre, Vector2 half) =>
            Mathf.Abs(Centre.x - centre.x) < Half.x + half.x && Mathf.Abs(Centre.y - centre.y) < Half.y + half.y;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Size => new Vector2(2f * radius, 2f * radius);
    }

    public class PolygonCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        // A collider on one of the mask's layers that the circle's box touches, or null.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.Live<Collider2D>().FirstOrDefault(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, new Vector2(radius, radius)));
    }
}
