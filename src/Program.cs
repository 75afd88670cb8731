// Creates the game, runs its loop and disposes it on exit.
using var game = new PongNEADemo.Game1();
game.Run();
