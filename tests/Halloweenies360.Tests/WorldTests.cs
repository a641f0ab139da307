/*
 * Checks district 1's world play by scripting the game through GameDriver and asserting on Game1,
 * Player and GameView state. The player stays put while the world scrolls: hoodList[0].pos is the
 * world offset, and candies, other hood pieces and the map's tile origin move with it. Several
 * scripts set state directly to reach a case in a few updates. They move that offset, set
 * enemyTimer to 9.99 to bring a spawn or to -100 to hold one off, or write barriers into mapTiles.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Stubs;
using Xunit;
using static Halloweenies360.Tests.GameDriver;

namespace Halloweenies360.Tests
{
    /// <summary>
    /// The world of district 1: walls, walking, enemies, candy, doorbells and path finding.
    /// </summary>
    public class WorldTests
    {
        [Fact]
        public void TheStickScrollsTheWorldUntilAWallStopsIt()
        {
            Play(Walk);
        }

        static IEnumerable<object> Walk(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            Vector2 start = game.hoodList[0].pos;
            // A candy 300 units above the player gives a second object whose move must match the
            // world's.
            game.addCandy(game.mercutio.pos + new Vector2(0, -300), false);
            Vector2 candy = game.candyList[0].candyPosition;
            // This is map tile (0,0) in world units. Its move must equal the world offset's move
            // exactly.
            Vector2 tile = game.mercutio.map.MapToWorld(0, 0, false);
            // up: the world goes down
            pad.LeftStick(0, 1);
            foreach (object f in Frames(10)) yield return f;
            pad.LeftStick(0, 0);
            yield return null;
            Vector2 moved = game.hoodList[0].pos;
            Assert.True(moved.Y > start.Y + 10);
            Assert.Equal(start.X, moved.X, 2f);
            // hoodList[5] keeps its fixed 1600, 1600 offset from hoodList[0] as the world moves.
            Assert.Equal(moved + new Vector2(1600, 1600), game.hoodList[5].pos);
            Assert.Equal(moved.Y - start.Y, game.candyList[0].candyPosition.Y - candy.Y, 2f);
            Assert.Equal(moved - start, game.mercutio.map.MapToWorld(0, 0, false) - tile);
            foreach (object f in Frames(5)) yield return f;
            // Five more frames with the stick centred leave the offset unchanged, so scrolling
            // stops once the stick is released.
            Assert.Equal(moved, game.hoodList[0].pos);
            // back down, then right into the wall of column 164, ten tiles to the right
            pad.LeftStick(0, -1);
            // Up moved the world down, so down brings it back until its Y is no longer above the
            // start.
            while (game.hoodList[0].pos.Y > start.Y)
                yield return null;
            pad.LeftStick(1, 0);
            bool hit = false;
            // hitBarrier is ORed over every frame, because a single read could miss the frames
            // where the wall blocks.
            for (int i = 0; i < 200; i++)
            {
                hit |= game.mercutio.hitBarrier;
                yield return null;
            }
            pad.LeftStick(0, 0);
            // The player starts on column 154, and the wall is ten 16-unit tiles, or 160 units, to
            // the right. The world therefore stops between 100 and 250 units left of its start.
            Assert.True(hit);
            // 200 frames at about 3 units a frame would have carried the world 600 units
            Assert.InRange(game.hoodList[0].pos.X, start.X - 250, start.X - 100);
        }

        [Fact]
        public void EnemiesSpawnComeAtThePlayerHurtAndDie()
        {
            Play(Enemies);
        }

        static IEnumerable<object> Enemies(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            Player mal = game.mercutio;
            Assert.Empty(game.enemyList);
            // where both chosen spawn points are within 1200 units, so no enemy is dropped at once
            game.hoodList[0].pos += new Vector2(-600, -250);
            game.enemyTimer = 9.99;
            while (game.enemyList.Count == 0)
                yield return null;
            // One spawn gives five enemies. Each is more than 650 units from the player and within
            // 10 units of the centre of a closestSpawns tile.
            Assert.Equal(5, game.enemyList.Count);
            foreach (Enemy e in game.enemyList)
            {
                Assert.True(Vector2.Distance(e.location, mal.pos) > 650);
                Assert.Contains(game.closestSpawns, p => Vector2.Distance(mal.map.MapToWorld(p, true), e.location) < 10);
            }
            // alone, so that no other pushes it away
            Enemy first = game.enemyList[0];
            // Keeps only the enemy at index 0.
            game.enemyList.RemoveRange(1, game.enemyList.Count - 1);
            float far = Vector2.Distance(first.location, mal.pos);
            foreach (object f in Frames(60)) yield return f;
            // Sixty frames must bring it more than 20 units closer.
            Assert.True(Vector2.Distance(first.location, mal.pos) < far - 20);

            // touching one costs its damage
            first.location = mal.pos + new Vector2(15, 15);
            // A touching enemy leaves the list, so the wait ends on the touch. Health is then 100
            // minus its damage, and the floating text shows the same number.
            while (game.enemyList.Count > 0)
                yield return null;
            Assert.Equal(100 - first.damage, mal.health);
            Assert.Equal("Health -" + first.damage, game.inflictedDamage[0].text);

            // rocks to the right lower the health of the next one until it drops candy
            game.enemyTimer = 9.99;
            while (game.enemyList.Count == 0)
                yield return null;
            Enemy target = game.enemyList[0];
            game.enemyList.Clear();
            game.enemyList.Add(target);
            target.location = mal.pos + new Vector2(300, 15);
            // With health at 2, the first hit can be seen taking it to 1 before the next one ends
            // it.
            target.health = 2;
            game.enemyTimer = -100;
            pad.RightStick(1, 0);
            pad.RightTrigger(1);
            while (target.health == 2)
                yield return null;
            Assert.Equal(1, target.health);
            Vector2 stood = target.enemyPos;
            // stood follows the target until it leaves the list, and its candy must lie within 10
            // units of that last spot.
            while (game.enemyList.Count > 0)
            {
                stood = target.enemyPos;
                yield return null;
            }
            pad.RightTrigger(0);
            pad.RightStick(0, 0);
            // Health is unchanged since the first touch, so the target never reached the player.
            Assert.Equal(100 - first.damage, mal.health);
            Assert.Single(game.candyList);
            Assert.InRange(Vector2.Distance(game.candyList[0].candyPosition, stood), 0, 10);
        }

        [Fact]
        public void TouchingCandyAddsOne()
        {
            Play(Candy);
        }

        static IEnumerable<object> Candy(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            game.addCandy(game.mercutio.pos + new Vector2(5, 5), false);
            // Two updates are enough for a candy 5, 5 units from the player to be collected and
            // shown as Candy +1.
            yield return null;
            yield return null;
            Assert.Empty(game.candyList);
            Assert.Equal(1, game.mercutio.candyTotal);
            Assert.Equal("Candy +1", game.candyText[0].text);
        }

        [Fact]
        public void XAtALitPorchRingsTheBellForTenCandies()
        {
            Play(Doorbell);
        }

        static IEnumerable<object> Doorbell(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Assert.Equal(2, view.doorBells.Count);
            HouseEvent bell = view.doorBells[0];
            // the world placed so that the porch is 90 units to the right, then a step towards it
            game.hoodList[0].pos = game.mercutio.pos - (game.mercutio.map.MapToWorld(bell.point, true) - game.hoodList[0].pos) + new Vector2(90, 0);
            pad.Press(VirtualController.X);
            // Three frames with X held at 90 units drop nothing, so the bell is out of reach
            // there.
            foreach (object f in Frames(3)) yield return f;
            Assert.Empty(game.candyList);
            // Stepping right closes the gap until the held X rings the bell.
            pad.LeftStick(1, 0);
            while (game.candyList.Count == 0)
                yield return null;
            pad.LeftStick(0, 0);
            pad.Release(VirtualController.X);
            Assert.Equal(10, game.candyList.Count);
            // All ten candies home in on the player. The rung bell leaves doorBells, so one of the
            // two remains.
            Assert.All(game.candyList, c => Assert.True(c.homing));
            Assert.DoesNotContain(bell, view.doorBells);
            Assert.Single(view.doorBells);
            // The script ends only once all ten candies have reached the player.
            while (game.mercutio.candyTotal < 10)
                yield return null;
        }

        [Fact]
        public void PathFinderGoesAroundWallsAndKnowsWhenThereIsNoPath()
        {
            Play(PathFinding);
        }

        static IEnumerable<object> PathFinding(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            Map map = game.mercutio.map;
            // as Enemy.pathFind uses it
            PathFinder finder = new PathFinder();
            finder.Initialize(map);
            finder.LoadContent(game.Content);
            // the wall of column 164 stands between these two tiles
            map.startTile = new Point(160, 170);
            map.endTile = new Point(168, 170);
            finder.Reset();
            finder.IsSearching = true;
            // Each Update gets one TimeStep of elapsed time. The loop stops after 5000 steps or
            // once the status leaves Searching.
            for (int i = 0; i < 5000 && finder.SearchStatus == SearchStatus.Searching; i++)
                finder.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(finder.TimeStep)));
            Assert.Equal(SearchStatus.PathFound, finder.SearchStatus);
            List<Point> path = finder.FinalPath().ToList();
            Assert.Equal(map.StartTile, path.First());
            Assert.Equal(map.EndTile, path.Last());
            // A straight line from 160 to 168 would be 9 tiles, so more than 9 tiles means the
            // path went round the wall.
            Assert.True(path.Count > 9);
            for (int i = 1; i < path.Count; i++)
            {
                // Each step moves by exactly one tile, with no diagonals and no barrier tiles.
                Assert.Equal(1, Map.StepDistance(path[i - 1], path[i]));
                Assert.NotEqual(MapTileType.MapBarrier, map.mapTiles[path[i].X, path[i].Y]);
            }

            // walls all round the start: the end cannot be reached
            for (int x = 158; x <= 162; x++)
                for (int y = 168; y <= 172; y++)
                    if (x == 158 || x == 162 || y == 168 || y == 172)
                        map.mapTiles[x, y] = MapTileType.MapBarrier;
            // The ring from 158 to 162 surrounds the start at (160, 170) on every side, so the
            // search must run out of open tiles.
            finder.Reset();
            finder.IsSearching = true;
            for (int i = 0; i < 5000 && finder.SearchStatus == SearchStatus.Searching; i++)
                finder.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(finder.TimeStep)));
            Assert.Equal(SearchStatus.NoPath, finder.SearchStatus);
            Assert.Empty(finder.FinalPath());
            // The map is reloaded after the ring was written into mapTiles.
            map.ReloadMap();
            yield return null;
        }

        [Fact]
        public void BellsSpawnsAndFarEnemiesFollowTheirRules()
        {
            Play(Rules);
        }

        static IEnumerable<object> Rules(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;

            // bells: 2, 4, 3 and 3, each house once, none in the vendor house
            int[] counts = { 0, 2, 4, 3, 3, 0 };
            for (int quad = 1; quad <= 5; quad++)
            {
                game.mapQuad = quad;
                view.RandomizeBells();
                Assert.Equal(counts[quad], view.doorBells.Count);
                // As many distinct points as bells means no house got two.
                Assert.Equal(view.doorBells.Count, view.doorBells.Select(b => b.point).Distinct().Count());
            }
            // District 1 and its bells are set back for the rest of the script.
            game.mapQuad = 1;
            view.RandomizeBells();

            // spawn points: never within 650 units, wherever the player stands
            Vector2 start = game.hoodList[0].pos;
            // The distance from a spawn tile's centre to the player, in world units.
            System.Func<Point, float> distance = p => Vector2.Distance(game.mercutio.map.MapToWorld(p, true), game.mercutio.pos);
            // Each offset moves the world, so the player stands at a different spot in every
            // district.
            foreach (Vector2 offset in new[] { Vector2.Zero, new Vector2(-1500, -600), new Vector2(-3000, 300), new Vector2(-4200, -800) })
            {
                for (int quad = 1; quad <= 4; quad++)
                {
                    game.mapQuad = quad;
                    game.hoodList[0].pos = start + offset;
                    game.chooseSpawns();
                    Assert.Equal(2, game.closestSpawns.Count);
                    Assert.All(game.closestSpawns, p => Assert.True(distance(p) > 650));
                    // the two nearest of the points past 650 and nearer than map point (0,0), the last point of the list too
                    List<Point> nearest = game.allSpawns.Where(p => distance(p) > 650 && distance(p) < distance(Point.Zero))
                        .OrderBy(distance).Concat(new[] { Point.Zero, Point.Zero }).Take(2).ToList();
                    // The two Point.Zero entries pad the expected list when fewer than two points
                    // qualify.
                    Assert.Equal(nearest, game.closestSpawns);
                }
            }
            game.mapQuad = 1;
            game.hoodList[0].pos = start;
            yield return null;

            // an enemy more than 1200 units away is removed
            game.hoodList[0].pos += new Vector2(-600, -250);
            game.enemyTimer = 9.99;
            while (game.enemyList.Count == 0)
                yield return null;
            game.enemyTimer = -100;
            // 1250 is past the 1200 limit and 1150 is inside it. One update must remove only the
            // first of the five, leaving four with near among them.
            game.enemyList[0].location = game.mercutio.pos + new Vector2(1250, 0);
            game.enemyList[1].location = game.mercutio.pos + new Vector2(1150, 0);
            Enemy near = game.enemyList[1];
            yield return null;
            Assert.Equal(4, game.enemyList.Count);
            Assert.Contains(near, game.enemyList);
        }
    }
}
