/*
 * Sets up a 1080 by 720 window and a collision component covering the same area. It hands a
 * GameManager the gameplay scene, then forwards every Initialize, LoadContent, Update and Draw
 * call to it with scene index 0, passing the shared collision component on setup and on each
 * update. Escape or the gamepad Back button ends the game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MonoGame_Physics_Engine.scripts.PreGenObj;
using MonoGame.Extended.Collisions;
using PongNEADemo.scripts;

namespace PongNEADemo
{
    public class Game1 : Game
    {
        GameManager _gameManager;
        private CollisionComponent _collisionComponent;
        private GraphicsDeviceManager _graphics;
        private SpriteBatch _spriteBatch;
        private const int ScreenSizeX = 1080; private const int ScreenSizeY = 720;
        public Game1()
        {
            _graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
            // The collision area uses the same constants as the back buffer set in Initialize, so
            // resizing the window means changing only those constants.
            _collisionComponent = new CollisionComponent(new MonoGame.Extended.RectangleF(0, 0, ScreenSizeX, ScreenSizeY));
            _gameManager = new (_collisionComponent, true);
            _gameManager.AddScene(scenes.oneScene, new gameplayScene(_gameManager));
        }

        protected override void Initialize()
        {
            _graphics.PreferredBackBufferHeight = ScreenSizeY;
            _graphics.PreferredBackBufferWidth = ScreenSizeX;
            _graphics.ApplyChanges();
            // Runs after ApplyChanges, so the scene is initialized once the final back buffer size
            // is in place.
            _gameManager.Initialize(0, _collisionComponent);
            base.Initialize();
       }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);
            _gameManager.LoadContent(0, Content);
        }

        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();
            _gameManager.Update(0, _collisionComponent, gameTime, _graphics);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            _spriteBatch.Begin();
            // Both draw passes share one Begin/End pair, so debug shapes are drawn after, and on
            // top of, the sprites.
            _gameManager.Draw(0, _spriteBatch);
            _gameManager.DebugDraw(0, _spriteBatch);
            _spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
