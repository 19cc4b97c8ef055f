// Stand-in for Unity's 3D physics types (state only; the game is 2D) (not Unity's code).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds collider and body state with no physics simulation: no colliders are tested, so
    /// nothing ever collides.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
    public class CharacterController : Collider
    {
        public float height { get; set; } = 2f;
        public Vector3 velocity { get; private set; }
        public void Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero; }
    }
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void MovePosition(Vector3 position) { transform.position = position; }
    }
    public struct RaycastHit
    {
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        /// <summary>
        /// Every Raycast overload here reports no hit, unlike Unity, which casts against the
        /// scene's colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return false; }
    }
}
