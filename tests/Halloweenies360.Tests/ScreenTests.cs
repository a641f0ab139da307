/*
 * Drives the game through its screens with scripted controller input. Each test hands
 * GameDriver.Play an iterator that presses buttons and moves sticks on a VirtualController, yields
 * so the game can run, and checks the game's state between yields. Most scripts first reach the
 * menu or the game view through ToMenu or ToGameView. They then read private view fields such as
 * selected, isPaused and pauseSelect through Private. The save test runs two games over one
 * folder, so the second game reads the file the first one wrote when it quit from pause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Stubs;
using Xunit;
using static Halloweenies360.Tests.GameDriver;

namespace Halloweenies360.Tests
{
    /// <summary>
    /// The screens' jobs: sign in, menu, credits, quit, play, pause, save and load.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void StartSignsInThenOpensTheMenu()
        {
            Play(SignIn);
        }

        /// <summary>
        /// Start begins sign-in on the start screen. The script waits until one gamer is signed in
        /// while StartView is still current, then waits for the menu.
        /// </summary>
        static IEnumerable<object> SignIn(Game1 game, VirtualController pad)
        {
            pad.Press(VirtualController.Start);
            while (Gamer.SignedInGamers.Count == 0)
                yield return null;
            Assert.IsType<StartView>(game.currentView);
            Assert.Equal(PlayerIndex.One, Gamer.SignedInGamers[0].PlayerIndex);
            while (!(game.currentView is MenuView))
                yield return null;
            // Right after the menu opens, Global.SaveDevice is still null. Two updates later it
            // must be the game's own device and report ready.
            Assert.Null(Global.SaveDevice);
            yield return null;
            yield return null;
            Assert.Same(game.saveDevice, Global.SaveDevice);
            Assert.True(Global.SaveDevice.IsReady);
            Assert.Single(Gamer.SignedInGamers);
        }

        [Fact]
        public void CreditsOpenFromTheMenuAndBClosesThem()
        {
            Play(Credits);
        }

        static IEnumerable<object> Credits(Game1 game, VirtualController pad)
        {
            foreach (object f in ToMenu(game, pad)) yield return f;
            // Holding right for 60 frames raises the float selection. Rounded, it must be entry 2,
            // which A opens as the credits.
            pad.LeftStick(1, 0);
            foreach (object f in Frames(60)) yield return f;
            pad.LeftStick(0, 0);
            Assert.Equal(2, Math.Round(Private<float>(game.currentView, "selected")));
            pad.Press(VirtualController.A);
            yield return null;
            Assert.IsType<CreditsView>(game.currentView);
            // A is let go before B is pressed, so only B is held on the next update, and that
            // update returns to the menu.
            pad.Release(VirtualController.A);
            pad.Press(VirtualController.B);
            yield return null;
            Assert.IsType<MenuView>(game.currentView);
        }

        [Fact]
        public void QuitOnTheMenuEndsTheGame()
        {
            // Run returns only if the game exits itself: the script never ends
            Play(Quit);
        }

        /// <summary>
        /// Waits 50 frames, then holds right and presses A as soon as selected passes 0.9. The
        /// endless loop below keeps the script from ever finishing on its own.
        /// </summary>
        static IEnumerable<object> Quit(Game1 game, VirtualController pad)
        {
            foreach (object f in ToMenu(game, pad)) yield return f;
            foreach (object f in Frames(50)) yield return f;
            pad.LeftStick(1, 0);
            // Polling every update means A is pressed on the first frame the selection reaches the
            // quit entry.
            while (Private<float>(game.currentView, "selected") < 0.9f)
                yield return null;
            pad.LeftStick(0, 0);
            pad.Press(VirtualController.A);
            while (true)
                yield return null;
        }

        [Fact]
        public void PlayLoadsDistrictOneWithTheStartingValues()
        {
            Play(PlayDistrictOne);
        }

        /// <summary>
        /// A stays held from the menu into the game view. The asserts then compare district 1
        /// against the values a game without a save file starts with.
        /// </summary>
        static IEnumerable<object> PlayDistrictOne(Game1 game, VirtualController pad)
        {
            foreach (object f in ToMenu(game, pad)) yield return f;
            // the menu ignores A until its timer passes 0.5, about 51 updates
            pad.Press(VirtualController.A);
            // Forty frames is below the roughly 51 updates the timer needs, so the view must still
            // be MenuView here.
            foreach (object f in Frames(40)) yield return f;
            Assert.IsType<MenuView>(game.currentView);
            // Polls until the held A is finally accepted and isLoading turns true.
            while (!Private<bool>(game.currentView, "isLoading"))
                yield return null;
            // the district loads on the update after Draw has shown the loading screen
            MenuView menu = (MenuView)game.currentView;
            // The menu is kept in a local first, because after this update currentView is the
            // GameView while onLoad is still read from the menu.
            yield return null;
            Assert.True(Private<bool>(menu, "onLoad"));
            Assert.IsType<GameView>(game.currentView);
            Assert.Equal(1, game.mapQuad);
            Assert.Equal(1, game.spawn);
            // hoodList[0].pos is the world offset that the world tests move and compare.
            Assert.Equal(16, game.hoodList.Count);
            Assert.Equal(new Vector2(-1837, -2377), game.hoodList[0].pos);
            Assert.Equal("PlayingLoop", MediaPlayer.Queue.ActiveSong.Name);
            Assert.StartsWith("Use both Analog Sticks", ((GameView)game.currentView).dialog[0].message);
            // no save file: the player keeps its starting values
            Assert.Equal(100, game.mercutio.health);
            Assert.Equal(100, game.mercutio.slingAmmo);
            Assert.Equal(0, game.mercutio.candyTotal);
            Assert.True(game.mercutio.quests.haveSlingshot);
            Assert.False(game.mercutio.quests.haveNoodle);
        }

        [Fact]
        public void StartPausesAndTheChoiceStaysWithinResumeAndQuit()
        {
            Play(Pause);
        }

        static IEnumerable<object> Pause(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            pad.Press(VirtualController.Start);
            yield return null;
            pad.Release(VirtualController.Start);
            Assert.True(Private<bool>(view, "isPaused"));
            // the world stands still, and the stick only moves the choice
            Vector2 before = game.hoodList[0].pos;
            // Up cannot take the choice below 0: after 30 frames of up, pauseSelect is still
            // exactly 0 and the world has not moved.
            pad.LeftStick(0, 1);
            foreach (object f in Frames(30)) yield return f;
            Assert.Equal(before, game.hoodList[0].pos);
            Assert.Equal(0f, Private<float>(view, "pauseSelect"));
            pad.LeftStick(0, -1);
            foreach (object f in Frames(60)) yield return f;
            // Sixty frames of down carry pauseSelect past 0.5 but never to 2. The choice is held
            // within its range however long the stick is held.
            float choice = Private<float>(view, "pauseSelect");
            Assert.InRange(choice, 0.5f, 2f);
            Assert.NotEqual(2f, choice);
            Assert.Equal(before, game.hoodList[0].pos);
            // back to Resume; A resumes
            pad.LeftStick(0, 1);
            foreach (object f in Frames(60)) yield return f;
            pad.LeftStick(0, 0);
            pad.Press(VirtualController.A);
            yield return null;
            pad.Release(VirtualController.A);
            Assert.False(Private<bool>(view, "isPaused"));
            // B resumes too
            pad.Press(VirtualController.Start);
            yield return null;
            pad.Release(VirtualController.Start);
            pad.Press(VirtualController.B);
            yield return null;
            pad.Release(VirtualController.B);
            Assert.False(Private<bool>(view, "isPaused"));
            // Five frames of stick after both resumes must move the world offset, showing that
            // play goes on again.
            pad.LeftStick(1, 0);
            foreach (object f in Frames(5)) yield return f;
            pad.LeftStick(0, 0);
            Assert.NotEqual(before, game.hoodList[0].pos);
        }

        [Fact]
        public void QuitFromPauseSavesAndANewGameLoadsIt()
        {
            // Each run gets a new folder, so the file read back can only come from this run's
            // save.
            string folder = NewFolder();
            Play(SaveAndQuit, folder);
            // Of the fifteen lines, 99 is the ammo left after one rock and 37 is the candy total
            // the script set.
            string[] lines = File.ReadAllLines(Path.Combine(folder, Global.containerName, Global.fileName_options));
            Assert.Equal(new[] { "100", "99", "100", "100", "10", "37", "False", "True", "False", "False", "False", "True", "True", "False", "False" }, lines);

            // A second game on the same folder only reaches the game view, so the values below can
            // only come from loading that file.
            Game1 second = Play(ToGameView, folder);
            Assert.Equal(99, second.mercutio.slingAmmo);
            Assert.Equal(37, second.mercutio.candyTotal);
            Assert.True(second.mercutio.quests.haveNoodle);
            Assert.True(second.boss1Complete);
            Assert.False(second.boss2Complete);
        }

        /// <summary>
        /// Changes a few values, then quits through the pause menu, which writes the save and
        /// returns to the menu.
        /// </summary>
        static IEnumerable<object> SaveAndQuit(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            // one rock spends one from 100
            pad.RightTrigger(1);
            // The trigger is released on the first update where ammo has changed, so the saved
            // ammo is 99.
            while (game.mercutio.slingAmmo == 100)
                yield return null;
            pad.RightTrigger(0);
            game.mercutio.candyTotal = 37;
            game.mercutio.quests.haveNoodle = true;
            game.boss1Complete = true;
            pad.Press(VirtualController.Start);
            yield return null;
            pad.Release(VirtualController.Start);
            // Twenty frames of down move the pause choice to its last entry, where A saves and
            // opens the menu.
            pad.LeftStick(0, -1);
            foreach (object f in Frames(20)) yield return f;
            pad.LeftStick(0, 0);
            pad.Press(VirtualController.A);
            yield return null;
            pad.Release(VirtualController.A);
            Assert.IsType<MenuView>(game.currentView);
        }
    
        [Fact]
        public void TheGameIsATrialThatAsksForPurchaseAtTheGatedExits()
        {
            Play(TrialExit);
        }

        /// <summary>
        /// In trial mode, a gated exit keeps the player in the current district and pauses on a
        /// purchase dialog.
        /// </summary>
        static IEnumerable<object> TrialExit(Game1 game, VirtualController pad)
        {
            foreach (object f in ToGameView(game, pad)) yield return f;
            GameView view = (GameView)game.currentView;
            Assert.True(Guide.IsTrialMode);
            // district 1's road to district 4
            foreach (object f in Travel(game, pad, new Vector2(-150, 300))) yield return f;
            Assert.Equal(1, game.mapQuad);
            Assert.StartsWith("You must purchase Halloweenies", view.dialog[0].message);
            Assert.True(Private<bool>(view, "isPaused"));
        }
    }
}
