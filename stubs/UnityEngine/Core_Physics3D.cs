// Stand-in for Unity's 3D physics types (state only; the game is 2D) (not Unity's code).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return __go == null ? null : __go.GetComponentInParent<Rigidbody>(true); } }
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
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }
    public class MeshCollider : Collider { public bool convex { get; set; } }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public void Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero; }
        public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return isGrounded; }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.fixedDeltaTime; }
        public void Sleep() { }
        public void WakeUp() { }
    }
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return false; }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
    }
}
