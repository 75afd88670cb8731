/*
 * Collider that turns a static object into a physics body the first time a ParticleCollider
 * touches it.
 */
using Microsoft.Xna.Framework;
using MonoGame.Extended.Collisions;
using MonoGame_Physics_Engine.scripts.Colliders;
using MonoGame_Physics_Engine.scripts.PreGenObj;

namespace PongNEADemo.scripts
{
    public class BlockCollider : CircleCollider
    {
        public BlockCollider(MonoGame.Extended.CircleF bounds, bool isTrigger, GameObject _connectedObj) : base(bounds, isTrigger, _connectedObj, 0.3f)
        {
            Bounds = bounds; this._isTrigger = isTrigger; this._connectedObj = _connectedObj;
        }

        public override void OnCollision(CollisionEventArgs CollisionInfo)
        {
            // Only a particle hit on an object without a rigidbody makes the change; once rb is
            // set, every later contact, including particle hits, goes to the base handler.
            if (_connectedObj.rb == null && CollisionInfo.Other is ParticleCollider)
            {
                _connectedObj.rb = MonoGame_Physics_Engine.scripts.FunctionLibrary.GenerationFunctions.generateSquare(_connectedObj.Position, Vector2.Zero, _connectedObj.GeneralDimensions.X, 0.1f, _connectedObj.Rotation);
                _connectedObj.rb.wallBounce = true;
                // From this first hit on, the collider is no longer a trigger.
                _isTrigger = false;
            }
            else
            {
                base.OnCollision(CollisionInfo);
            }
        }
    }
}
