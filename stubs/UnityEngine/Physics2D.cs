// Stand-in for Unity's 2D physics components: a body's velocity and a box collider that only
// reports overlaps, with no forces and no joints.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box of the given size centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class HingeJoint2D : Component
    {
    }
}
