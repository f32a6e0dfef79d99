/*
 * Stores one move request and, each physics step, adds it to a CEPrimitives instance as velocity
 * before running that instance's physics.
 */
using UnityEngine;
using CharacterEngine.Primitives;

namespace CharacterEngine.Controller
{
    public class CEController : MonoBehaviour
    {
        protected Vector2 moveVelocity;

        private CEPrimitives primitives;

        [Range(0.5f, 3f)]
        public float skinWidth = 1;

        [Range(0, 5)]
        public float weight = 1;

        void Awake()
        {
            primitives = new CEPrimitives(this);
        }

        void FixedUpdate()
        {
            MoveStep();
            primitives.Step();
        }


        private void MoveStep()
        {
            primitives.AddVelocity(moveVelocity);
            // Cleared after use, so a request only feeds the next FixedUpdate.
            moveVelocity = Vector2.zero;
        }


        public void Move(Vector2 velocity)
        {
            // Overwrites rather than adds, so several calls before one physics step count once.
            moveVelocity = velocity;
        }


    }
}
