/*
 * Builds a coloured square obstacle that starts with no rigidbody and a trigger BlockCollider, so
 * it stays where it was placed until its collider gives it a body.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame_Physics_Engine.scripts.FunctionLibrary;
using MonoGame_Physics_Engine.scripts.Physics_Objects;
using MonoGame.Extended;
using MonoGame_Physics_Engine.scripts.Colliders;
using MonoGame_Physics_Engine.scripts.PreGenObj;
using MonoGame.Extended.Collisions;

namespace PongNEADemo.scripts
{
    internal class Block : GameObject
    {
        public Block(Vector2 position, float rotation, Vector2 scale, Color colour, float height, float width, Scene scene, Rigidbody rb = null, ICollider collider = null, Texture2D tex2D = null) : base(position, rotation, scale, rb, collider, tex2D, colour, width, height)
        {
            Position = position; Rotation = rotation; Scale = scale; this.width = width; this.height = height;
            // Any collider and rigidbody the caller passed are replaced here; the circle bounds
            // are cast from a width by height rectangle.
            this.collider = new BlockCollider((CircleF)new RectangleF(0, 0, width, height), true, this); this.rb = null;
            // Shifts the bounds by half the size from Position, so a 20 by 20 block at (540,100)
            // gets bounds at (530,90).
            this.collider.Bounds.Position = Position - new Vector2(width / 2, height / 2);
            this.tex2D = tex2D; this.colour = colour; this._thisScene = scene;
        }
    }
}
