/*
 * Runs the game for one update from start-up and checks what loading left behind. It checks the
 * start screen, the last loaded asset and that music is playing. It also checks that the debug
 * manager's font is the same object Content returns for debugFont.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Media;
using Stubs;
using Xunit;

namespace Halloweenies360.Tests
{
    public class StartTests
    {
        [Fact]
        public void GameReachesItsStartScreen()
        {
            bool playing = false;
            Game1 game = GameDriver.Play((g, pad) => Look(g, () => playing = MediaPlayer.State == MediaState.Playing));
            Assert.IsType<StartView>(game.currentView);
            // the last asset LoadContent loads
            Assert.NotNull(game.porchLight);
            Assert.True(playing);
            // the debug tools load the font that Game1 names for them
            var debug = (Halloweenies360.GameDebugTools.DebugManager)game.Services.GetService(typeof(Halloweenies360.GameDebugTools.DebugManager));
            Assert.Same(game.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("debugFont"), debug.DebugFont);
        }

        /// <summary>
        /// Yields once so the game runs an update, then calls look while the game is still running.
        /// That lets the music state be read at that moment.
        /// </summary>
        static IEnumerable<object> Look(Game1 game, System.Action look)
        {
            yield return null;
            look();
        }
    }
}
