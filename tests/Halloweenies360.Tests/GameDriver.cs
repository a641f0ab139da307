using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Stubs;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Halloweenies360.Tests
{
    /// <summary>
    /// Starts a Game1 with Run, as Program does, and plays a script on the controller stand-in:
    /// each yield is one frame. The game exits when the script ends; it is never disposed.
    /// </summary>
    public class GameDriver : GameComponent
    {
        static VirtualController pad;
        // a Game left to the collector is disposed by its finalizer, which breaks the next one
        static List<Game1> finished = new List<Game1>();
        Func<Game1, VirtualController, IEnumerable<object>> makeScript;
        IEnumerator<object> script;
        Exception failure;
        int frames;
        int maxFrames;

        GameDriver(Game1 game, Func<Game1, VirtualController, IEnumerable<object>> makeScript, int maxFrames)
            : base(game)
        {
            this.makeScript = makeScript;
            this.maxFrames = maxFrames;
        }

        /// <summary>
        /// saveFolder is where the save device keeps its files; a new empty one when not given.
        /// </summary>
        public static Game1 Play(Func<Game1, VirtualController, IEnumerable<object>> makeScript, string saveFolder = null, int maxFrames = 3000)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", saveFolder ?? NewFolder());
            Gamer.SignedInGamers.Clear();
            Guide.SimulateTrialMode = true;
            Global.SaveDevice = null;
            Game1 game = new Game1();
            game.IsFixedTimeStep = false;
            GameDriver driver = new GameDriver(game, makeScript, maxFrames);
            game.Components.Add(driver);
            finished.Add(game);
            game.Run();
            if (driver.failure != null)
                ExceptionDispatchInfo.Throw(driver.failure);
            return game;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "saves-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public override void Initialize()
        {
            if (pad == null)
                pad = new VirtualController();
            pad.Release();
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            try
            {
                if (++frames > maxFrames)
                    throw new TimeoutException("the script did not end in " + maxFrames + " frames");
                // the controller arrives through SDL's events, which Run reads
                if (script == null && GamePad.GetState(PlayerIndex.One).IsConnected)
                    script = makeScript((Game1)Game, pad).GetEnumerator();
                if (script != null && !script.MoveNext())
                    Game.Exit();
            }
            catch (Exception e)
            {
                failure = e;
                Game.Exit();
            }
        }

        /// <summary>
        /// Reads a field that the game keeps to itself, such as a view's pause flag.
        /// </summary>
        public static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static IEnumerable<object> Frames(int count)
        {
            for (int i = 0; i < count; i++)
                yield return null;
        }

        /// <summary>
        /// One press and release of a button, a frame each.
        /// </summary>
        public static IEnumerable<object> Tap(VirtualController pad, int button)
        {
            pad.Press(button);
            yield return null;
            pad.Release(button);
            yield return null;
        }

        /// <summary>
        /// Puts the world so that hoodList[0] stands in an exit zone and holds X until the next
        /// district has loaded.
        /// </summary>
        public static IEnumerable<object> Travel(Game1 game, VirtualController pad, Vector2 zone)
        {
            int from = game.mapQuad;
            game.hoodList[0].pos = zone;
            pad.Press(VirtualController.X);
            for (int i = 0; i < 10 && game.mapQuad == from; i++)
                yield return null;
            pad.Release(VirtualController.X);
            yield return null;
        }

        /// <summary>
        /// Start held on the start screen until the main menu shows.
        /// </summary>
        public static IEnumerable<object> ToMenu(Game1 game, VirtualController pad)
        {
            pad.Press(VirtualController.Start);
            while (!(game.currentView is MenuView))
                yield return null;
            pad.Release(VirtualController.Start);
        }

        /// <summary>
        /// From the start screen to the game, as a player does: Start signs in and opens the menu,
        /// then A on Play once the menu takes input.
        /// </summary>
        public static IEnumerable<object> ToGameView(Game1 game, VirtualController pad)
        {
            foreach (object f in ToMenu(game, pad)) yield return f;
            foreach (object f in Frames(60)) yield return f;
            pad.Press(VirtualController.A);
            while (!(game.currentView is GameView))
                yield return null;
            pad.Release(VirtualController.A);
            yield return null;
        }
    }
}
