/*
 * Drives the main play screen. Update handles pausing, map transitions, doorbells, scrolling, the
 * player, enemy spawning and movement, bullets, candy, bosses, particles and the game-over check.
 * Draw paints the world in three sprite batches and then the HUD, shop menus and full-screen
 * overlays. Most of the data lives on the shared Game1 object (enemy, bullet, candy and particle
 * lists, the background tiles, the current map quadrant), and this view changes it directly. Map
 * changes need two frames: LevelChange flags a load, Draw shows the loading screen and sets
 * loadOn, and only then does a held X button swap content.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace Halloweenies360
{
    public class GameView : View
    {
        #region Fields

        /// <summary>
        /// True while the player is inside one of LevelChange's transition windows. It drives the X
        /// prompt in toggleInput. Once it goes false, drawLoading clears both loading flags.
        /// </summary>
        public bool toggleTran;
        /// <summary>
        /// True while the player is within 80 units of an active doorbell, as set by updateBells.
        /// It also brings up the X prompt.
        /// </summary>
        public bool toggleBell;
        /// <summary>
        /// Random source used only by RandomizeBells to choose which doorbell points are live.
        /// </summary>
        Random gen = new Random();
        /// <summary>
        /// Doorbell events for the current quadrant. RandomizeBells rebuilds them, updateBells
        /// updates and prunes them, and Draw paints them.
        /// </summary>
        public List<HouseEvent> doorBells = new List<HouseEvent>();
        /// <summary>
        /// Candidate doorbell points for quadrant 1; bells2 to bells4 hold those for quadrants 2 to
        /// 4. RandomizeBells empties and refills all four through loadbells, then removes the
        /// points it picks, so between calls they do not hold a full list.
        /// </summary>
        public List<Point> bells1;
        public List<Point> bells2;
        public List<Point> bells3;
        public List<Point> bells4;
        /// <summary>
        /// Latch for both shop menus. It is set when an A press is accepted and cleared only once A
        /// reads as released, so holding A buys one item rather than one per frame.
        /// </summary>
        bool buttonPressed;
        /// <summary>
        /// Set by Start, by the Guide opening, by a disconnected pad, or by a trial-mode block in
        /// LevelChange. While set, Update skips all gameplay and the shop menus ignore stick and
        /// button input.
        /// </summary>
        bool isPaused;
        /// <summary>
        /// Set when the final boss is beaten and the win screen has not yet been dismissed. While
        /// it holds, Update skips gameplay just as it does when paused.
        /// </summary>
        bool isWin;
        /// <summary>
        /// Local game-over state, mirrored onto mainGame.isGameOver and cleared when a button press
        /// restarts play.
        /// </summary>
        bool isGameOver;
        /// <summary>
        /// Raised by LevelChange when X is pressed inside a transition window. It tells drawLoading
        /// to paint the loading screen.
        /// </summary>
        bool isLoading;
        /// <summary>
        /// Raised by drawLoading only after the loading screen has been drawn. LevelChange needs it
        /// before it unloads and reloads content, so the loading screen is on screen before the
        /// swap.
        /// </summary>
        bool loadOn;
        /// <summary>
        /// Keeps checkForWin from reopening the win screen after it was dismissed, even though
        /// bossFinalComplete stays true.
        /// </summary>
        bool shownWin;
        /// <summary>
        /// Stick-driven cursor for the pause menu, clamped to 0..1 and rounded to pick a row: 0
        /// resumes, 1 quits to the menu.
        /// </summary>
        float pauseSelect;
        /// <summary>
        /// Grows by 0.01 on each HUD draw. Passing 6 releases the next of three hint messages and
        /// resets it to 0.
        /// </summary>
        float tellvendorTimer;
        /// <summary>
        /// Each of these three flags marks one timed hint as already shown, so each hint is queued
        /// only once.
        /// </summary>
        bool toldVendor;
        bool toldaboutVendor;
        bool tellPlot;
        /// <summary>
        /// Keeps the death sound to one play per game over instead of one per update while health
        /// stays at or below zero.
        /// </summary>
        bool gameOverSound;
        /// <summary>
        /// Result of the latest canPurchase call. Callers read it right after calling that method.
        /// </summary>
        bool gamerBuy;
        #endregion

        #region Message Struct

        /// <summary>
        /// One line of dialog in the text box. It is a struct, so changing an element of dialog
        /// means copying it out, editing the copy and storing it back, as updateDialog and
        /// drawDialog do.
        /// </summary>
        public struct Message
        {
            /// <summary>
            /// Full text to reveal; drawDialog reads it one character at a time by index.
            /// </summary>
            public string message;
            /// <summary>
            /// Time left on screen, reduced by elapsed game time in updateDialog; the entry is
            /// removed once it reaches zero.
            /// </summary>
            public TimeSpan displayTime;
            /// <summary>
            /// Index of the next character of message that drawDialog appends to drawnMessage.
            /// </summary>
            public int currentIndex;
            public Vector2 position;
            /// <summary>
            /// Text revealed so far, growing by one character per draw to give a typewriter effect.
            /// </summary>
            public string drawnMessage;
            public Color drawColor;

            /// <summary>
            /// A new message starts with nothing revealed: index 0 and an empty drawnMessage.
            /// </summary>
            public Message(string m, TimeSpan t, Vector2 p, Color c)
            {
                message = m;
                displayTime = t;
                currentIndex = 0;
                position = p;
                drawnMessage = string.Empty;
                drawColor = c;
            }
        }

        #endregion

        #region Shop Fields

        /// <summary>
        /// Messages currently in the text box. Most callers clear it before adding and place the
        /// new line at y = Count * 30 + 600, which after a Clear is y 600.
        /// </summary>
        public List<Message> dialog = new List<Message>();

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the game and the screen size, builds the four doorbell point lists and rolls the
        /// first set of live doorbells. mainGame must be assigned before RandomizeBells, because
        /// that method reads mainGame.mapQuad.
        /// </summary>
        public GameView(int width, int height, Game1 g)
        {
            mainGame = g;
            screenHeight = height;
            screenWidth = width;

            bells1 = new List<Point>();
            bells2 = new List<Point>();
            bells3 = new List<Point>();
            bells4 = new List<Point>();

            // Fills the point lists once here; RandomizeBells clears and refills them again before
            // picking.
            loadbells();

            RandomizeBells();

            // Controls hint shown for ten seconds. The list is still empty, so the line sits at y
            // 600.
            dialog.Add(new Message("Use both Analog Sticks to move. \n Right Trigger to fire. \n LB and RB to switch weapons.", TimeSpan.FromSeconds(10), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
        }

        #endregion

        #region Can GamerPurchase

        /// <summary>
        /// Scans the signed-in gamers and stops at the first one on the given controller whose
        /// privileges allow buying content, setting gamerBuy true. Each gamer checked before such a
        /// match sets it false.
        /// </summary>
        public void canPurchase(PlayerIndex controller)
        {
            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                if (gamer.PlayerIndex == controller && gamer.Privileges.AllowPurchaseContent)
                {
                    gamerBuy = true;
                    break;
                }
                gamerBuy = false;
            }
        }

        # endregion

        #region Win

        /// <summary>
        /// Draws the win screen over the frame while isWin holds. isWin turns on once the final
        /// boss is flagged complete and the screen has not been shown. A, Start or B then dismisses
        /// it and sets shownWin, so the condition cannot fire again. Draw calls this after the
        /// pause screen and before game over and loading.
        /// </summary>
        public void checkForWin(SpriteBatch sp)
        {
            if (mainGame.bossFinalComplete && !shownWin)
                isWin = true;

            if (isWin)
            {
                sp.Draw(mainGame.winScreen, Vector2.Zero, Color.White);

                // The pad state is read fresh for each button. Any of the three dismisses the
                // screen on the first draw it is held.
                if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(mainGame.p).Buttons.Start == ButtonState.Pressed
                    || GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
                {
                    shownWin = true;
                    isWin = false;
                }
            }

        }

        #endregion

        #region Gameover

        /// <summary>
        /// Detects death and restarts the run once a button is pressed on the game-over screen. A
        /// restart returns the player to quadrant 1, spawn 1, with 100 health. It also empties the
        /// boss bullets, clears the boss stage flags, takes away the five purchasable weapons,
        /// reloads the bottom-right content and tops slingshot ammo up to at least 100.
        /// </summary>
        public void checkForGameOver()
        {
            // Health at or below zero enters game over on every call; the sound flag below keeps
            // the death sound to one play.
            if (mainGame.mercutio.health <= 0)
            {
                isGameOver = true;
                mainGame.isGameOver = true;

                if (!gameOverSound)
                {
                    mainGame.soundfx.death.Play();
                    gameOverSound = true;
                }
            }

            if (isGameOver)
            {
                if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed
                    || GamePad.GetState(mainGame.p).Buttons.Start == ButtonState.Pressed
                    || GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
                {
                    // Removes enemy bullets from the end of the list back to the start, which
                    // leaves it empty.
                    for (int i = mainGame.bossEvents.enemyBullets.Count - 1; i >= 0; i--)
                    {
                        mainGame.bossEvents.enemyBullets.RemoveAt(i);
                    }
                    mainGame.bossEvents.event1 = false;
                    mainGame.bossEvents.event2 = false;
                    mainGame.bossEvents.eventFinal = false;
                    isGameOver = false;
                    mainGame.isGameOver = false;
                    gameOverSound = false;

                    // mapQuad is set before clearForLevelChange because that method re-rolls
                    // doorbells for whatever quadrant is current.
                    mainGame.mapQuad = 1;
                    mainGame.spawn = 1;
                    clearForLevelChange();

                    // Same unload, load and barrier-clear sequence that LevelChange uses when
                    // entering quadrant 1.
                    mainGame.unloadContent();
                    mainGame.LoadContentBottomRight();
                    mainGame.mercutio.barrierPoints.Clear();

                    // Health is restored here; without it the next call would still see health at
                    // or below zero and enter game over again at once.
                    mainGame.mercutio.health = 100;

                    // The five weapons sold in the weapon shop are lost on restart, while the
                    // slingshot flag is left as it was.
                    mainGame.mercutio.quests.haveBoomstick = false;
                    mainGame.mercutio.quests.haveNoodle = false;
                    mainGame.mercutio.quests.havePaddleball = false;
                    mainGame.mercutio.quests.havePaintball = false;
                    mainGame.mercutio.quests.haveRubberband = false;

                    // Slingshot ammo is raised to 100 if lower and kept if higher: 40 becomes 100,
                    // while 250 stays 250.
                    if (mainGame.mercutio.slingAmmo < 100)
                    {
                        mainGame.mercutio.slingAmmo = 100;
                    }
                }
            }
        }

        /// <summary>
        /// Paints the game-over screen over the frame; the restart input itself is read in
        /// checkForGameOver during Update.
        /// </summary>
        public void drawGameOver(SpriteBatch sp)
        {
            if (isGameOver)
                sp.Draw(mainGame.gameOverScreen, Vector2.Zero, Color.White);
        }

        #endregion

        #region Dialog

        /// <summary>
        /// Counts each message down by the frame's elapsed game time and drops the ones that have
        /// run out. For example, a 5 second message lasts about 300 updates at 60 updates per
        /// second. Nothing counts down while paused or on the win screen, because Update skips this
        /// call then.
        /// </summary>
        private void updateDialog(GameTime g)
        {
            if (dialog.Count > 0)
            {
                for (int i = 0; i < dialog.Count; i++)
                {
                    Message temp = dialog[i];
                    // temp is a copy of the struct; the new time only sticks once it is written
                    // back below.
                    temp.displayTime -= g.ElapsedGameTime;
                    // i steps back, so the message that moves up into slot i is counted too.
                    if (temp.displayTime <= TimeSpan.Zero)
                        dialog.RemoveAt(i--);

                    else
                        dialog[i] = temp;

                }
            }
        }

        /// <summary>
        /// Draws the text box and each message, appending one more character per call, so the
        /// reveal speed follows the draw rate rather than game time. The copy is stored back only
        /// while currentIndex is short of the last character. After that, each call shows the
        /// stored text plus the last character. Example: for "Hi" the first call shows "H", and the
        /// second and later calls show "Hi".
        /// </summary>
        private void drawDialog(SpriteBatch sp)
        {
            if (dialog.Count > 0)
            {
                // One text box at a fixed spot serves all queued messages; each message carries
                // its own text position.
                sp.Draw(mainGame.textBox, new Vector2(300, 590), Color.White);

                for (int i = 0; i < dialog.Count; i++)
                {
                    Message temp = dialog[i];
                    temp.drawnMessage += temp.message[temp.currentIndex];

                    sp.DrawString(mainGame.dialogFont, temp.drawnMessage, temp.position, temp.drawColor);

                    if (temp.currentIndex != temp.message.Length - 1)
                    {
                        temp.currentIndex += 1;
                        dialog[i] = temp;
                    }
                }
            }
        }
        #endregion

        #region Bell Load

        /// <summary>
        /// Fixed doorbell candidate points for quadrants 1 to 4, holding 5, 11, 7 and 7 points.
        /// RandomizeBells picks 2, 4, 3 and 3 from them, so a list must never shrink below its pick
        /// count.
        /// </summary>
        private void loadbells()
        {
            bells1.Add(new Point(139, 117));
            bells1.Add(new Point(40, 166));
            bells1.Add(new Point(109, 131));
            bells1.Add(new Point(34, 130));
            bells1.Add(new Point(8, 30));

            bells2.Add(new Point(387, 133));
            bells2.Add(new Point(339, 171));
            bells2.Add(new Point(336, 60));
            bells2.Add(new Point(265, 170));
            bells2.Add(new Point(235, 130));
            bells2.Add(new Point(164, 170));
            bells2.Add(new Point(88, 133));
            bells2.Add(new Point(65, 84));
            bells2.Add(new Point(109, 31));
            bells2.Add(new Point(213, 29));
            bells2.Add(new Point(69, 6));

            bells3.Add(new Point(35, 188));
            bells3.Add(new Point(68, 105));
            bells3.Add(new Point(59, 28));
            bells3.Add(new Point(134, 113));
            bells3.Add(new Point(220, 58));
            bells3.Add(new Point(233, 112));
            bells3.Add(new Point(287, 130));

            bells4.Add(new Point(9, 131));
            bells4.Add(new Point(87, 133));
            bells4.Add(new Point(191, 164));
            bells4.Add(new Point(238, 130));
            bells4.Add(new Point(233, 187));
            bells4.Add(new Point(383, 136));
            bells4.Add(new Point(381, 53));
        }

        #endregion

        #region Neighborhood

        /// <summary>
        /// Scrolls the tiled outdoor background. Every tile in hoodList is updated first, then
        /// tiles 1 to 15 are snapped to tile 0, overwriting any movement of their own. Tiles 0 to 3
        /// form a row 1600 apart on X, and tiles 4 to 7 a second row 1600 lower. Tiles 8 to 15
        /// repeat those two rows for the overlay layer. hoodList needs at least 16 entries.
        /// </summary>
        public void updateNeighborhood()
        {
            foreach (Background city in mainGame.hoodList)
            {
                city.update();
            }
            //mpx -1600
            for (int i = 1; i < 4; i++)
            {
                mainGame.hoodList[i].pos.Y = mainGame.hoodList[0].pos.Y;
                // Example: with tile 0 at (-200, -300), tile 2 lands at (3000, -300).
                mainGame.hoodList[i].pos.X = mainGame.hoodList[0].pos.X + (i * 1600);
            }
            //mpl -1600
            for (int i = 4; i < 8; i++)
            {
                mainGame.hoodList[i].pos.Y = mainGame.hoodList[0].pos.Y + 1600;
                // Example: with tile 0 at (-200, -300), tile 5 lands at (1400, 1300), the second
                // column of the lower row.
                mainGame.hoodList[i].pos.X = mainGame.hoodList[0].pos.X + ((i - 4) * 1600);
            }

            //bpx -1600
            for (int i = 8; i < 12; i++)
            {
                mainGame.hoodList[i].pos.Y = mainGame.hoodList[0].pos.Y;
                // Tiles 8 to 11 sit exactly on tiles 0 to 3.
                mainGame.hoodList[i].pos.X = mainGame.hoodList[0].pos.X + ((i - 8) * 1600);
            }
            //bpl -1600
            for (int i = 12; i < 16; i++)
            {
                mainGame.hoodList[i].pos.Y = mainGame.hoodList[0].pos.Y + 1600;
                // Tiles 12 to 15 sit exactly on tiles 4 to 7.
                mainGame.hoodList[i].pos.X = mainGame.hoodList[0].pos.X + ((i - 12) * 1600);
            }


        }

        /// <summary>
        /// Ground layer, tiles 0 to 7. Draw paints it first, before candy, particles and
        /// characters.
        /// </summary>
        public void drawNeighborhoodLayer1(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < 8; i++)
            {
                mainGame.hoodList[i].draw(spriteBatch);
            }
        }

        /// <summary>
        /// Tiles 8 to 15, drawn after the player, enemies, bullets and doorbells. Their textures
        /// therefore cover those sprites wherever they are not transparent.
        /// </summary>
        public void drawNeighborhoodLayer2(SpriteBatch spriteBatch)
        {
            for (int i = 8; i < 16; i++)
            {
                mainGame.hoodList[i].draw(spriteBatch);
            }
        }
        #endregion

        #region Pause Stuff

        /// <summary>
        /// Reads pause input at the start of each Update. Start pauses unless the game-over screen
        /// is up, and an open Guide or a disconnected pad also pauses. While paused, any stick tilt
        /// moves pauseSelect by 0.05 per update, B resumes, and A acts on the rounded choice.
        /// </summary>
        public void updatePause()
        {
            if (GamePad.GetState(mainGame.p).Buttons.Start == ButtonState.Pressed)
            {
                // On the game over screen Start restarts instead.
                if (!isPaused && !isGameOver)
                {
                    isPaused = true;
                }

            }
            // The empty branch does nothing. The else pauses whenever the Guide overlay is up or
            // the pad is disconnected, and it keeps doing so each update until both clear, so the
            // player cannot resume before then.
            if (!Guide.IsVisible && GamePad.GetState(mainGame.p).IsConnected)
            { }
            else
            {
                isPaused = true;
            }

            if (isPaused)
            {
                // Tilting up moves toward row 0 and tilting down toward row 1. A steady tilt takes
                // 20 updates to cross from 0 to 1, and the rounded choice flips near the midpoint.
                if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y > 0)
                {
                    pauseSelect -= 0.05f;
                }
                if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y < 0)
                {
                    pauseSelect += 0.05f;
                }
                if (pauseSelect < 0)
                {
                    pauseSelect = 0;
                }
                // Values above 1 snap back to 1. This keeps the rounded choice within the two rows
                // that drawPause underlines.
                if (pauseSelect > 1)
                {
                    pauseSelect = 1;
                }
                // Math.Round sends halves to the even number, so exactly 0.5 still counts as row
                // 0.
                double a = Math.Round(pauseSelect);

                if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && a == 0)
                {
                    isPaused = false;
                }

                if (GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
                {
                    isPaused = false;
                }

                // Quit to menu. The game is saved only if canPurchase reports that the gamer may
                // buy content. The map is then reset to quadrant 1, spawn 1, and the level
                // cleared. Finally gameplay content is unloaded, menu assets loaded, and
                // currentView replaced with a new 1280 by 720 MenuView.
                if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && a == 1)
                {
                    canPurchase(mainGame.p);
                    if (gamerBuy)
                    {
                        mainGame.saveGame();
                    }
                    // mapQuad is set first so that clearForLevelChange rolls doorbells for
                    // quadrant 1.
                    mainGame.mapQuad = 1;
                    mainGame.spawn = 1;
                    clearForLevelChange();

                    mainGame.unloadContent();
                    mainGame.mercutio.barrierPoints.Clear();

                    mainGame.LoadMenuAssets();
                    mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);
                }
            }

        }

        /// <summary>
        /// Draws the pause overlay and underlines the chosen row, at y 350 for resume or y 405 for
        /// quit, rounding the same way as updatePause.
        /// </summary>
        public void drawPause(SpriteBatch sp)
        {
            if (isPaused)
            {
                double a = Math.Round(pauseSelect);

                sp.Draw(mainGame.pauseScreen, Vector2.Zero, Color.White);

                if (a == 0)
                {
                    sp.Draw(mainGame.pauseUnderline, new Vector2(590, 350), Color.White);
                }

                if (a == 1)
                {
                    sp.Draw(mainGame.pauseUnderline, new Vector2(590, 405), Color.White);
                }
            }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Second half of the transition handshake. When LevelChange has set isLoading, this draws
        /// the loading screen and raises loadOn, so the next LevelChange call with X still held
        /// performs the swap. Once the player is outside every transition window, toggleTran is
        /// false and both flags reset, so a press made in a window that was then left does not
        /// carry over.
        /// </summary>
        public void drawLoading(SpriteBatch sp)
        {
            if (isLoading)
            {
                sp.Draw(mainGame.loadingScreen, Vector2.Zero, Color.White);
                loadOn = true;
            }

            if (!toggleTran)
            {
                isLoading = false;
                loadOn = false;
            }
        }


        #endregion

        #region Vendor Update

        /// <summary>
        /// Vendor house logic, called from Draw and only in quadrant 5, so it both paints the shops
        /// and reads their input. Within 100 units of map point (25, 15) the ammo shop is offered,
        /// and within 100 of (61, 15) the weapon shop. X opens a shop: it clears the dialog, posts
        /// a greeting, stops tile 0, resets itemSelected and sets the shop's talking flag. In trial
        /// mode the weapon shop posts a purchase notice instead and opens the marketplace or the
        /// sign-in pane.
        /// </summary>
        public void updateVendors(SpriteBatch sp)
        {
            // Because of the else-if, only one prompt shows, and the ammo shop wins when both
            // points are in range.
            if (Vector2.Distance(mainGame.mercutio.map.MapToWorld(new Point(25, 15), true), mainGame.mercutio.pos) < 100 && !mainGame.talkingRuss)
            {
                sp.Draw(mainGame.xButton, new Vector2(mainGame.mercutio.pos.X + 15, mainGame.mercutio.pos.Y - 32), Color.White);

                if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && !mainGame.talkingRuss)
                {
                    dialog.Clear();
                    dialog.Add(new Message("Russell: I have all your ammo needs \nfor just a small price Mal!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                    // Only tile 0's velocity is cleared; in quadrant 5 it is the only tile that
                    // Update moves and Draw paints.
                    mainGame.hoodList[0].vel = Vector2.Zero;
                    mainGame.talkingRuss = true;
                    mainGame.itemSelected = 0;
                }
            }
            else if (Vector2.Distance(mainGame.mercutio.map.MapToWorld(new Point(61, 15), true), mainGame.mercutio.pos) < 100 && !mainGame.talkingBros)
            {
                sp.Draw(mainGame.xButton, new Vector2(mainGame.mercutio.pos.X + 15, mainGame.mercutio.pos.Y - 32), Color.White);
                if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && !mainGame.talkingBros)
                {
                    if (!Guide.IsTrialMode)
                    {
                        dialog.Clear();
                        dialog.Add(new Message("Ryan: What can we get you Mal? \nNathan: We have some cool weapons.", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        mainGame.hoodList[0].vel = Vector2.Zero;
                        mainGame.talkingBros = true;
                        mainGame.itemSelected = 0;
                    }
                    else
                    {
                        dialog.Clear();
                        dialog.Add(new Message("You need to purchase Halloweenies \nin order to buy weapons!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        canPurchase(mainGame.p);
                        if (gamerBuy)
                        {
                            // The marketplace opens only when the Guide is not already up, and the
                            // catch covers the Guide becoming visible between the check and the
                            // call.
                            if (!Guide.IsVisible)
                            {
                                try
                                {
                                    Guide.ShowMarketplace(mainGame.p);
                                }
                                catch (GuideAlreadyVisibleException)
                                {

                                }
                            }
                        }
                        else
                        {
                            // Not allowed to buy: opens a single sign-in pane limited to online
                            // profiles.
                            Guide.ShowSignIn(1, true);
                        }
                    }
                }
            }

            // Ammo shop with four rows chosen by itemSelected rounded to 0..3; the selected row's
            // price text is white and the rest black. A purchase needs the matching weapon and at
            // least 10 candy. It costs 10 candy and adds 50 ammo, except row 2, which adds 5.
            if (mainGame.talkingRuss)
            {
                //slingshot: 50 ammo, 10 candy   320
                //paintball: 50 ammo, 10 candy   385
                //firecracker: 5 ammo, 10 candy  435
                //rubberband: 50 ammo, 10 candy  500

                sp.Draw(mainGame.vendorAmmo, new Vector2(340, 160), Color.White);

                // Halves round to even, so 1.5 selects row 2 and 2.5 also selects row 2.
                double selectVendor = Math.Round(mainGame.itemSelected); //0-3

                if (selectVendor == 0)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseSlingAmmo, new Vector2(620, 320), Color.White);
                }
                else
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseSlingAmmo, new Vector2(620, 320), Color.Black);
                }

                if (selectVendor == 1)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseRubberAmmo, new Vector2(620, 385), Color.White);
                }
                else
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseRubberAmmo, new Vector2(620, 385), Color.Black);
                }

                if (selectVendor == 2)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseBoomAmmo, new Vector2(620, 435), Color.White);
                }
                else
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchaseBoomAmmo, new Vector2(620, 435), Color.Black);
                }

                if (selectVendor == 3)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchasePaintAmmo, new Vector2(660, 500), Color.White);
                }
                else
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.purchasePaintAmmo, new Vector2(660, 500), Color.Black);
                }

                //ammo
                string sling = mainGame.mercutio.slingAmmo.ToString();
                // Each ammo count is drawn only when the matching weapon is owned, even though its
                // string is built either way.
                if (mainGame.mercutio.quests.haveSlingshot)
                {
                    sp.DrawString(mainGame.vendorFont, sling, new Vector2(400, 320), Color.White);
                }

                string rubber = mainGame.mercutio.rubberAmmo.ToString();
                if (mainGame.mercutio.quests.haveRubberband)
                {
                    sp.DrawString(mainGame.vendorFont, rubber, new Vector2(400, 385), Color.White);
                }

                string boom = mainGame.mercutio.boomAmmo.ToString();
                if (mainGame.mercutio.quests.haveBoomstick)
                {
                    sp.DrawString(mainGame.vendorFont, boom, new Vector2(400, 435), Color.White);
                }

                string paint = mainGame.mercutio.PaintAmmo.ToString();
                if (mainGame.mercutio.quests.havePaintball)
                {
                    sp.DrawString(mainGame.vendorFont, paint, new Vector2(400, 500), Color.White);
                }
                //ammo

                if (!isPaused)
                {
                    // Navigation freezes while paused. Any tilt moves the selection by 0.05 per
                    // draw, so a full row step takes about 20 draws.
                    if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y > 0)
                    {
                        mainGame.itemSelected -= 0.05f;
                    }

                    if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y < 0)
                    {
                        mainGame.itemSelected += 0.05f;
                    }

                    // Leaving the range wraps around: moving above row 0 jumps to row 3, and
                    // moving past row 3 jumps back to row 0.
                    if (mainGame.itemSelected < 0)
                    {
                        mainGame.itemSelected = 3;
                    }

                    if (mainGame.itemSelected > 3)
                    {
                        mainGame.itemSelected = 0;
                    }

                    // selectVendor was computed before this call's stick movement, so a purchase
                    // acts on the row drawn highlighted this frame.
                    if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && !buttonPressed)
                    {
                        buttonPressed = true;
                        // The row must match an owned weapon. Otherwise the final else says the
                        // item is not owned, and no candy is spent.
                        if (selectVendor == 0 && mainGame.mercutio.quests.haveSlingshot)
                        {
                            // Exactly 10 candy is enough. For example, 10 candy buys 50 slingshot
                            // ammo and leaves 0.
                            if (mainGame.mercutio.candyTotal >= 10)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: That's the stuff!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                                mainGame.mercutio.slingAmmo += 50; //50
                                mainGame.mercutio.candyTotal -= 10; //10
                            }
                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: You don't have enough for that!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));

                            }
                        }

                        else if (selectVendor == 1 && mainGame.mercutio.quests.haveRubberband)
                        {
                            if (mainGame.mercutio.candyTotal >= 10)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: That's the stuff!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                                mainGame.mercutio.rubberAmmo += 50; //50
                                mainGame.mercutio.candyTotal -= 10; //10
                            }
                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: You don't have enough for that!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));

                            }
                        }

                        else if (selectVendor == 2 && mainGame.mercutio.quests.haveBoomstick)
                        {
                            if (mainGame.mercutio.candyTotal >= 10)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: That's the stuff!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                                mainGame.mercutio.boomAmmo += 5; //5
                                mainGame.mercutio.candyTotal -= 10; //10
                            }
                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: You don't have enough for that!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));

                            }
                        }

                        else if (selectVendor == 3 && mainGame.mercutio.quests.havePaintball)
                        {
                            if (mainGame.mercutio.candyTotal >= 10)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: That's the stuff!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                                mainGame.mercutio.PaintAmmo += 50; //50
                                mainGame.mercutio.candyTotal -= 10; //10
                            }
                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Russell: You don't have enough for that!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));

                            }
                        }
                        else
                        {
                            dialog.Clear();
                            dialog.Add(new Message("Russell: You don't have that item yet!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        }
                    }

                    // Releasing A re-arms the latch, and the next purchase is possible only after
                    // that.
                    if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Released)
                    {
                        buttonPressed = false;
                    }

                    // B closes the ammo shop, read only while not paused.
                    if (GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
                    {
                        mainGame.talkingRuss = false;
                    }
                }
            }

            // Weapon shop with five rows chosen by itemSelected rounded to 0..4. An X marker is
            // drawn beside the highlighted row at y 300, 360, 410, 460 or 510, and that weapon's
            // description is drawn at a fixed spot. Prices are 60 for the rubber band, 50 noodle,
            // 30 paddleball, 80 boomstick and 100 paintball. A weapon already owned is refused
            // without charge.
            if (mainGame.talkingBros)
            {
                sp.Draw(mainGame.vendorWeapons, new Vector2(340, 160), Color.White);
                double selectBro = Math.Round(mainGame.itemSelected);
                if (selectBro == 0)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.buyRubber, new Vector2(620, 320), Color.White);
                    sp.DrawString(mainGame.vendorFont, "X", new Vector2(400, 300), Color.White);
                }
                if (selectBro == 1)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.buyNoodle, new Vector2(620, 320), Color.White);
                    sp.DrawString(mainGame.vendorFont, "X", new Vector2(400, 360), Color.White);
                }
                if (selectBro == 2)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.buyPaddle, new Vector2(620, 320), Color.White);
                    sp.DrawString(mainGame.vendorFont, "X", new Vector2(400, 410), Color.White);
                }
                if (selectBro == 3)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.buyBoom, new Vector2(620, 320), Color.White);
                    sp.DrawString(mainGame.vendorFont, "X", new Vector2(400, 460), Color.White);
                }
                if (selectBro == 4)
                {
                    sp.DrawString(mainGame.vendorFont, mainGame.buyPaint, new Vector2(620, 320), Color.White);
                    sp.DrawString(mainGame.vendorFont, "X", new Vector2(400, 510), Color.White);
                }

                if (!isPaused)
                {
                    if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y > 0)
                    {
                        mainGame.itemSelected -= 0.05f;
                    }

                    if (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y < 0)
                    {
                        mainGame.itemSelected += 0.05f;
                    }

                    // Wraps at both ends like the ammo shop, over 0 to 4 here.
                    if (mainGame.itemSelected < 0)
                    {
                        mainGame.itemSelected = 4;
                    }

                    if (mainGame.itemSelected > 4)
                    {
                        mainGame.itemSelected = 0;
                    }


                    // A placeholder reply is queued first, and the matching branch below clears
                    // and replaces it.
                    if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && !buttonPressed)
                    {
                        dialog.Clear();
                        dialog.Add(new Message("Russell: That's the stuff!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        buttonPressed = true;
                        if (selectBro == 0)
                        {
                            // Buying needs both conditions: the weapon is not yet owned and there
                            // are at least 60 candy. For example, 75 candy buys the rubber band
                            // and leaves 15, while 59 gets the not-enough reply.
                            if (!mainGame.mercutio.quests.haveRubberband && mainGame.mercutio.candyTotal >= 60)
                            {
                                mainGame.mercutio.quests.haveRubberband = true;
                                mainGame.mercutio.candyTotal -= 60;
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: Pleasure doing business!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else if (mainGame.mercutio.quests.haveRubberband)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Ryan: You already have that dude!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You don't have enough for that!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                        }

                        if (selectBro == 1)
                        {
                            // Noodle costs 50 candy; exactly 50 succeeds and leaves 0.
                            if (!mainGame.mercutio.quests.haveNoodle && mainGame.mercutio.candyTotal >= 50)
                            {
                                mainGame.mercutio.quests.haveNoodle = true;
                                mainGame.mercutio.candyTotal -= 50;
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: Pleasure doing business!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else if (mainGame.mercutio.quests.haveNoodle)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Ryan: You already have that dude!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You don't have enough for that!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                        }

                        if (selectBro == 2)
                        {
                            // The paddleball costs 30 candy, and 30 or more is enough.
                            if (!mainGame.mercutio.quests.havePaddleball && mainGame.mercutio.candyTotal >= 30)
                            {
                                mainGame.mercutio.quests.havePaddleball = true;
                                mainGame.mercutio.candyTotal -= 30;
                                dialog.Clear();
                                dialog.Add(new Message("Ryan: Pleasure doing business!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else if (mainGame.mercutio.quests.havePaddleball)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You already have that dude!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You don't have enough for that!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                        }

                        if (selectBro == 3)
                        {
                            // The boomstick costs 80 candy, and 80 or more is enough.
                            if (!mainGame.mercutio.quests.haveBoomstick && mainGame.mercutio.candyTotal >= 80)
                            {
                                mainGame.mercutio.quests.haveBoomstick = true;
                                mainGame.mercutio.candyTotal -= 80;
                                dialog.Clear();
                                dialog.Add(new Message("Ryan: Pleasure doing business!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else if (mainGame.mercutio.quests.haveBoomstick)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You already have that dude!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You don't have enough for that!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                        }

                        if (selectBro == 4)
                        {
                            // The paintball gun costs 100 candy, and 100 or more is enough.
                            if (!mainGame.mercutio.quests.havePaintball && mainGame.mercutio.candyTotal >= 100)
                            {
                                mainGame.mercutio.quests.havePaintball = true;
                                mainGame.mercutio.candyTotal -= 100;
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: Pleasure doing business!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else if (mainGame.mercutio.quests.havePaintball)
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Ryan: You already have that dude!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }

                            else
                            {
                                dialog.Clear();
                                dialog.Add(new Message("Nathan: You don't have enough for that!", TimeSpan.FromSeconds(3), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                            }
                        }
                    }

                    // As in the ammo shop, releasing A re-arms the latch, which both menus share.
                    if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Released)
                    {
                        buttonPressed = false;
                    }

                    if (GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
                    {
                        mainGame.talkingBros = false;
                    }
                }
            }
        }

        #endregion

        #region Animation Linking

        /// <summary>
        /// Gives each enemy without an animation one built from the texture for its type. Every
        /// type uses the same frame settings and differs only in texture. The ani flag makes this
        /// happen once per enemy. It runs each unpaused Update right after spawning, so a new enemy
        /// has its animation before its own update and before it is drawn.
        /// </summary>
        public void assignAnimation()
        {
            foreach (Enemy e in mainGame.enemyList)
            {
                // These are separate ifs, but once one sets ani, the later checks skip that enemy.
                if (e is Cheerleader && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.cheerleader, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Clown && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.clown, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Cowboy && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.cowboy, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Ghost && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.ghost, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Mummy && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.mummy, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Ninja && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.ninja, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Nurse && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.nurse, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Pirate && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.pirate, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Princess && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.princess, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Robot && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.robot, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Vampire && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.vampire, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Witch && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.witch, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }

                if (e is Zombie && e.ani == false)
                {
                    e.animation = new Animation();
                    e.animation.Initialize(mainGame.zombie, Vector2.Zero, 37, 37, 4, 300, Color.White, 1, true, 0);
                    e.ani = true;
                }
            }
        }

        #endregion

        #region Particles

        /// <summary>
        /// Updates all particles, then removes the dead ones in a second loop that walks backwards
        /// so removals do not shift indexes still to be visited. Removing inside the foreach would
        /// change the list while it is being enumerated, which List does not allow.
        /// </summary>
        public void updateParticles(GameTime g)
        {
            foreach (Particle p in mainGame.partiList)
            {
                p.update(g);
            }

            for (int i = mainGame.partiList.Count - 1; i >= 0; i--)
            {
                if (!mainGame.partiList[i].isAlive)
                {
                    mainGame.partiList.RemoveAt(i);
                }
            }
        }
        #endregion

        #region Bullets

        /// <summary>
        /// Drops bullets whose bulletVisible flag is false. The loop walks forwards, so the index
        /// steps back after each removal to check the bullet that moves into the freed slot. It
        /// runs after bulletCollision, which has already removed bullets that hit something.
        /// </summary>
        public void checkForDeadBullet()
        {
            for (int i = 0; i < mainGame.bulletList.Count; i++)
            {
                if (!mainGame.bulletList[i].bulletVisible)
                {
                    mainGame.bulletList.RemoveAt(i);
                    i--;
                }
            }

        }

        /// <summary>
        /// Resolves bullet hits in two passes, walking both lists from the end so removals do not
        /// disturb indexes still to be visited. The first pass tests each bullet against enemies by
        /// distance. A hit applies the bullet's damage, removes the bullet and plays the hit sound.
        /// At zero or less health it also drops candy and removes the enemy. The second pass
        /// removes surviving bullets that touch a barrier rectangle. Roman candles explode on
        /// either kind of contact, and paintballs leave a splat.
        /// </summary>
        public void bulletCollision(GameTime gameTime)
        {
            //bullet vs enemy
            for (int i = mainGame.bulletList.Count - 1; i >= 0; i--)
            {
                for (int j = mainGame.enemyList.Count - 1; j >= 0; j--)
                {
                    // The hit radius is the game width divided by 43; with a width of 1280 that is
                    // about 30 units.
                    if (Vector2.Distance(mainGame.bulletList[i].bulletPos, mainGame.enemyList[j].enemyPos) <= mainGame.gameWidth / 43)
                    {
                        //explosion
                        if (mainGame.bulletList[i] is RomanCandle)
                        {
                            mainGame.addBoom(mainGame.bulletList[i].bulletPos);
                        }

                        if (mainGame.bulletList[i] is RubberBand)
                        {
                            mainGame.bulletList[i].animation.Update(gameTime);
                        }

                        if (mainGame.bulletList[i] is Paintball)
                        {
                            mainGame.partiList.Add(new PaintSplat(mainGame.paintTex, mainGame.enemyList[j].enemyPos, Vector2.Zero, mainGame));
                        }

                        mainGame.enemyList[j].health -= mainGame.bulletList[i].damage;
                        // The bullet is gone from here on, so the break below is needed to keep
                        // the inner loop from reading bulletList[i] again.
                        mainGame.bulletList.RemoveAt(i);
                        mainGame.soundfx.eHit.Play();

                        if (mainGame.enemyList[j].health <= 0)
                        {
                            mainGame.addCandy(mainGame.enemyList[j].enemyPos, false);
                            mainGame.enemyList.RemoveAt(j);
                            mainGame.soundfx.eDeath.Play();
                        }

                        // A bullet damages at most one enemy. The outer loop then moves to the
                        // next lower index, which stays valid after the removal.
                        break;
                    }
                }

            }

            //bullet vs barrier
            for (int i = mainGame.bulletList.Count - 1; i >= 0; i--)
            {
                // The bullet's rec must overlap one of the barrier rectangles held by the player
                // object.
                for (int j = mainGame.mercutio.barrierRects.Count - 1; j >= 0; j--)
                {
                    if (mainGame.bulletList[i].rec.Intersects(mainGame.mercutio.barrierRects[j]))
                    {
                        if (mainGame.bulletList[i] is Paintball)
                        {
                            // The splat goes at the barrier's top-left corner rather than at the
                            // bullet's position.
                            mainGame.partiList.Add(new PaintSplat(mainGame.paintTex, new Vector2(mainGame.mercutio.barrierRects[j].Left, mainGame.mercutio.barrierRects[j].Top), Vector2.Zero, mainGame));
                        }

                        if (mainGame.bulletList[i] is RomanCandle)
                        {
                            mainGame.addBoom(mainGame.bulletList[i].bulletPos);
                        }

                        // As above, break stops the inner loop from reading the removed bullet.
                        mainGame.bulletList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion

        #region Bells

        /// <summary>
        /// Rebuilds the live doorbells for the current quadrant. All candidate lists are cleared
        /// and refilled from loadbells, then 2, 4, 3 or 3 points are drawn at random for quadrants
        /// 1 to 4. Each chosen point is removed from its list, so no point is picked twice. Any
        /// other quadrant, such as the vendor house (5), ends with no doorbells. Callers must set
        /// mapQuad to the target quadrant first.
        /// </summary>
        public void RandomizeBells()
        {

            doorBells.Clear();
            bells1.Clear();
            bells2.Clear();
            bells3.Clear();
            bells4.Clear();
            loadbells();
            int x;

            if (mainGame.mapQuad == 1)
            {
                // t1 is the same list object as bells1, not a copy, so the removals shrink bells1
                // itself.
                List<Point> t1 = bells1;
                for (int i = 0; i < 2; i++)
                {
                    // Next's upper bound is exclusive, so x is always a valid index. Example: 5
                    // points give x in 0..4, and after one removal x falls in 0..3.
                    x = gen.Next(0, t1.Count);
                    doorBells.Add(new HouseEvent(t1[x], mainGame, this));
                    t1.RemoveAt(x);
                }
            }
            if (mainGame.mapQuad == 2)
            {
                List<Point> t2 = bells2;
                for (int i = 0; i < 4; i++)
                {
                    x = gen.Next(0, t2.Count);
                    doorBells.Add(new HouseEvent(t2[x], mainGame, this));
                    t2.RemoveAt(x);
                }
            }
            if (mainGame.mapQuad == 3)
            {
                List<Point> t3 = bells3;
                for (int i = 0; i < 3; i++)
                {
                    x = gen.Next(0, t3.Count);
                    doorBells.Add(new HouseEvent(t3[x], mainGame, this));
                    t3.RemoveAt(x);
                }
            }
            if (mainGame.mapQuad == 4)
            {
                List<Point> t4 = bells4;
                for (int i = 0; i < 3; i++)
                {
                    x = gen.Next(0, t4.Count);
                    doorBells.Add(new HouseEvent(t4[x], mainGame, this));
                    t4.RemoveAt(x);
                }
            }
        }

        /// <summary>
        /// Updates the doorbells, sets toggleBell when the player is within 80 units of one, then
        /// removes inactive events. The foreach stops at the first bell in range with toggleBell
        /// true; a bell out of range sets it false only until a later one matches. Removal runs in
        /// a separate backwards loop because a foreach cannot remove from the list it walks.
        /// </summary>
        public void updateBells()
        {
            foreach (HouseEvent he in doorBells)
            {
                he.update();
                if (Vector2.Distance(mainGame.mercutio.pos, he.pos) < 80)
                {
                    toggleBell = true;
                    break;
                }
                else
                    toggleBell = false;
            }

            for (int i = doorBells.Count - 1; i >= 0; i--)
            {
                if (!doorBells[i].active)
                {
                    doorBells.RemoveAt(i);
                }
            }

            // With no bells the foreach never runs, so the flag is cleared here rather than
            // keeping its last value.
            if (doorBells.Count <= 0)
            {
                toggleBell = false;
            }


        }

        #endregion

        #region Floating text

        /// <summary>
        /// Ages the candy-pickup numbers and damage numbers, removing each once its life drops
        /// below zero. The backwards loops keep removals from skipping entries.
        /// </summary>
        public void updateFloatingText()
        {
            for (int i = mainGame.candyText.Count - 1; i >= 0; i--)
            {
                mainGame.candyText[i].update();
                if (mainGame.candyText[i].life < 0)
                    mainGame.candyText.RemoveAt(i);
            }

            for (int i = mainGame.inflictedDamage.Count - 1; i >= 0; i--)
            {
                mainGame.inflictedDamage[i].update();
                if (mainGame.inflictedDamage[i].life < 0)
                    mainGame.inflictedDamage.RemoveAt(i);
            }
        }

        /// <summary>
        /// Candy texts are drawn first, so damage texts appear over them.
        /// </summary>
        public void drawFloatingText(SpriteBatch sp)
        {
            foreach (FloatingText t in mainGame.candyText)
            {
                t.draw(sp);
            }

            foreach (FloatingText t in mainGame.inflictedDamage)
            {
                t.draw(sp);
            }
        }

        #endregion

        #region Hud

        /// <summary>
        /// Draws the HUD and fires the timed hints. The stamina bar reuses the health-bar
        /// background texture tinted green. It is drawn over the plain background at staminaWidth
        /// pixels wide, inside a 2-pixel inset of the 250 by 25 border. Dialog is drawn here too,
        /// so the text box sits above the world but below the pause and other full-screen overlays.
        /// </summary>
        public void drawAndUpdateHud(SpriteBatch sp)
        {

            //Hud
            // Hud Circle
            // Hud heart
            // Hud candy
            // Health Bar 
            // Health Bar Background
            // Health Bar Background Padding
            // Stamina Bar

            sp.Draw(mainGame.hudCircle, new Vector2(50, 450), Color.White);
            sp.Draw(mainGame.healthbarBorderTex, new Rectangle(50, 650, 250, 25), Color.White);
            sp.Draw(mainGame.healthbarBackgroundTex, new Rectangle(52, 652, 246, 21), Color.White);
            // A staminaWidth of 246 fills the inset exactly, and 123 fills half of it.
            sp.Draw(mainGame.healthbarBackgroundTex, new Rectangle(52, 652, (int)mainGame.staminaWidth, 21), Color.MediumSpringGreen);
            sp.Draw(mainGame.heart, new Vector2(1000, 500), Color.White);

            sp.Draw(mainGame.currentHudWeapon, new Vector2(75, 450), Color.White);
            sp.DrawString(mainGame.ammoFont, mainGame.ammo, new Vector2(155, 600), Color.OrangeRed);

            string health = mainGame.mercutio.health.ToString();
            sp.DrawString(mainGame.healthText, health, new Vector2(1060, 560), Color.White);
            string candyTot = mainGame.mercutio.candyTotal.ToString();
            sp.Draw(mainGame.candyhud, new Vector2(1095, 600), Color.White);
            sp.DrawString(mainGame.ammoFont, candyTot, new Vector2(1125, 630), Color.Yellow);
            drawDialog(sp);

            // The timer advances per draw, not per second: 6 / 0.01 is 600 draws, about ten
            // seconds at 60 frames per second.
            tellvendorTimer += 0.01f;

            // The three hints share one timer. Each resets it to 0 when it fires, so only one can
            // fire per call. The first appears after about 600 draws, the next about 600 draws
            // later, then the last. After all three the timer keeps counting with no effect.
            if (tellvendorTimer > 6f && !toldVendor)
            {
                toldVendor = true;
                tellvendorTimer = 0;
                // Clearing replaces whatever dialog was showing, including the controls hint if it
                // is still on screen.
                dialog.Clear();
                dialog.Add(new Message("Take the next UP road \nto find the Vendor House \nIt's a huge mansion!", TimeSpan.FromSeconds(10), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
            }

            if (tellvendorTimer > 6f && !toldaboutVendor)
            {
                toldaboutVendor = true;
                tellvendorTimer = 0;
                dialog.Clear();
                dialog.Add(new Message("You can buy Ammo and \nnew weapons at the Vendor House! \nTake a look!", TimeSpan.FromSeconds(10), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
            }

            if (tellvendorTimer > 6f && !tellPlot)
            {
                tellPlot = true;
                tellvendorTimer = 0;
                dialog.Clear();
                dialog.Add(new Message("You need to find and defeat \nall 3 bosses! Also, ring a house's \ndoorbell if the porch light is on!", TimeSpan.FromSeconds(10), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
            }

        }

        #endregion

        #region Toggle Input

        /// <summary>
        /// Shows the X button prompt while a map transition or a doorbell is in reach, 15 pixels
        /// right of and 32 above the player position.
        /// </summary>
        public void toggleInput(SpriteBatch sp)
        {
            if (toggleTran || toggleBell)
            {
                sp.Draw(mainGame.xButton, new Vector2(mainGame.mercutio.pos.X + 15, mainGame.mercutio.pos.Y - 32), Color.White);
            }
        }

        #endregion

        #region Level Change

        /// <summary>
        /// Resets per-map state before new content loads. It sets the map's MapReload flag, clears
        /// getBarRects, empties the enemy, bullet and candy lists, and re-rolls doorbells for the
        /// current mapQuad. Every caller sets mapQuad first.
        /// </summary>
        public void clearForLevelChange()
        {
            mainGame.mercutio.map.MapReload = true;
            mainGame.mercutio.getBarRects = false;
            mainGame.enemyList.Clear();
            mainGame.bulletList.Clear();
            mainGame.candyList.Clear();
            RandomizeBells();
        }

        /// <summary>
        /// Checks whether the background offset hoodList[0].pos lies inside one of the current
        /// quadrant's exit windows. Inside a window, toggleTran is set and an X press sets
        /// isLoading. Once drawLoading has shown the loading screen and set loadOn, an X still held
        /// switches quadrant: it sets mapQuad, spawn and usually refEPoint, clears the level,
        /// unloads content, loads the destination content and clears barrier points. Bounds are
        /// exclusive, and windows are tested in order, so the first match wins.
        /// </summary>
        public void LevelChange()
        {

            if (mainGame.mapQuad == 1)
            {
                //3 6
                if (mainGame.hoodList[0].pos.X > 560 && mainGame.hoodList[0].pos.X < 630
                    && mainGame.hoodList[0].pos.Y > -2130 && mainGame.hoodList[0].pos.Y < -1940)
                {
                    // Quadrant 1 has two exits to quadrant 2 and three to quadrant 4, one of them
                    // gated by trial mode.
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed)
                    {
                        // This window sets isLoading from the gamepad only; the others also accept
                        // the E key. In every window the switch itself needs gamepad X.
                        isLoading = true;
                    }

                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        // Each exit into quadrant 2 uses its own spawn value (2.1 here, 2.2 to 2.5
                        // elsewhere) and its own refEPoint.
                        mainGame.mapQuad = 2; //mgb
                        mainGame.spawn = 2.1;
                        mainGame.mercutio.refEPoint = new Point(391, 150);
                        // clearForLevelChange runs after mapQuad is set, so the doorbells it rolls
                        // belong to the destination quadrant.
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > 550 && mainGame.hoodList[0].pos.X < 630
                    && mainGame.hoodList[0].pos.Y > -540 && mainGame.hoodList[0].pos.Y < -340)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }

                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 2; //xmm
                        mainGame.spawn = 2.2;
                        mainGame.mercutio.refEPoint = new Point(391, 50);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -250 && mainGame.hoodList[0].pos.X < -70
                    && mainGame.hoodList[0].pos.Y > 280 && mainGame.hoodList[0].pos.Y < 345)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        // In trial mode this exit never sets isLoading, so no loading screen is
                        // shown for it; the empty branch is the trial case.
                        if (Guide.IsTrialMode)
                        { }
                        else
                        {
                            isLoading = true;
                        }
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        // Trial mode is checked again here before the switch.
                        if (!Guide.IsTrialMode)
                        {
                            mainGame.mapQuad = 4;
                            mainGame.spawn = 4.2;
                            mainGame.mercutio.refEPoint = new Point(50, 193);
                            clearForLevelChange();
                            mainGame.unloadContent();
                            mainGame.LoadContentTopRight();
                            mainGame.mercutio.barrierPoints.Clear();
                        }
                    }

                    // Trial-mode block. It replaces the dialog with a purchase notice, pauses the
                    // game, and opens the marketplace if the gamer may buy or the sign-in pane
                    // otherwise. Update skips LevelChange while paused, so this runs once per
                    // press until the player resumes.
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && Guide.IsTrialMode)
                    {
                        dialog.Clear();
                        dialog.Add(new Message("You must purchase Halloweenies \nin order to Continue!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        isPaused = true;
                        canPurchase(mainGame.p);
                        if (gamerBuy)
                        {
                            if (!Guide.IsVisible)
                            {
                                try
                                {
                                    Guide.ShowMarketplace(mainGame.p);
                                }
                                catch (GuideAlreadyVisibleException)
                                {

                                }
                            }
                        }
                        else
                        {
                            Guide.ShowSignIn(1, true);
                            return;
                        }
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -1850 && mainGame.hoodList[0].pos.X < -1660
                    && mainGame.hoodList[0].pos.Y > 280 && mainGame.hoodList[0].pos.Y < 345)
                {
                    // Exit to quadrant 4 with spawn 4.3; it shares the Y range of its neighbours
                    // and differs only in X.
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 4;
                        mainGame.spawn = 4.3;
                        mainGame.mercutio.refEPoint = new Point(150, 193);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }

                }

                else if (mainGame.hoodList[0].pos.X > -3450 && mainGame.hoodList[0].pos.X < -3270
                    && mainGame.hoodList[0].pos.Y > 280 && mainGame.hoodList[0].pos.Y < 345)
                {
                    // Another quadrant 4 exit, about 1600 units further along X in the background
                    // offset than the previous one.
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 4;
                        mainGame.spawn = 4.5;
                        mainGame.mercutio.refEPoint = new Point(250, 4);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }

                }

                else
                {
                    // No window matched. Clearing toggleTran also lets drawLoading drop any
                    // pending load.
                    toggleTran = false;
                }

            }

            else if (mainGame.mapQuad == 2)
            {
                // Quadrant 2 exits: two back to quadrant 1, one into the vendor house (quadrant
                // 5), and two into quadrant 3 that trial mode blocks.
                if (mainGame.hoodList[0].pos.X > -5750 && mainGame.hoodList[0].pos.X < -5650
                    && mainGame.hoodList[0].pos.Y > -2130 && mainGame.hoodList[0].pos.Y < -1940)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 1;
                        mainGame.spawn = 1.1;
                        mainGame.mercutio.refEPoint = new Point(8, 150);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -5750 && mainGame.hoodList[0].pos.X < -5650
                    && mainGame.hoodList[0].pos.Y > -540 && mainGame.hoodList[0].pos.Y < -340)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 1;
                        mainGame.spawn = 1.2;
                        mainGame.mercutio.refEPoint = new Point(5, 50);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -4890 && mainGame.hoodList[0].pos.X < -4600
                    && mainGame.hoodList[0].pos.Y > -350 && mainGame.hoodList[0].pos.Y < -90)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        // The vendor entry leaves refEPoint unchanged and loads its content with
                        // LoadVendor.
                        mainGame.mapQuad = 5;
                        mainGame.spawn = 5.1;
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadVendor();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -250 && mainGame.hoodList[0].pos.X < -60
                    && mainGame.hoodList[0].pos.Y > 275 && mainGame.hoodList[0].pos.Y < 350)
                {
                    // First trial-gated exit to quadrant 3, handled the same way as the
                    // trial-gated exit in quadrant 1.
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        if (Guide.IsTrialMode)
                        { }
                        else
                        {
                            isLoading = true;
                        }
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            mainGame.mapQuad = 3;
                            mainGame.spawn = 3.1;
                            mainGame.mercutio.refEPoint = new Point(50, 192);
                            clearForLevelChange();
                            mainGame.unloadContent();
                            mainGame.LoadContentTopLeft();
                            mainGame.mercutio.barrierPoints.Clear();
                        }
                    }

                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && Guide.IsTrialMode)
                    {
                        dialog.Clear();
                        dialog.Add(new Message("You must purchase Halloweenies \nin order to Continue!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        isPaused = true;
                        canPurchase(mainGame.p);
                        if (gamerBuy)
                        {
                            if (!Guide.IsVisible)
                            {
                                try
                                {
                                    Guide.ShowMarketplace(mainGame.p);
                                }
                                catch (GuideAlreadyVisibleException)
                                {

                                }
                            }
                        }
                        else
                        {
                            Guide.ShowSignIn(1, true);
                            return;
                        }
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -3460 && mainGame.hoodList[0].pos.X < -3260
                    && mainGame.hoodList[0].pos.Y > 270 && mainGame.hoodList[0].pos.Y < 350)
                {
                    // Second trial-gated exit to quadrant 3, with spawn 3.2.
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        if (Guide.IsTrialMode)
                        { }
                        else
                        {
                            isLoading = true;
                        }
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            mainGame.mapQuad = 3;
                            mainGame.spawn = 3.2;
                            mainGame.mercutio.refEPoint = new Point(249, 194);
                            clearForLevelChange();
                            mainGame.unloadContent();
                            mainGame.LoadContentTopLeft();
                            mainGame.mercutio.barrierPoints.Clear();
                        }
                    }

                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && Guide.IsTrialMode)
                    {
                        dialog.Clear();
                        dialog.Add(new Message("You must purchase Halloweenies \nin order to Continue!", TimeSpan.FromSeconds(5), new Vector2(400, dialog.Count * 30 + 600), Color.Black));
                        isPaused = true;
                        canPurchase(mainGame.p);
                        if (gamerBuy)
                        {
                            if (!Guide.IsVisible)
                            {
                                try
                                {
                                    Guide.ShowMarketplace(mainGame.p);
                                }
                                catch (GuideAlreadyVisibleException)
                                {

                                }
                            }
                        }
                        else
                        {
                            Guide.ShowSignIn(1, true);
                            return;
                        }
                    }
                }

                else
                {
                    // Outside every quadrant 2 window the prompt and any pending load are cleared.
                    toggleTran = false;
                }
            }

            else if (mainGame.mapQuad == 3)
            {
                // Quadrant 3 exits: two to quadrant 2 and two to quadrant 4, none of them
                // trial-gated.
                if (mainGame.hoodList[0].pos.X > -260 && mainGame.hoodList[0].pos.X < -60
                    && mainGame.hoodList[0].pos.Y > -2830 && mainGame.hoodList[0].pos.Y < -2740)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 2;
                        mainGame.spawn = 2.4;
                        mainGame.mercutio.refEPoint = new Point(50, 5);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -3460 && mainGame.hoodList[0].pos.X < -3250
                    && mainGame.hoodList[0].pos.Y > -2830 && mainGame.hoodList[0].pos.Y < -2740)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 2;
                        mainGame.spawn = 2.5;
                        mainGame.mercutio.refEPoint = new Point(250, 5);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -5750 && mainGame.hoodList[0].pos.X < -5660
                    && mainGame.hoodList[0].pos.Y > -2130 && mainGame.hoodList[0].pos.Y < -1950)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 4;
                        mainGame.spawn = 4.1;
                        mainGame.mercutio.refEPoint = new Point(6, 150);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -5750 && mainGame.hoodList[0].pos.X < -5660
                    && mainGame.hoodList[0].pos.Y > -535 && mainGame.hoodList[0].pos.Y < -350)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 4;
                        mainGame.spawn = 4.4;
                        mainGame.mercutio.refEPoint = new Point(7, 49);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else
                {
                    toggleTran = false;
                }

            }

            else if (mainGame.mapQuad == 4)
            {
                // Quadrant 4 exits: two to quadrant 3 and three to quadrant 1.
                if (mainGame.hoodList[0].pos.X > 540 && mainGame.hoodList[0].pos.X < 630
                    && mainGame.hoodList[0].pos.Y > -2130 && mainGame.hoodList[0].pos.Y < -1940)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 3;
                        mainGame.spawn = 3.3;
                        mainGame.mercutio.refEPoint = new Point(390, 149);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -250 && mainGame.hoodList[0].pos.X < -60
                    && mainGame.hoodList[0].pos.Y > -2830 && mainGame.hoodList[0].pos.Y < -2760)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 1;
                        mainGame.spawn = 1.3;
                        mainGame.mercutio.refEPoint = new Point(50, 9);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -1840 && mainGame.hoodList[0].pos.X < -1670
                    && mainGame.hoodList[0].pos.Y > -2830 && mainGame.hoodList[0].pos.Y < -2760)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 1;
                        mainGame.spawn = 1.4;
                        mainGame.mercutio.refEPoint = new Point(150, 9);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > 540 && mainGame.hoodList[0].pos.X < 630
                    && mainGame.hoodList[0].pos.Y > -530 && mainGame.hoodList[0].pos.Y < -350)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 3;
                        mainGame.spawn = 3.4;
                        mainGame.mercutio.refEPoint = new Point(392, 49);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentTopLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else if (mainGame.hoodList[0].pos.X > -3450 && mainGame.hoodList[0].pos.X < -3260
                    && mainGame.hoodList[0].pos.Y > -2830 && mainGame.hoodList[0].pos.Y < -2760)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 1;
                        mainGame.spawn = 1.5;
                        mainGame.mercutio.refEPoint = new Point(250, 9);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomRight();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }

                else
                {
                    toggleTran = false;
                }

            }
            else if (mainGame.mapQuad == 5)
            {
                // Vendor house exit: a single window leads back to quadrant 2 at spawn 2.3.
                if (mainGame.hoodList[0].pos.X > -85 && mainGame.hoodList[0].pos.X < 85
                    && mainGame.hoodList[0].pos.Y > -350 && mainGame.hoodList[0].pos.Y < -300)
                {
                    toggleTran = true;
                    //xbox
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.E))
                    {
                        isLoading = true;
                    }
                    if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed && loadOn)
                    {
                        mainGame.mapQuad = 2; //xmm
                        mainGame.spawn = 2.3;
                        mainGame.mercutio.refEPoint = new Point(342, 42);
                        clearForLevelChange();
                        mainGame.unloadContent();
                        mainGame.LoadContentBottomLeft();
                        mainGame.mercutio.barrierPoints.Clear();
                    }
                }
                else
                {
                    // Away from the door the prompt and any pending load are cleared.
                    toggleTran = false;
                }
            }
        }

        #endregion

        #region Grid Drawing and Tilemap Edit

        /// <summary>
        /// Displays the row and column of the tile at the centre of the viewport
        /// Allows user to delete or create tiles that will create solid barriers for the player and enemies to bounce off of
        /// </summary>
        public void gridTest(SpriteBatch spriteBatch)
        {
            // Sets the mouse cursor to the center of the viewport
            Vector2 mouseCursor = new Vector2(640, 360);

            // Scans every row and column and tests each tile's world position against the fixed
            // centre point.
            for (int i = 0; i < mainGame.mercutio.map.numberRows; i++)
            {
                for (int j = 0; j < mainGame.mercutio.map.numberColumns; j++)
                {
                    // If the cursor is near a tile, the row and columns coords are output
                    if (Vector2.Distance(mainGame.mercutio.map.MapToWorld(i, j, true), mouseCursor) < 8)
                    {
                        mainGame.tileText = i + " , " + j;
                        // Left Click = MapBarrier
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            // Edits apply only while the mouse is strictly inside the 1280 by 720
                            // window. The tile changed is the one at the screen centre, not the
                            // one under the mouse.
                            if (Mouse.GetState().X > 0)
                                if (Mouse.GetState().X < 1280)
                                    if (Mouse.GetState().Y > 0)
                                        if (Mouse.GetState().Y < 720)
                                            mainGame.mercutio.map.mapTiles[i, j] = MapTileType.MapBarrier;
                        }

                        // Right Click = delete MapBarrier tile
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            // Right click turns the centre tile back into an empty tile under the
                            // same window bounds.
                            if (Mouse.GetState().X > 0)
                                if (Mouse.GetState().X < 1280)
                                    if (Mouse.GetState().Y > 0)
                                        if (Mouse.GetState().Y < 720)
                                            mainGame.mercutio.map.mapTiles[i, j] = MapTileType.MapEmpty;
                        }
                    }
                }
            }

            // Displays the row and column values on screen
            // Useful for debugging and knowing when to place barriers around obstacle tiles

            try
            {
                // tileText keeps the last matched tile, so the readout stays on screen when no
                // tile is near the centre.
                spriteBatch.DrawString(mainGame.debugText, mainGame.tileText, new Vector2(200, 400), Color.Firebrick);
            }
            catch
            {

            }
        }
        #endregion

        #region Update

        public override void Update(GameTime gameTime)
        {
            // Pause is handled before everything else, so a Start press this frame already stops
            // the rest of the update, except on the game over screen.
            updatePause();

            #region All Update stuff.
            // Gameplay runs only when the game is neither paused nor showing the win screen.
            // Transitions and doorbells are checked before scrolling. Enemies are spawned before
            // assignAnimation gives them sprites, bullets move before collisions are tested, and
            // game over is checked last.
            if (!isPaused && !isWin)
            {
                LevelChange();
                updateBells();

                // Quadrant 5 is the vendor interior, where only tile 0 moves. Its position is
                // clamped to X -610..610 and Y -330..130; for example, a Y of -400 snaps to -330.
                if (mainGame.mapQuad != 5)
                {
                    updateNeighborhood();
                }
                else
                {
                    mainGame.hoodList[0].update();
                    if (mainGame.hoodList[0].pos.Y < -330)
                        mainGame.hoodList[0].pos.Y = -330;
                    if (mainGame.hoodList[0].pos.Y > 130)
                        mainGame.hoodList[0].pos.Y = 130;
                    if (mainGame.hoodList[0].pos.X > 610)
                        mainGame.hoodList[0].pos.X = 610;
                    if (mainGame.hoodList[0].pos.X < -610)
                        mainGame.hoodList[0].pos.X = -610;
                }

                mainGame.mercutio.update(gameTime);

                if (mainGame.mapQuad != 5) //dont spawn enemies or bosses not in peoples homes
                {
                    mainGame.SpawnEnemiesWithTimer(gameTime);
                }
                assignAnimation();

                updateDialog(gameTime);
                // Bullets move before bulletCollision so that hits are tested at this frame's
                // positions.
                foreach (Bullet b in mainGame.bulletList)
                {
                    b.updateBullet(gameTime);
                }

                bulletCollision(gameTime);
                checkForDeadBullet();
                updateFloatingText();

                foreach (Candy c in mainGame.candyList)
                {
                    c.Update(gameTime);
                }

                mainGame.CheckForBossBattleStart(gameTime);
                mainGame.bossEvents.Update(gameTime);

                // Enemies are updated from the end so that removing one does not skip another. An
                // enemy whose location is more than 1200 units from the player is despawned.
                for (int i = mainGame.enemyList.Count - 1; i >= 0; i--)
                {
                    mainGame.enemyList[i].update(gameTime);

                    if (Vector2.Distance(mainGame.enemyList[i].location, mainGame.mercutio.pos) > 1200)
                    {
                        mainGame.enemyList.RemoveAt(i);
                    }
                }

                updateParticles(gameTime);
                // This still runs while the game-over screen is up, because that flag does not
                // stop the update; it is where the restart button is read.
                checkForGameOver();
            }
            #endregion

            // The base View update runs whether or not the game is paused.
            base.Update(gameTime);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Paints the frame in three sprite batches. The first holds ground tiles and candy with
        /// default settings. The second holds particles sorted back to front with additive
        /// blending. The third holds the player, on-screen enemies, boss, bullets, doorbells,
        /// overlay tiles, prompts, floating text, HUD, shop menus and full-screen screens. Draw
        /// also changes state: the HUD advances the hint timer, the shops read input, drawLoading
        /// sets loadOn and checkForWin sets or clears isWin.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

            // DrawBatch may spam lag while instantiating a new spriteBatch. 
            spriteBatch.Begin();
            if (mainGame.mapQuad != 5)
                drawNeighborhoodLayer1(spriteBatch);
            else
                mainGame.hoodList[0].draw(spriteBatch);

            foreach (Candy c in mainGame.candyList)
                c.draw(spriteBatch);

            spriteBatch.End();

            // Additive blending brightens whatever lies beneath, so particles glow over ground and
            // candy. Characters, drawn in the next batch, cover them.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.Additive);
            foreach (Particle p in mainGame.partiList)
                p.draw(spriteBatch);
            spriteBatch.End();


            spriteBatch.Begin();

            mainGame.mercutio.draw(spriteBatch);
            foreach (Enemy e in mainGame.enemyList)
            {
                // An enemy is drawn only while its position is less than 100 pixels outside the
                // 1280 by 720 screen.
                if (e.enemyPos.X > -100 && e.enemyPos.X < 1380 && e.enemyPos.Y > -100 && e.enemyPos.Y < 820)
                    e.draw(spriteBatch);
            }
            mainGame.bossEvents.Draw(spriteBatch);
            foreach (Bullet b in mainGame.bulletList)
            {
                b.draw(spriteBatch);
            }
            foreach (HouseEvent b in doorBells)
            {
                b.draw(spriteBatch);
            }

            if (mainGame.mapQuad != 5)
                drawNeighborhoodLayer2(spriteBatch);
            toggleInput(spriteBatch);
            drawFloatingText(spriteBatch);
            drawAndUpdateHud(spriteBatch);
            // Shop menus run only inside the vendor house, after the HUD so they cover it.
            if (mainGame.mapQuad == 5)
            {
                updateVendors(spriteBatch);
            }
            drawPause(spriteBatch);
            checkForWin(spriteBatch);
            drawGameOver(spriteBatch);
            // Drawn last, so the loading screen covers the whole frame on the draw that sets
            // loadOn.
            drawLoading(spriteBatch);
            spriteBatch.End();
            // End Draw Batch

            base.Draw(spriteBatch);
        }
        #endregion
    }
}
