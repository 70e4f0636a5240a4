// Stand-in for Unity's physics: Rigidbody, Collider, BoxCollider and Collision. The Engine moves the bodies
// and tests the colliders as axis-aligned boxes; nothing is pushed apart.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        public void AddForce(Vector3 force)
        {
            // Mass is ignored, as if each body weighed 1; Unity divides the force by the body's
            // mass.
            if (!isKinematic) velocity += force * Time.fixedDeltaTime;
        }

        /// <summary>
        /// Moves at once, not at the next physics step as in Unity.
        /// </summary>
        public void MovePosition(Vector3 position) => this.position = position;

        public void MoveRotation(Quaternion rotation) => this.rotation = rotation;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Size => Vector3.zero;
        internal bool Valid => enabled && gameObject.Live;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 reach = (Size + other.Size) * 0.5f;
            return System.MathF.Abs(d.x) < reach.x && System.MathF.Abs(d.y) < reach.y && System.MathF.Abs(d.z) < reach.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Size => size;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
