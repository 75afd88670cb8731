/*
 * A collider with a rectangular shape, which relies on Collider for contact response and debug
 * drawing.
 */
using MonoGame.Extended;
using MonoGame_Physics_Engine.scripts.PreGenObj;

namespace MonoGame_Physics_Engine.scripts.Colliders
{
    public class BoxCollider : Collider
    {
        public BoxCollider(RectangleF bounds, bool isTrigger, GameObject _connectedObj, float unread) : base(bounds, isTrigger, _connectedObj) { }
    }
}
