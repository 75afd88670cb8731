/*
 * A placeable, drawable object that may carry a rigidbody and a collider. Each Update steps the
 * rigidbody and copies its position into Position, and Position's setter shifts the collider's
 * bounds by the same amount, so body, collision shape and sprite stay together. A collider
 * response that pushes the rigidbody reaches Position only at the next Update, when the body's
 * position is copied back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using MonoGame_Physics_Engine.scripts.Colliders;
using MonoGame_Physics_Engine.scripts.Physics_Objects;

namespace MonoGame_Physics_Engine.scripts.PreGenObj
{
    public class GameObject
    {
        private Vector2 _position;
        /// <summary>
        /// The collider's bounds move with the position, keeping their place beside the object.
        /// </summary>
        public Vector2 Position
        {
            get => _position;
            set
            {
                // The shift is the difference, so moving from (100, 50) to (110, 50) moves the
                // bounds by (10, 0) whatever their offset; it must be taken before _position is
                // overwritten.
                if (collider != null) collider.Bounds.Position += value - _position;
                _position = value;
            }
        }
        public float Rotation { get; set; }
        public Vector2 Scale { get; set; }
        public Rigidbody rb;
        public ICollider collider;
        public Texture2D tex2D;
        public Color colour;
        public float width, height;
        public Scene _thisScene;
        public Vector2 GeneralDimensions => new(width, height);

        public GameObject(Vector2 position, float rotation, Vector2 scale, Rigidbody rb, ICollider collider, Texture2D tex2D, Color colour, float width, float height)
        {
            // Sets the field rather than Position, so the collider's bounds are kept exactly as
            // given.
            _position = position; this.collider = collider; Rotation = rotation; Scale = scale;
            this.rb = rb; this.tex2D = tex2D; this.colour = colour; this.width = width; this.height = height;
        }

        public virtual void LoadContent(ContentManager Content) { }

        /// <summary>
        /// An object with a rigidbody moves the body and takes its place from it.
        /// </summary>
        public virtual void Update(GraphicsDeviceManager _graphics, float inputForceX = 0, float inputForceY = 0)
        {
            if (rb == null) return;
            rb.simulate(new Vector2(inputForceX, inputForceY));
            // The wall check follows simulate so the clamp acts on the position just reached.
            if (rb.wallBounce) rb.ParticleWallBounce(_graphics);
            // The copy goes through the setter, which drags the collider along with the body.
            Position = rb._V2pos;
        }

        /// <summary>
        /// Position is the texture's top-left corner.
        /// </summary>
        public virtual void Draw(SpriteBatch _spriteBatch)
        {
            if (tex2D != null) _spriteBatch.Draw(tex2D, Position, null, colour, Rotation, Vector2.Zero, Scale, SpriteEffects.None, 0);
        }

        public virtual void DebugDraw(SpriteBatch _spriteBatch)
        {
            collider?.DebugDraw(_spriteBatch);
            rb?.DebugDraw(_spriteBatch);
        }
    }
}
