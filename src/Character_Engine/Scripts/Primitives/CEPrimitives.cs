/*
 * Holds the character's velocity and advances it each physics step: applies gravity, runs up to
 * five collide-and-slide passes that push the box out of obstacles and remove velocity into the
 * surface, then moves the transform. CEController adds velocity before each Step, and velocity
 * carries over between steps.
 */
using UnityEngine;
using CharacterEngine.Controller;

namespace CharacterEngine.Primitives
{
    public sealed class CEPrimitives
    {

        public const int sweepResolution = 3;

        public static float Gravity { get; set; } = -8;

        private CEController controller;

        public readonly CECollider collider;


        private Vector2 velocity;
        public Vector2 Velocity {get {return velocity;}}


        public Transform transform {get { return controller.transform; }}


        public CEPrimitives(CEController controller)
        {
            this.controller = controller;
            this.collider = new CECollider(controller.GetComponent<BoxCollider2D>());
        }

        public void Step()
        {
            PhysicsStep();
        }

        public void AddVelocity(Vector2 velocity)
        {
            this.velocity += velocity;
        }


        void PhysicsStep()
        {
            GetVelocity();
            GravityStep();
            CollisionStep();
            ApplyVelocity();
            Move();
        }

        void GetVelocity()
        {

        }

        void GravityStep()
        {
            // With the default −8, weight 1 and a 0.02 step, this adds −0.192 to vertical velocity
            // per step.
            velocity.y += Gravity * controller.weight * Time.deltaTime * 1.2f;
        }

        void CollisionStep()
        {
            // At most five passes, ending early once a sweep finds nothing.
            for(int i = 0; i < 5; i++)
            {
                if(!CollideAndSlide())
                    break;
            }
        }

        bool CollideAndSlide()
        {
            // Captured before any push so the later BoxCast resolves from where this pass started.
            Vector2 position = transform.position;

            // scuffed but works
            CECollision collision = collider.SweepTest(velocity, velocity.magnitude * Time.fixedDeltaTime);


            // A zero normal means the sweep found no overlap.
            if(collision.normal == Vector2.zero)
                return false;

            Vector2 normal = collision.normal, tangent = Vector3.Cross(normal, Vector3.forward);
            if(tangent.magnitude == 0)
                tangent = Vector3.Cross(normal, Vector3.up);
            Debug.DrawRay(collision.point, collision.normal);

            // Pushes out by the overlap at the start position, then keeps only the velocity along
            // the surface: velocity (3,−4) against normal (0,1) becomes (3,0).
            transform.position += (Vector3)collider.BoxCast(position).impulse;
            velocity = Vector3.Project(velocity, tangent);

            return true;
        }

        void ApplyVelocity()
        {
            Debug.DrawRay(transform.position, velocity);
        }

        void Move()
        {
            // Integrates the remaining velocity after collisions have trimmed it.
            transform.position += (Vector3)velocity * Time.deltaTime;
        }

    }
}
