/*
 * Plays the game through GameDriver.Play, one test per script: each [Fact] passes a static
 * iterator that Play runs one yielded frame at a time, and each script joins helpers such as
 * ToGameView, Travel, Tap and Frames by yielding their frames as its own. Scripts set game fields
 * such as hoodList[0].pos, quests, candyTotal or enemyTimer, then work the virtual controller and
 * assert on what the game's update did with both. Nothing on game.mercutio or the views is touched
 * until ToGameView has reached the GameView. Play turns trial mode on, so scripts that need the
 * full game set Guide.SimulateTrialMode to false themselves.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Stubs;
using Xunit;
using static Halloweenies360.Tests.GameDriver;

namespace Halloweenies360.Tests
{
    /// <summary>
    /// Weapons, districts, shops, bosses and game over. Tests that reach what only the full game
    /// offers set full mode themselves.
    /// </summary>
    public class AdventureTests
    {
        /// <summary>
        /// Puts the world so that a vendor's tile is 50 units to the player's left.
        /// </summary>
        static void StandBeside(Game1 game, Point vendor)
        {
            Player mal = game.mercutio;
            // The position is computed from the vendor tile's world position less hoodList[0].pos,
            // the player's position and a 50-unit shift on x. It reads MapToWorld before the move,
            // so this only lands right if MapToWorld moves by the same amount as hoodList[0].pos.
            game.hoodList[0].pos = mal.pos - (mal.map.MapToWorld(vendor, true) - game.hoodList[0].pos) + new Vector2(50, 0);
        }

        static IEnumerable<object> ToVendorHouse(Game1 game, VirtualController pad)
        {
            // Two exits in a row: (600, -2000) leads from district 1 to 2, then (-4700, -200) from
            // 2 into the vendor house, map 5, which Districts also checks.
            foreach (object f in ToGameView(game, pad)) yield return f;
            foreach (object f in Travel(game, pad, new Vector2(600, -2000))) yield return f;
            foreach (object f in Travel(game, pad, new Vector2(-4700, -200))) yield return f;
            Assert.Equal(5, game.mapQuad);
        }

        [Fact]
        public void TriggerFiresAndBumpersSwitchBetweenOwnedWeapons()
        {
            Play(Weapons);
        }

        static IEnumerable<object> Weapons(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            Player mal = game.mercutio;
            game.enemyTimer = -1000;
            pad.RightStick(1, 0);
            pad.RightTrigger(1);
            // Holds the trigger until the first shot spends a rock, however many frames the game
            // needs to fire.
            while (mal.slingAmmo == 100)
                yield return null;
            pad.RightTrigger(0);
            yield return null;
            Assert.IsType<Rock>(game.bulletList.Last());
            // The HUD ammo text should show one rock spent from 100.
            Assert.Equal("99", game.ammo);

            mal.quests.haveBoomstick = true;
            mal.quests.haveRubberband = true;
            mal.quests.havePaintball = true;
            // RB: boomstick, rubber band, (no noodle, no paddleball) paintball, slingshot
            var forward = new (int weapon, Microsoft.Xna.Framework.Graphics.Texture2D hud)[] {
                (1, game.boomhud), (2, game.rubberhud), (5, game.painthud), (0, game.slinghud) };
            // Weapons 3 (noodle) and 4 (paddleball) are not owned, so RB steps 1, 2, 5 and wraps
            // to 0, with the HUD texture switching along.
            foreach (var step in forward)
            {
                foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
                Assert.Equal(step.weapon, mal.currentWeapon);
                Assert.Same(step.hud, game.currentHudWeapon);
            }
            // From the slingshot LB goes back to 5 and then to 2, skipping the two weapons not
            // owned.
            foreach (object f in Tap(pad, VirtualController.LeftShoulder)) yield return f;
            Assert.Equal(5, mal.currentWeapon);
            foreach (object f in Tap(pad, VirtualController.LeftShoulder)) yield return f;
            Assert.Equal(2, mal.currentWeapon);
            // without the paintball gun LB goes from the slingshot round to the rubber band
            mal.quests.havePaintball = false;
            // With only weapons 0 to 2 owned, LB steps 2 to 1 to 0 and wraps to 2, as the comment
            // above says.
            foreach (int weapon in new[] { 1, 0, 2 })
            {
                foreach (object f in Tap(pad, VirtualController.LeftShoulder)) yield return f;
                Assert.Equal(weapon, mal.currentWeapon);
            }
            Assert.Same(game.rubberhud, game.currentHudWeapon);
            // Paintball is owned again, so the next RB tap below moves from the rubber band (2) to
            // it (5).
            mal.quests.havePaintball = true;

            // rubber band, then paintball, each spend one
            pad.RightTrigger(1);
            // Weapon 2 is current here, so holding the trigger until rubberAmmo drops shows it
            // fires rubber bands.
            while (mal.rubberAmmo == 100)
                yield return null;
            pad.RightTrigger(0);
            Assert.IsType<RubberBand>(game.bulletList.Last());
            foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            pad.RightTrigger(1);
            while (mal.PaintAmmo == 100)
                yield return null;
            pad.RightTrigger(0);
            Assert.IsType<Paintball>(game.bulletList.Last());

            // one boomstick use is a burst of ten candles for one stick
            foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            Assert.Equal(1, mal.currentWeapon);
            // A set, because candles stay in bulletList for several frames; collecting over 70
            // frames counts each distinct candle once.
            HashSet<Bullet> candles = new HashSet<Bullet>();
            pad.RightTrigger(1);
            yield return null;
            pad.RightTrigger(0);
            for (int i = 0; i < 70; i++)
            {
                candles.UnionWith(game.bulletList.OfType<RomanCandle>());
                yield return null;
            }
            // A trigger held for a single frame leaves boomAmmo at 9 yet produces ten distinct
            // candles.
            Assert.Equal(9, mal.boomAmmo);
            Assert.Equal(10, candles.Count);

            // noodle and paddleball throw back enemies within 100 units
            mal.quests.haveNoodle = true;
            mal.quests.havePaddleball = true;
            // Sets the timer just short of a spawn and waits for the first enemy.
            game.enemyTimer = 9.99;
            while (game.enemyList.Count == 0)
                yield return null;
            // Stops further spawns and keeps only that one enemy, so the knock-back check below
            // measures only it.
            game.enemyTimer = -1000;
            Enemy enemy = game.enemyList[0];
            game.enemyList.Clear();
            game.enemyList.Add(enemy);
            // With the noodle now owned, two RB taps go 1 to 2 to 3.
            foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            Assert.Equal(3, mal.currentWeapon);
            // Each round checks the current weapon, fires once at an enemy 60 units away and then
            // taps RB, so the loop visits 3 and then 4 and leaves weapon 5 selected.
            foreach (int weapon in new[] { 3, 4 })
            {
                Assert.Equal(weapon, mal.currentWeapon);
                // Stamina is reset before each swing so the spend is measured from the same width.
                game.staminaWidth = 246;
                enemy.location = mal.pos + new Vector2(60, 0);
                pad.RightTrigger(1);
                yield return null;
                pad.RightTrigger(0);
                Assert.InRange(Vector2.Distance(enemy.location, mal.pos), 100, 200);
                // The noodle costs 20 stamina and the paddleball 40; the range allows one unit
                // over, so 226 or 227 passes for the noodle.
                Assert.InRange(game.staminaWidth, 246 - (weapon == 3 ? 20 : 40), 246 - (weapon == 3 ? 20 : 40) + 1);
                foreach (object f in Tap(pad, VirtualController.RightShoulder)) yield return f;
            }
        }

        [Fact]
        public void ExitZonesLoadTheNextDistrictAndTheVendorHouse()
        {
            Play(Districts);
        }

        static IEnumerable<object> Districts(Game1 game, VirtualController pad)
        {
            // Set before the game starts so districts 3 and 4 below are open.
            Guide.SimulateTrialMode = false;
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Map map = game.mercutio.map;
            // standing in the zone without X loads nothing
            game.hoodList[0].pos = new Vector2(600, -2000);
            // Three frames standing in the exit zone with X released must leave map 1 loaded and
            // the view's toggleTran set.
            foreach (object f in Frames(3)) yield return f;
            Assert.Equal(1, game.mapQuad);
            Assert.True(view.toggleTran);

            foreach (object f in Travel(game, pad, new Vector2(600, -2000))) yield return f;
            Assert.Equal(2, game.mapQuad);
            // spawn holds the district before the point and the entry number after it, so 2.1 is
            // district 2 by its first entry.
            Assert.Equal(2.1, game.spawn);
            Assert.Equal(16, game.hoodList.Count);
            Assert.Equal(new Vector2(-5620, -2040), game.hoodList[0].pos);
            Assert.Equal(4, view.doorBells.Count);
            Assert.Contains(new Point(120, 100), game.mercutio.barrierPoints);
            Assert.DoesNotContain(new Point(164, 170), game.mercutio.barrierPoints);
            // A barrier point listed for the player is also marked as a MapBarrier tile in the
            // map.
            Assert.Equal(MapTileType.MapBarrier, map.mapTiles[120, 100]);

            foreach (object f in Travel(game, pad, new Vector2(-4700, -200))) yield return f;
            Assert.Equal(5, game.mapQuad);
            Assert.Equal(5.1, game.spawn);
            // The vendor house has a single hood piece, no door bells and no barriers.
            Assert.Single(game.hoodList);
            Assert.Empty(view.doorBells);
            Assert.Empty(game.mercutio.barrierPoints);

            foreach (object f in Travel(game, pad, new Vector2(0, -320))) yield return f;
            Assert.Equal(2, game.mapQuad);
            // Leaving the vendor house puts the player back in district 2, at entry 3, not at
            // entry 1.
            Assert.Equal(2.3, game.spawn);

            // in full mode the gated roads load
            foreach (object f in Travel(game, pad, new Vector2(-150, 300))) yield return f;
            Assert.Equal(3, game.mapQuad);
            Assert.Equal(3.1, game.spawn);
            Assert.Equal(3, view.doorBells.Count);
            // District 3's barriers fill tiles as district 2's did.
            Assert.Equal(MapTileType.MapBarrier, map.mapTiles[200, 100]);

            foreach (object f in Travel(game, pad, new Vector2(-5700, -2000))) yield return f;
            Assert.Equal(4, game.mapQuad);
            Assert.Equal(4.1, game.spawn);
            Assert.Contains(new Point(300, 100), game.mercutio.barrierPoints);
        }

        [Fact]
        public void RussellSellsAmmoForCandy()
        {
            Play(AmmoShop);
        }

        static IEnumerable<object> AmmoShop(Game1 game, VirtualController pad)
        {
            foreach (object f in ToVendorHouse(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Player mal = game.mercutio;
            // Russell stands at tile (25, 15)
            StandBeside(game, new Point(25, 15));
            foreach (object f in Tap(pad, VirtualController.X)) yield return f;
            Assert.True(game.talkingRuss);
            mal.candyTotal = 15;
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            // Row 0 gives 50 rocks for 10 candy: 15 candy leaves 5 and slingAmmo goes from 100 to
            // 150.
            Assert.Equal(150, mal.slingAmmo);
            Assert.Equal(5, mal.candyTotal);
            Assert.Equal("Russell: That's the stuff!", view.dialog[0].message);
            // With 5 candy left a second buy changes nothing and only sets the refusal line.
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.Equal(150, mal.slingAmmo);
            Assert.Equal("Russell: You don't have enough for that!", view.dialog[0].message);
            // rubber bands for a weapon not owned
            mal.candyTotal = 50;
            // Row 1 is rubber bands, which the player does not own yet, so the buy is refused even
            // with 50 candy.
            game.itemSelected = 1;
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.Equal(100, mal.rubberAmmo);
            Assert.Equal("Russell: You don't have that item yet!", view.dialog[0].message);
            // the stick moves to the boomstick row, which gives 5 sticks
            mal.quests.haveBoomstick = true;
            // A stick pushed down moves itemSelected, a float, in steps; rounding waits until it
            // sits on row 2.
            pad.LeftStick(0, -1);
            while (System.Math.Round(game.itemSelected) != 2)
                yield return null;
            pad.LeftStick(0, 0);
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            // Row 2 adds 5 sticks for 10 candy: boomAmmo 10 to 15 and candy 50 to 40.
            Assert.Equal(15, mal.boomAmmo);
            Assert.Equal(40, mal.candyTotal);
            // B closes Russell's shop.
            foreach (object f in Tap(pad, VirtualController.B)) yield return f;
            Assert.False(game.talkingRuss);
        }

        [Fact]
        public void TheBrothersSellWeaponsOnlyInTheFullGame()
        {
            Play(WeaponShop);
        }

        static IEnumerable<object> WeaponShop(Game1 game, VirtualController pad)
        {
            foreach (object f in ToVendorHouse(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Player mal = game.mercutio;
            mal.candyTotal = 60;
            // the brothers stand at tile (61, 15)
            StandBeside(game, new Point(61, 15));
            // Play started the game in trial mode, so X at the brothers only sets the purchase
            // message.
            foreach (object f in Tap(pad, VirtualController.X)) yield return f;
            Assert.False(game.talkingBros);
            Assert.StartsWith("You need to purchase Halloweenies", view.dialog[0].message);

            // Full mode is set mid-game, and the next X opens the shop.
            Guide.SimulateTrialMode = false;
            foreach (object f in Tap(pad, VirtualController.X)) yield return f;
            Assert.True(game.talkingBros);
            // Row 0 is the rubber band, priced 60, so the 60 candy set above is spent to 0.
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.True(mal.quests.haveRubberband);
            Assert.Equal(0, mal.candyTotal);
            Assert.Equal("Nathan: Pleasure doing business!", view.dialog[0].message);
            mal.candyTotal = 100;
            // Buying an owned weapon again keeps the candy and gives the owned message.
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.Equal(100, mal.candyTotal);
            Assert.Equal("Ryan: You already have that dude!", view.dialog[0].message);
            // the paintball gun, last row, for more than was left
            mal.candyTotal = 99;
            // Row 4, the paintball gun, costs 100, so 99 candy is refused.
            game.itemSelected = 4;
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.False(mal.quests.havePaintball);
            Assert.Equal("Nathan: You don't have enough for that!", view.dialog[0].message);
            foreach (object f in Tap(pad, VirtualController.B)) yield return f;
            Assert.False(game.talkingBros);
        }

        [Fact]
        public void ShopPricesWrapsAndHeldButtonFollowTheirRules()
        {
            Play(ShopRules);
        }

        static IEnumerable<object> ShopRules(Game1 game, VirtualController pad)
        {
            Guide.SimulateTrialMode = false;
            foreach (object f in ToVendorHouse(game, pad)) yield return f;
            Player mal = game.mercutio;
            Quests q = mal.quests;
            StandBeside(game, new Point(61, 15));
            foreach (object f in Tap(pad, VirtualController.X)) yield return f;
            Assert.True(game.talkingBros);
            // row, too little, just enough, owned
            var weapons = new (int row, int tooLittle, int enough, System.Func<bool> owned)[] {
                (0, 59, 60, () => q.haveRubberband), (1, 49, 50, () => q.haveNoodle), (2, 29, 30, () => q.havePaddleball),
                (3, 79, 80, () => q.haveBoomstick), (4, 99, 100, () => q.havePaintball) };
            // Prices by row, so w.row indexes both this array and the game's shop list.
            int[] prices = { 60, 50, 30, 80, 100 };
            // Each row is tried one under its price, which must buy nothing, and then at its exact
            // price, which must buy the weapon and leave 0.
            foreach (var w in weapons)
            {
                game.itemSelected = w.row;
                mal.candyTotal = w.tooLittle;
                foreach (object f in Tap(pad, VirtualController.A)) yield return f;
                Assert.False(w.owned());
                Assert.Equal(w.tooLittle, mal.candyTotal);
                mal.candyTotal = w.enough;
                foreach (object f in Tap(pad, VirtualController.A)) yield return f;
                Assert.True(w.owned());
                Assert.Equal(w.enough - prices[w.row], mal.candyTotal);
            }
            // the weapon list wraps at row 4
            game.itemSelected = 0;
            // One frame with the stick up from row 0 wraps to the last weapon row, 4.
            pad.LeftStick(0, 1);
            yield return null;
            pad.LeftStick(0, 0);
            yield return null;
            Assert.Equal(4f, game.itemSelected);
            foreach (object f in Tap(pad, VirtualController.B)) yield return f;

            StandBeside(game, new Point(25, 15));
            foreach (object f in Tap(pad, VirtualController.X)) yield return f;
            Assert.True(game.talkingRuss);
            // ammo costs 10, and 10 is enough
            mal.candyTotal = 9;
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.Equal(100, mal.slingAmmo);
            // holding A buys once
            mal.candyTotal = 30;
            // A held for 20 frames must spend 10 candy once: 30 becomes 20 and slingAmmo becomes
            // 150.
            pad.Press(VirtualController.A);
            foreach (object f in Frames(20)) yield return f;
            pad.Release(VirtualController.A);
            yield return null;
            Assert.Equal(150, mal.slingAmmo);
            Assert.Equal(20, mal.candyTotal);
            // Exactly 10 candy buys: 150 becomes 200 rocks and 0 candy.
            mal.candyTotal = 10;
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.Equal(200, mal.slingAmmo);
            Assert.Equal(0, mal.candyTotal);
            // the ammo list wraps at row 3
            game.itemSelected = 0;
            // The ammo list wraps from row 0 up to row 3, one row short of the weapon list.
            pad.LeftStick(0, 1);
            yield return null;
            pad.LeftStick(0, 0);
            yield return null;
            Assert.Equal(3f, game.itemSelected);
        }

        [Fact]
        public void BossesFightInTheirZonesAndTheLastOneWinsTheGame()
        {
            // The boss fights need more frames than Play's default of 3000.
            Play(Bosses, maxFrames: 6000);
        }

        static IEnumerable<object> Shoot(Game1 game, VirtualController pad, Vector2 at, System.Func<bool> until)
        {
            // Aims from the player to the target, then negates y, since the stick's y is positive
            // when pushed up.
            Vector2 aim = Vector2.Normalize(at - game.mercutio.pos);
            pad.RightStick(aim.X, -aim.Y);
            pad.RightTrigger(1);
            // Fires until the given condition holds, checked once a frame, then lets go and gives
            // the game one frame.
            while (!until())
                yield return null;
            pad.RightTrigger(0);
            pad.RightStick(0, 0);
            yield return null;
        }

        static IEnumerable<object> Bosses(Game1 game, VirtualController pad)
        {
            Guide.SimulateTrialMode = false;
            foreach (object f in ToGameView(game, pad)) yield return f;
            Player mal = game.mercutio;
            BossEvents bosses = game.bossEvents;
            // District 1 to 2, then 2 to 3, where the first two bosses are.
            foreach (object f in Travel(game, pad, new Vector2(600, -2000))) yield return f;
            foreach (object f in Travel(game, pad, new Vector2(-150, 300))) yield return f;
            Assert.Equal(3, game.mapQuad);
            // No enemies spawn, and ammo is far above what the fights spend.
            game.enemyTimer = -100000;
            mal.slingAmmo = 1000;

            // boss 1: its bar, its rocks at 5 health a hit, and the player's rocks
            game.hoodList[0].pos = new Vector2(-1900, -2500);
            // One frame in the boss zone starts event 1, and the next frame sizes its health bar.
            yield return null;
            Assert.True(bosses.event1);
            yield return null;
            // The expected bar width is written as 7 times 25.
            Assert.Equal(7 * 25, bosses.healthbar1.Width);
            while (mal.health == 100)
                yield return null;
            // One boss rock takes 5 health and adds a floating "Health -5" text.
            Assert.Equal(95, mal.health);
            Assert.Equal("Health -5", game.inflictedDamage.Last().text);
            // The player's rocks must lower health1; the event must still run after the first
            // hits.
            foreach (object f in Shoot(game, pad, bosses.boss1Pos, () => bosses.health1 < 25)) yield return f;
            Assert.True(bosses.event1);
            // Health is cut to 2 so a few more hits beat the boss.
            bosses.health1 = 2;
            foreach (object f in Shoot(game, pad, bosses.boss1Pos, () => game.boss1Complete)) yield return f;
            Assert.False(bosses.event1);
            // Beating the boss ends event 1 and removes its bullets.
            Assert.Empty(bosses.enemyBullets);

            // the final boss does not come before boss 2 is beaten
            foreach (object f in Travel(game, pad, new Vector2(-5700, -2000))) yield return f;
            Assert.Equal(4, game.mapQuad);
            // Stands in district 4's final boss zone before boss 2 is beaten; three frames must
            // not start the final event.
            game.hoodList[0].pos = new Vector2(-3200, -500);
            foreach (object f in Frames(3)) yield return f;
            Assert.False(bosses.eventFinal);
            // Travel from district 4 through (600, -2000) goes back to district 3.
            foreach (object f in Travel(game, pad, new Vector2(600, -2000))) yield return f;
            Assert.Equal(3, game.mapQuad);

            game.hoodList[0].pos = new Vector2(-4800, -500);
            yield return null;
            Assert.True(bosses.event2);
            // Health 1 so one hit beats boss 2.
            bosses.health2 = 1;
            foreach (object f in Shoot(game, pad, bosses.boss2Pos, () => game.boss2Complete)) yield return f;

            foreach (object f in Travel(game, pad, new Vector2(-5700, -2000))) yield return f;
            game.hoodList[0].pos = new Vector2(-3200, -500);
            // With boss 2 beaten the same spot now starts the final event.
            yield return null;
            Assert.True(bosses.eventFinal);
            bosses.healthFinal = 1;
            foreach (object f in Shoot(game, pad, bosses.bossFinalPos, () => game.bossFinalComplete)) yield return f;
            GameView view = (GameView)game.currentView;
            // isWin and shownWin are private to GameView, so they are read by reflection.
            Assert.True(Private<bool>(view, "isWin"));
            foreach (object f in Tap(pad, VirtualController.B)) yield return f;
            Assert.False(Private<bool>(view, "isWin"));
            // B closes the win screen and leaves shownWin set.
            Assert.True(Private<bool>(view, "shownWin"));
        }

        [Fact]
        public void GameOverRestartsDistrictOneKeepingTheCandy()
        {
            Play(GameOver);
        }

        static IEnumerable<object> GameOver(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Player mal = game.mercutio;
            // Game over is tested from district 2, after candy, ammo and the noodle differ from
            // the start.
            foreach (object f in Travel(game, pad, new Vector2(600, -2000))) yield return f;
            mal.quests.haveNoodle = true;
            mal.slingAmmo = 40;
            mal.candyTotal = 12;
            mal.health = 3;
            // trick-or-treaters walk into the player until one hurts
            while (mal.health > 0)
            {
                // A timer of 100 makes an enemy spawn on the next update when none is on the map.
                if (game.enemyList.Count == 0)
                    game.enemyTimer = 100;
                foreach (Enemy e in game.enemyList)
                    e.location = mal.pos + new Vector2(15, 15);
                yield return null;
            }
            // One more frame, in which the game over and its sound flag are set.
            yield return null;
            Assert.True(game.isGameOver);
            Assert.True(Private<bool>(view, "gameOverSound"));
            // A restarts at district 1, entry 1, at the start position and with full health.
            foreach (object f in Tap(pad, VirtualController.A)) yield return f;
            Assert.False(game.isGameOver);
            Assert.Equal(1, game.mapQuad);
            Assert.Equal(1, game.spawn);
            Assert.Equal(new Vector2(-1837, -2377), game.hoodList[0].pos);
            Assert.Equal(100, mal.health);
            // The restart takes away weapons bought but keeps the slingshot, resets rocks to 100
            // and keeps the 12 candy.
            Assert.False(mal.quests.haveNoodle);
            Assert.True(mal.quests.haveSlingshot);
            Assert.Equal(100, mal.slingAmmo);
            Assert.Equal(12, mal.candyTotal);
        }
    }
}
