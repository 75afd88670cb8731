/*
 * Keeps scenes keyed by number and forwards each game-loop call to every object of the chosen
 * scene. Initialize inserts each object's collider into the collision component. Update moves
 * every object first and only then runs collision, so contacts are resolved against this frame's
 * positions. DebugDraw draws only when debug was set at construction.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.Collisions;

namespace MonoGame_Physics_Engine.scripts.PreGenObj
{
    /// <summary>
    /// Runs the registered scenes; each call takes the number of the scene it works on.
    /// </summary>
    public class GameManager
    {
        private readonly Dictionary<int, Scene> _scenes = new();
        private readonly bool _debug;

        /// <summary>
        /// The collision component passed here is not kept; each later call receives its own.
        /// </summary>
        public GameManager(CollisionComponent collisionComponent, bool debug)
        {
            _debug = debug;
        }

        /// <summary>
        /// The enum value is the key, so oneScene is scene 0; adding again under the same value
        /// replaces the earlier scene.
        /// </summary>
        public void AddScene(scenes sceneName, Scene scene) => _scenes[(int)sceneName] = scene;

        public void Initialize(int sceneNum, CollisionComponent collisionComponent)
        {
            // A scene number that was never added makes the dictionary lookup throw
            // KeyNotFoundException.
            foreach (GameObject obj in _scenes[sceneNum].objects) collisionComponent.Insert(obj.collider);
        }

        public void LoadContent(int sceneNum, ContentManager Content)
        {
            foreach (GameObject obj in _scenes[sceneNum].objects) obj.LoadContent(Content);
        }

        public void Update(int sceneNum, CollisionComponent collisionComponent, GameTime gameTime, GraphicsDeviceManager _graphics)
        {
            foreach (GameObject obj in _scenes[sceneNum].objects) obj.Update(_graphics);
            collisionComponent.Update(gameTime);
        }

        public void Draw(int sceneNum, SpriteBatch _spriteBatch)
        {
            foreach (GameObject obj in _scenes[sceneNum].objects) obj.Draw(_spriteBatch);
        }

        public void DebugDraw(int sceneNum, SpriteBatch _spriteBatch)
        {
            if (!_debug) return;
            foreach (GameObject obj in _scenes[sceneNum].objects) obj.DebugDraw(_spriteBatch);
        }
    }
}
