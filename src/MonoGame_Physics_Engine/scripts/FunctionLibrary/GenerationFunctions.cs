/*
 * Builds a square Rigidbody by passing position, velocity, side, mass and angle unchanged to its
 * constructor.
 */
using Microsoft.Xna.Framework;
using MonoGame_Physics_Engine.scripts.Physics_Objects;

namespace MonoGame_Physics_Engine.scripts.FunctionLibrary
{
    public static class GenerationFunctions
    {
        public static Rigidbody generateSquare(Vector2 position, Vector2 velocity, float side, float mass, float angle) =>
            new(position, velocity, side, mass, angle);
    }
}
