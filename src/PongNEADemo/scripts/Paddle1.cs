/*
 * Left-hand paddle moved 10 pixels per update by S (down) and W (up), locked to its starting X and
 * clamped so its sprite stays within the back buffer height. Its texture is loaded by name in
 * LoadContent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame_Physics_Engine.scripts.Physics_Objects;
using MonoGame_Physics_Engine;
using MonoGame_Physics_Engine.scripts.PreGenObj;
using MonoGame_Physics_Engine.scripts.Colliders;
using MonoGame.Extended;

namespace PongNEADemo.scripts
{
    public class Paddle1 : GameObject
    {
        float startX;
        public Paddle1(Vector2 pos, float rot, Vector2 scale,Texture2D texture, Color colour) : base(pos, rot, scale, null, null, texture, colour, 0,0)
        {
            Position = pos;
           startX = pos.X;
            Rotation = rot;
            Scale = scale;
            tex2D = texture;
            this.colour = colour;
            
            // The box uses a fixed 255 by 49 base size times Scale, so the scene's scale of (0.05,
            // 3) gives 12.75 by 147, placed at the start position.
            collider = new BoxCollider(new MonoGame.Extended.RectangleF(Position.X, Position.Y, 255 * scale.X, 49 * scale.Y), true, this, 0);
        }
        public override void LoadContent(ContentManager Content)
        {
            tex2D = Content.Load<Texture2D>("paddle");
            base.LoadContent(Content);
        }
        public override void Update(GraphicsDeviceManager _graphics, float inputForceX = 0, float inputForceY = 0)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.S))
            {
                Position += Vector2.UnitY * 10;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.W))
            {
                Position -= Vector2.UnitY * 10;
            }
            // Holding both keys cancels out, and X is reset every frame so any horizontal change
            // is discarded.
            Position = new Vector2(startX, Position.Y);
            if (Position.Y < 0)
            {
                Position = new Vector2(startX, 0);
            }
            else if (Position.Y + tex2D.Height * Scale.Y > _graphics.PreferredBackBufferHeight)
            {
                // The bottom clamp uses the loaded texture's height, so LoadContent must run
                // before the first Update; a 49-pixel-tall texture at Scale.Y 3 in a 720 pixel
                // buffer stops at Y 573.
                Position = new Vector2(startX, _graphics.PreferredBackBufferHeight - (tex2D.Height * Scale.Y));
            }
            base.Update(_graphics, inputForceX, inputForceY);
        }
    }
}
