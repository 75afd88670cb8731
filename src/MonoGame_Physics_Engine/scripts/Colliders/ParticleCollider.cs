using Microsoft.Xna.Framework;
using MonoGame.Extended;
using MonoGame.Extended.Collisions;
using MonoGame_Physics_Engine.scripts.Physics_Objects;

namespace MonoGame_Physics_Engine.scripts.Colliders
{
    public class ParticleCollider : Collider
    {
        private readonly Particle part;

        public ParticleCollider(CircleF bounds, bool isTrigger, Particle part, float unread) : base(bounds, isTrigger, null)
        {
            this.part = part;
        }

        /// <summary>
        /// Moves the particle back out of the other and turns its velocity about the contact.
        /// </summary>
        public override void OnCollision(CollisionEventArgs CollisionInfo)
        {
            part._V2pos -= CollisionInfo.PenetrationVector;
            part._V2velocity = Vector2.Reflect(part._V2velocity, Vector2.Normalize(CollisionInfo.PenetrationVector));
        }
    }
}
