using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended;
using MonoGame.Extended.Collisions;
using MonoGame_Physics_Engine.scripts.PreGenObj;

namespace MonoGame_Physics_Engine.scripts.Colliders
{
    public interface ICollider : ICollisionActor
    {
        void DebugDraw(SpriteBatch _spriteBatch);
    }

    /// <summary>
    /// The shape of a game object. The float that each collider's constructor also takes is read by no caller.
    /// </summary>
    public abstract class Collider : ICollider
    {
        public IShapeF Bounds { get; set; }
        public bool _isTrigger;
        public GameObject _connectedObj;

        protected Collider(IShapeF bounds, bool isTrigger, GameObject _connectedObj)
        {
            Bounds = bounds; _isTrigger = isTrigger; this._connectedObj = _connectedObj;
        }

        /// <summary>
        /// A trigger is never moved by a contact; a solid collider moves its object back out of the other.
        /// </summary>
        public virtual void OnCollision(CollisionEventArgs CollisionInfo)
        {
            if (_isTrigger) return;
            if (_connectedObj.rb != null) _connectedObj.rb.push(-CollisionInfo.PenetrationVector);
            else _connectedObj.Position -= CollisionInfo.PenetrationVector;
        }

        public void DebugDraw(SpriteBatch _spriteBatch)
        {
            if (Bounds is CircleF circle) _spriteBatch.DrawCircle(circle, 16, Color.Red);
            else _spriteBatch.DrawRectangle((RectangleF)Bounds, Color.Red);
        }
    }
}
