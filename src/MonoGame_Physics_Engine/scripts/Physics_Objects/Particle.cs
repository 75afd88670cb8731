using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended;

namespace MonoGame_Physics_Engine.scripts.Physics_Objects
{
    /// <summary>
    /// A point mass that moves one step for each simulate call.
    /// </summary>
    public class Particle
    {
        public Vector2 _V2pos, _V2velocity;
        /// <summary>
        /// Scales the velocity each step: 1 leaves it, lower values slow it.
        /// </summary>
        public float dragCoe = 1;
        protected float size, mass;

        /// <summary>
        /// No caller reads the third vector.
        /// </summary>
        public Particle(Vector2 position, Vector2 velocity, Vector2 extra, float size, float mass)
        {
            _V2pos = position; _V2velocity = velocity; this.size = size; this.mass = mass;
        }

        public void simulate(Vector2 thrust)
        {
            _V2velocity = _V2velocity * dragCoe + thrust / mass;
            _V2pos += _V2velocity;
        }

        /// <summary>
        /// Keeps the particle inside the back buffer, turning its velocity back across the edge it passed.
        /// </summary>
        public void ParticleWallBounce(GraphicsDeviceManager _graphics)
        {
            Vector2 inside = Vector2.Clamp(_V2pos, Vector2.Zero, new Vector2(_graphics.PreferredBackBufferWidth, _graphics.PreferredBackBufferHeight));
            if (inside.X != _V2pos.X) _V2velocity.X = -_V2velocity.X;
            if (inside.Y != _V2pos.Y) _V2velocity.Y = -_V2velocity.Y;
            _V2pos = inside;
        }

        public virtual void DebugDraw(SpriteBatch _spriteBatch) => _spriteBatch.DrawPoint(_V2pos, Color.Yellow, size);
    }
}
