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
        }

        static IEnumerable<object> Look(Game1 game, System.Action look)
        {
            yield return null;
            look();
        }
    }
}
