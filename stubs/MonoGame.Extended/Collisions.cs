// Stand-in for MonoGame.Extended.Collisions: actors, contacts and the component that finds them.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MonoGame.Extended.Collisions
{
    public interface ICollisionActor
    {
        IShapeF Bounds { get; }
        void OnCollision(CollisionEventArgs collisionInfo);
    }

    public class CollisionEventArgs : EventArgs
    {
        public ICollisionActor Other { get; init; }
        /// <summary>How far this actor reaches into the other: moving it back by this separates them.</summary>
        public Vector2 PenetrationVector { get; init; }
    }

    public class CollisionComponent
    {
        private readonly RectangleF _boundary;
        private readonly List<ICollisionActor> _actors = new();

        public CollisionComponent(RectangleF boundary) => _boundary = boundary;

        public void Insert(ICollisionActor actor) => _actors.Add(actor);

        public void Update(GameTime gameTime)
        {
            // Actors outside the boundary are not tracked.
            List<ICollisionActor> tracked = _actors.FindAll(actor => Penetration(actor.Bounds, _boundary) != null);
            for (int i = 0; i < tracked.Count; i++)
            {
                for (int j = i + 1; j < tracked.Count; j++)
                {
                    if (Penetration(tracked[i].Bounds, tracked[j].Bounds) is Vector2 penetration)
                    {
                        tracked[i].OnCollision(new CollisionEventArgs { Other = tracked[j], PenetrationVector = penetration });
                        tracked[j].OnCollision(new CollisionEventArgs { Other = tracked[i], PenetrationVector = -penetration });
                    }
                }
            }
        }

        // How far a reaches into b, or null where they don't overlap; shapes that only touch don't.
        private static Vector2? Penetration(IShapeF a, IShapeF b)
        {
            if (a is CircleF circleA && b is CircleF circleB)
            {
                Vector2 between = circleB.Center - circleA.Center;
                float depth = circleA.Radius + circleB.Radius - between.Length();
                if (depth <= 0) return null;
                return between == Vector2.Zero ? Vector2.UnitY * depth : Vector2.Normalize(between) * depth;
            }
            if (a is RectangleF && b is CircleF) return -Penetration(b, a);
            if (a is CircleF circle && b is RectangleF rectangle &&
                Vector2.DistanceSquared(circle.Center, Vector2.Clamp(circle.Center, rectangle.Position, rectangle.Position + rectangle.Size)) >= circle.Radius * circle.Radius)
                return null;
            // Boxes, and a circle against a box, are pushed out across the nearest side.
            RectangleF boxA = Box(a), boxB = Box(b);
            Vector2 fromLow = boxA.Position + boxA.Size - boxB.Position, fromHigh = boxB.Position + boxB.Size - boxA.Position;
            if (fromLow.X <= 0 || fromLow.Y <= 0 || fromHigh.X <= 0 || fromHigh.Y <= 0) return null;
            Vector2 penetration = new(fromLow.X < fromHigh.X ? fromLow.X : -fromHigh.X, fromLow.Y < fromHigh.Y ? fromLow.Y : -fromHigh.Y);
            return MathF.Abs(penetration.X) < MathF.Abs(penetration.Y) ? penetration * Vector2.UnitX : penetration * Vector2.UnitY;
        }

        private static RectangleF Box(IShapeF shape) =>
            shape is CircleF circle ? new RectangleF(circle.Position.X, circle.Position.Y, circle.Radius * 2, circle.Radius * 2) : (RectangleF)shape;
    }
}
