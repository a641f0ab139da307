using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Stubs;
using Xunit;
using static Halloweenies360.Tests.GameDriver;

namespace Halloweenies360.Tests
{
    /// <summary>
    /// The rules of the game's Map, on the map that the player holds in district 1.
    /// </summary>
    public class MapTests
    {
        [Fact]
        public void MapFollowsTheWorldAndKnowsItsBarriers()
        {
            Play(MapRules);
        }

        static IEnumerable<object> MapRules(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            Map map = game.mercutio.map;

            // at the first spawn the player's end tile is where the player stands
            Assert.Equal(new Vector2(-1837, -2377), game.hoodList[0].pos);
            Assert.Equal(new Vector2(-1837 + 154 * 16, -2377 + 170 * 16), map.MapToWorld(new Point(154, 170), false));
            Assert.Equal(new Vector2(-1837 + 154 * 16 + 8, -2377 + 170 * 16 + 8), map.MapToWorld(154, 170, true));
            Assert.InRange(Vector2.Distance(map.MapToWorld(map.endTile, true), game.mercutio.pos), 0, 16);
            game.hoodList[0].pos += new Vector2(-100, 50);
            Assert.Equal(new Vector2(-1937, -2327), map.MapToWorld(0, 0, false));

            // neighbours stay inside the map and off barriers
            Assert.Equal(400, map.numberColumns);
            Assert.Equal(200, map.numberRows);
            Assert.Equal(new List<Point> { new Point(0, 1), new Point(1, 0) }, map.OpenMapTiles(new Point(0, 0)));
            Assert.Equal(new List<Point> { new Point(399, 198), new Point(398, 199) }, map.OpenMapTiles(new Point(399, 199)));
            Assert.Equal(MapTileType.MapBarrier, map.mapTiles[164, 170]);
            Assert.DoesNotContain(new Point(164, 170), map.OpenMapTiles(new Point(163, 170)));
            Assert.Equal(3, map.OpenMapTiles(new Point(163, 170)).Count);

            Assert.Equal(7, Map.StepDistance(new Point(1, 2), new Point(4, 6)));
            Assert.Equal(7, Map.StepDistance(new Point(4, 6), new Point(1, 2)));
            map.endTile = new Point(10, 10);
            Assert.Equal(5, map.StepDistanceToEnd(new Point(12, 7)));

            // a district change reloads the barriers on the map's next update
            game.mapQuad = 2;
            map.MapReload = true;
            map.Update();
            Assert.False(map.MapReload);
            Assert.Equal(MapTileType.MapEmpty, map.mapTiles[164, 170]);
            Assert.Equal(MapTileType.MapBarrier, map.mapTiles[120, 100]);
            // the vendor house has none
            game.mapQuad = 5;
            map.MapReload = true;
            map.Update();
            Assert.Equal(MapTileType.MapEmpty, map.mapTiles[120, 100]);
        }
    }
}
