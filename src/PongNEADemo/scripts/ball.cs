/*
 * Player-steered ball driven by a Particle. Each update turns the Left and Right keys into a unit
 * horizontal thrust, steps the particle, bounces it off the window edges, picks a drag coefficient
 * from its speed and copies the particle's position back to the object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MonoGame_Physics_Engine.scripts.PreGenObj;
using MonoGame_Physics_Engine.scripts.Physics_Objects;
using MonoGame_Physics_Engine.scripts.Colliders;

namespace PongNEADemo.scripts
{
    public class ball : GameObject
    {
        Vector2 maxVelo = new Vector2(15, 15);
        private Particle part;
        public ball(Vector2 pos) : base(pos,0,Vector2.One,null, null, null, Color.Black, 0, 0)
        {
            Position = pos;
           
            // Starts at rest; the ParticleCollider below is attached to this particle rather than
            // to the ball object.
            part = new Particle(Position, Vector2.Zero,Position - Vector2.One * 50,50, 5);
           
            collider = new ParticleCollider(new MonoGame.Extended.CircleF(Position, 2), false, part, 10);
        }
        public override void Update(GraphicsDeviceManager _graphics, float inputForceX =0, float inputForceY = 0)
        {
            
           
            Vector2 thrust = Vector2.Zero;
            if (Keyboard.GetState().IsKeyDown(Keys.Left))
            {
                thrust -= Vector2.UnitX;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Right))
            {
                thrust += Vector2.UnitX;
            }

            // Thrust is (-1,0), (1,0) or zero, and holding both keys gives zero.
            part.simulate(thrust);
            part.ParticleWallBounce(_graphics);
            
            // Speed in either direction along an axis is compared with the threshold.
            if (System.Math.Abs(part._V2velocity.X) >= maxVelo.X || System.Math.Abs(part._V2velocity.Y) >= maxVelo.Y)
            {
                // Either axis at 15 or more switches to 0.5, so velocity (-16, 3) gives 0.5 while
                // (14, -14) gives 1.
                part.dragCoe = .5f;
            }
            else
            {
               
                part.dragCoe = 1;
            }
            // Copied last so base.Update and drawing use the simulated position.
            Position = part._V2pos;
            base.Update(_graphics, inputForceX, inputForceY);
        }
            public override void DebugDraw(SpriteBatch _spriteBatch)
        {
            part.DebugDraw(_spriteBatch);
            base.DebugDraw(_spriteBatch);
        }
    }
}
