/*
 * Scene holding the two paddles, the ball and a vertical column of blocks; it numbers itself as
 * scene 0 and keeps the manager it was given.
 */
using System.Collections.Generic;
using MonoGame_Physics_Engine.scripts.PreGenObj;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.Collisions;

namespace PongNEADemo.scripts
{
    public class gameplayScene : Scene
    {
        public GameManager _thisManager { get; set; }
        public List<GameObject> objects { get; set; }
        public int SceneNum { get; set; }
        public gameplayScene(GameManager gameManager)

        {
            objects = new List<GameObject>
            {
                new Paddle1(new Vector2(100,360),0, new Vector2(0.05f,3),null, Color.White),
                new Paddle2(new Vector2(980,360),0, new Vector2(0.05f,3),null, Color.White),
                new ball(new Vector2(300,360))
            };
            // i runs from 0 to 440 in steps of 20, giving 23 touching 20 by 20 blocks at X 540
            // with positions from Y 100 to 540.
            for (int i = 0; i < 460; i += 20)
            {
                objects.Add(new Block(new Vector2(540, 100 + i), 0, Vector2.One, Color.Green, 20, 20, this));
            }
            SceneNum = 0;
            _thisManager = gameManager;
        }
    }
}
