using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended;

namespace MonoGame_Physics_Engine.scripts.Physics_Objects
{
    /// <summary>
    /// A square body of side size, turned by angle about its centre at _V2pos.
    /// </summary>
    public class Rigidbody : Particle
    {
        /// <summary>
        /// Bounces the body off the window's edges.
        /// </summary>
        public bool wallBounce;
        private readonly float angle;

        public Rigidbody(Vector2 position, Vector2 velocity, float side, float mass, float angle) : base(position, velocity, position, side, mass)
        {
            this.angle = angle;
        }

        /// <summary>
        /// A push moves the body and stays with it as motion.
        /// </summary>
        public void push(Vector2 by)
        {
            _V2pos += by;
            _V2velocity += by;
        }

        public override void DebugDraw(SpriteBatch _spriteBatch)
        {
            Vector2 corner = Vector2.Transform(new Vector2(size / 2), Matrix.CreateRotationZ(angle));
            for (int i = 0; i < 4; i++)
            {
                Vector2 next = new(-corner.Y, corner.X);
                _spriteBatch.DrawLine(_V2pos + corner, _V2pos + next, Color.Blue);
                corner = next;
            }
        }
    }
}
