// Stand-in for MonoGame.Extended: the shapes and the SpriteBatch drawing that this game calls.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended
{
    public interface IShapeF
    {
        /// <summary>The top-left corner of the shape's bounding box.</summary>
        Vector2 Position { get; set; }
    }

    /// <summary>
    /// RectangleF is a class in this stub, unlike MonoGame.Extended, where it is a struct, so here
    /// every holder shares and moves the same box.
    /// </summary>
    public class RectangleF : IShapeF
    {
        public float X, Y, Width, Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public Vector2 Position { get => new(X, Y); set { X = value.X; Y = value.Y; } }
        public Vector2 Size => new(Width, Height);

        /// <summary>The circle that fills the box, centred on the box's centre.</summary>
        public static explicit operator CircleF(RectangleF rectangle) =>
            new(rectangle.Position + rectangle.Size / 2, MathF.Min(rectangle.Width, rectangle.Height) / 2);
    }

    /// <summary>
    /// CircleF is a class in this stub, unlike MonoGame.Extended, where it is a struct, so shifting
    /// a collider's bounds here moves the one shared circle.
    /// </summary>
    public class CircleF : IShapeF
    {
        public Vector2 Center;
        public float Radius;

        public CircleF(Vector2 center, float radius)
        {
            Center = center; Radius = radius;
        }

        public Vector2 Position { get => Center - new Vector2(Radius); set => Center = value + new Vector2(Radius); }
    }

    public static class ShapeExtensions
    {
        private static Texture2D _pixel;

        public static void DrawPoint(this SpriteBatch spriteBatch, Vector2 position, Color color, float size = 1f) =>
            spriteBatch.Draw(Pixel(spriteBatch), position - new Vector2(size / 2), null, color, 0, Vector2.Zero, size, SpriteEffects.None, 0);

        public static void DrawLine(this SpriteBatch spriteBatch, Vector2 start, Vector2 end, Color color)
        {
            Vector2 line = end - start;
            spriteBatch.Draw(Pixel(spriteBatch), start, null, color, MathF.Atan2(line.Y, line.X), Vector2.Zero, new Vector2(line.Length(), 1), SpriteEffects.None, 0);
        }

        public static void DrawRectangle(this SpriteBatch spriteBatch, RectangleF rectangle, Color color)
        {
            Vector2 topRight = rectangle.Position + Vector2.UnitX * rectangle.Width, bottomRight = rectangle.Position + rectangle.Size;
            Vector2 bottomLeft = rectangle.Position + Vector2.UnitY * rectangle.Height;
            spriteBatch.DrawLine(rectangle.Position, topRight, color);
            spriteBatch.DrawLine(topRight, bottomRight, color);
            spriteBatch.DrawLine(bottomRight, bottomLeft, color);
            spriteBatch.DrawLine(bottomLeft, rectangle.Position, color);
        }

        public static void DrawCircle(this SpriteBatch spriteBatch, CircleF circle, int sides, Color color)
        {
            for (int i = 0; i < sides; i++)
            {
                float from = MathHelper.TwoPi * i / sides, to = MathHelper.TwoPi * (i + 1) / sides;
                spriteBatch.DrawLine(circle.Center + circle.Radius * new Vector2(MathF.Cos(from), MathF.Sin(from)),
                    circle.Center + circle.Radius * new Vector2(MathF.Cos(to), MathF.Sin(to)), color);
            }
        }

        // One white pixel for each graphics device, tinted by each call.
        private static Texture2D Pixel(SpriteBatch spriteBatch)
        {
            if (_pixel?.GraphicsDevice != spriteBatch.GraphicsDevice)
            {
                _pixel = new Texture2D(spriteBatch.GraphicsDevice, 1, 1);
                _pixel.SetData(new[] { Color.White });
            }
            return _pixel;
        }
    }
}
