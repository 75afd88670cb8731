/*
 * xUnit tests that run the game a frame at a time and check paddles, ball, blocks, drawing and
 * exit. Keys are pressed by writing into Keyboard's non-public key list, and scene objects are
 * read by reflection from the game manager's private scene dictionary. Most tests run one frame
 * first so the scene is loaded, then set the ball's position and velocity directly to stage a
 * contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame_Physics_Engine.scripts.Colliders;
using MonoGame_Physics_Engine.scripts.Physics_Objects;
using MonoGame_Physics_Engine.scripts.PreGenObj;
using PongNEADemo;
using PongNEADemo.scripts;
using Xunit;

// Each test drives a real Game1, as src/Program.cs starts it, one frame per RunOneFrame.
public class GameTests : IDisposable
{
    private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
    // The keys held down: each game's platform hands Keyboard a list of its own.
    private static List<Keys> keys => (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    /// <summary>
    /// With a variable time step each RunOneFrame does a single Update, so per-frame movement comes
    /// out exact.
    /// </summary>
    private readonly Game1 game = new() { IsFixedTimeStep = false };

    /// <summary>
    /// GetField looks only at fields the runtime type itself declares, so Objects[2] must be of a
    /// type that declares a field named part.
    /// </summary>
    private static object Field(object owner, string name) => owner.GetType().GetField(name, Hidden).GetValue(owner);
    private List<GameObject> Objects => ((Dictionary<int, Scene>)Field(Field(game, "_gameManager"), "_scenes"))[0].objects;
    private Particle Ball => (Particle)Field(Objects[2], "part");

    /// <summary>
    /// The keys stay held for every frame of the call and are released after the last one.
    /// </summary>
    private void Frames(int count, params Keys[] pressed)
    {
        keys.AddRange(pressed);
        for (int i = 0; i < count; i++) game.RunOneFrame();
        keys.Clear();
    }

    public void Dispose()
    {
        // The key list is static, so a key left held would carry into the next test.
        keys.Clear();
        game.Dispose();
        // MonoGame deletes a disposed game's GL context at the next game's Run, after SDL has quit and
        // that crashes: the context is left to the end of the process instead.
        ((List<IntPtr>)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
    }

    [Fact]
    public void StartsWithTheSceneInA1080By720Window()
    {
        Frames(1);
        Assert.Equal(new Rectangle(0, 0, 1080, 720), game.GraphicsDevice.PresentationParameters.Bounds);
        Assert.Equal(26, Objects.Count);
        Assert.Equal(23, Objects.Count(obj => obj.collider is BlockCollider));
        Assert.Equal(new Point(255, 49), Objects[1].tex2D.Bounds.Size);
    }

    [Theory]
    [InlineData(0, Keys.W, Keys.S)]
    [InlineData(1, Keys.Up, Keys.Down)]
    public void PaddleMovesTenPixelsAFrameInItsColumnAndStaysOnScreen(int index, Keys up, Keys down)
    {
        GameObject paddle = Objects[index];
        Frames(1);
        Vector2 start = paddle.Position;
        Frames(1, down);
        Assert.Equal(start + new Vector2(0, 10), paddle.Position);
        // The test expects 60 frames up to end at the top edge 0 and 80 down to end at 720 - 147,
        // so the paddle has stopped at both limits.
        Frames(60, up);
        Assert.Equal(new Vector2(start.X, 0), paddle.Position);
        Frames(80, down);
        Assert.Equal(new Vector2(start.X, 720 - 147), paddle.Position);
        Assert.Equal(paddle.Position, paddle.collider.Bounds.Position);
    }

    [Fact]
    public void BallStartsAtRestArrowsPushItAndDragSwitchesOnAtTheThreshold()
    {
        Frames(1);
        Assert.Equal(new Vector2(300, 360), Objects[2].Position);
        Frames(1, Keys.Left);
        Assert.Equal(-0.2f, Ball._V2velocity.X, 5);
        // One frame of Left gives -0.2 and two of Right bring it to -0.2 + 0.2 + 0.2 = 0.2, so
        // each frame adds 0.2 while drag is 1.
        Frames(2, Keys.Right);
        Assert.Equal(0.2f, Ball._V2velocity.X, 5);
        Ball._V2velocity = new Vector2(0, 15);
        Frames(1);
        Assert.Equal(0.5f, Ball.dragCoe);
        Frames(1);
        Assert.Equal(new Vector2(0, 7.5f), Ball._V2velocity);
        Assert.Equal(1, Ball.dragCoe);
        Ball._V2velocity = new Vector2(-15, 0);
        Frames(1);
        Assert.Equal(0.5f, Ball.dragCoe);
    }

    [Fact]
    public void BallBouncesOffEveryWindowEdge()
    {
        Frames(1);
        Ball._V2pos = new Vector2(5, 5);
        Ball._V2velocity = new Vector2(-10, -10);
        // The step to (-5, -5) is clamped to the corner and both components flip; later 1075 + 10
        // is clamped to 1080 and 715 + 10 to 720.
        Frames(1);
        Assert.Equal(Vector2.Zero, Ball._V2pos);
        Assert.Equal(new Vector2(10, 10), Ball._V2velocity);
        Ball._V2pos = new Vector2(1075, 715);
        Frames(1);
        Assert.Equal(new Vector2(1080, 720), Ball._V2pos);
        Assert.Equal(new Vector2(-10, -10), Ball._V2velocity);
    }

    [Fact]
    public void BallComesBackFromAPaddleThatStaysPut()
    {
        Frames(1);
        GameObject paddle = Objects[0];
        Vector2 start = paddle.Position;
        Ball._V2pos = new Vector2(150, 400);
        Ball._V2velocity = new Vector2(-10, 0);
        Frames(4);
        Assert.Equal(new Vector2(10, 0), Ball._V2velocity);
        Assert.Equal(114.75f, Ball._V2pos.X, 3);
        Assert.Equal(start, paddle.Position);
    }

    [Fact]
    public void BlockTurnsSolidAtTheFirstTouchThenIsPushedAndBouncesOffTheEdges()
    {
        Frames(1);
        GameObject block = Objects[3];
        Ball._V2pos = new Vector2(520, 100);
        Ball._V2velocity = new Vector2(10, 0);
        Frames(1);
        Assert.Equal(new Vector2(540, 100), block.rb._V2pos);
        Assert.Equal(Vector2.Zero, block.rb._V2velocity);
        Assert.False(((BlockCollider)block.collider)._isTrigger);
        Assert.Equal(new Vector2(-10, 0), Ball._V2velocity);

        Ball._V2pos = new Vector2(520, 100);
        Ball._V2velocity = new Vector2(10, 0);
        Frames(1);
        // Objects move before collisions, so this hit's push of 2 lands after the block's own
        // step: push puts it at 542 with velocity 2, and five steps of 2 reach 552.
        Assert.Equal(new Vector2(2, 0), block.rb._V2velocity);
        Frames(5);
        Assert.Equal(new Vector2(552, 100), block.Position);

        block.rb._V2pos = new Vector2(1079, 100);
        // The step to 1081 is clamped to the edge at 1080 and the X velocity flips to -2.
        Frames(1);
        Assert.Equal(new Vector2(1080, 100), block.Position);
        Assert.Equal(new Vector2(-2, 0), block.rb._V2velocity);
    }

    [Fact]
    public void SolidBodyIsPushedBackByATriggerBlockThatStaysPut()
    {
        Frames(1);
        GameObject solid = Objects[3], trigger = Objects[4];
        Ball._V2pos = new Vector2(520, 100);
        Ball._V2velocity = new Vector2(10, 0);
        Frames(1);
        solid.rb._V2velocity = new Vector2(0, 8);
        // The step of 8 makes the solid block overlap the trigger below, and Rigidbody.push of (0,
        // -8) undoes both the step and the velocity.
        Frames(1);
        Assert.Equal(Vector2.Zero, solid.rb._V2velocity);
        Assert.Equal(new Vector2(540, 100), solid.rb._V2pos);
        Assert.Equal(new Vector2(540, 120), trigger.Position);
        Assert.Null(trigger.rb);
    }

    [Fact]
    public void DrawsTintedScaledPaddlesWithDebugShapesOnTop()
    {
        Frames(1);
        // Drawn again and read before the frame is presented.
        typeof(Game1).GetMethod("Draw", Hidden).Invoke(game, new object[] { new GameTime() });
        // GetBackBufferData fills row by row, so pixel (x, y) is at y * 1080 + x.
        Color[] pixels = new Color[1080 * 720];
        game.GraphicsDevice.GetBackBufferData(pixels);
        Assert.Equal(Color.CornflowerBlue, pixels[20 * 1080 + 20]);
        Assert.Equal(Color.White, pixels[430 * 1080 + 106]);
        Assert.Equal(Color.CornflowerBlue, pixels[430 * 1080 + 115]);
        // Red is the colour of Collider.DebugDraw and yellow that of Particle.DebugDraw.
        Assert.Equal(Color.Red, pixels[360 * 1080 + 106]);
        Assert.Equal(Color.Yellow, pixels[370 * 1080 + 310]);
    }

    [Fact]
    public void EscapeEndsTheGame()
    {
        bool stoppedByTimer = false;
        keys.Add(Keys.Escape);
        // If Escape fails to end Run, the timer exits the game after ten seconds and sets the flag
        // that fails the test.
        using (new Timer(_ => { stoppedByTimer = true; game.Exit(); }, null, 10000, Timeout.Infinite)) game.Run();
        Assert.False(stoppedByTimer);
    }
}
