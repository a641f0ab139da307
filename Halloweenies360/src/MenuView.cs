/*
 * Runs the main menu. Each Update moves a fractional selection with the left thumbstick, rounds it
 * to one of three options, and acts on the A button. Draw shows the menu and an underline under
 * the chosen option. Loading is split across frames: Update sets isLoading, the next Draw shows
 * the loading screen and sets onLoad, and the following Update does the level loading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System;

namespace Halloweenies360 {
	public class MenuView : View {
        Texture2D tex;
        /// <summary>
        /// Selection position, clamped to 0..2. Update and Draw both round it to pick option 0
        /// (start), 1 (exit) or 2 (credits).
        /// </summary>
        float selected;
        float timer;
        bool isLoading;
        bool onLoad;
        bool gamerBuy;

        public MenuView(Texture2D t, int width, int height, Game1 g) {
            mainGame = g;
            screenHeight = height;
            screenWidth = width;
            tex = t;
            timer = 0.0f;
            isLoading = false;
            onLoad = false;
        }

        /// <summary>
        /// Sets gamerBuy true when a signed-in gamer on the given controller may purchase content,
        /// and stops at that match. Each non-matching gamer before the match sets it false, and
        /// with no gamers signed in it keeps its previous value.
        /// </summary>
        public void canPurchase(PlayerIndex controller) {
            foreach (SignedInGamer gamer in Gamer.SignedInGamers) {
                if (gamer.PlayerIndex == controller && gamer.Privileges.AllowPurchaseContent) {
                    gamerBuy = true;
                    break;
                }
                gamerBuy = false;
            }
        }

        public override void Update(GameTime gameTime) {
            // Grows by 0.01 per Update, so A presses are ignored until timer passes 0.5, which
            // takes about 51 updates.
            timer += 0.01f;

            GamePadState state = GamePad.GetState(mainGame.p);
            GamePadThumbSticks input = state.ThumbSticks;
            if (input.Left.X < 0) {
                // Holding the stick moves the selection 0.05 per update, so crossing one option
                // takes about 20 updates.
                selected -= 0.05f;
            }
            if (input.Left.X > 0) {
                selected += 0.05f;
            }

            if (selected < 0) {
                selected = 0;
            }
            if (selected > 2) {
                selected = 2;
            }

            // Math.Round uses banker's rounding, so 0.5 selects option 0 and 1.5 selects option 2.
            float testRound = (float)Math.Round(selected);

            // Option 0 starts loading when the controller's gamer may purchase content; otherwise
            // it switches to StartView.
            if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && testRound == 0 && timer > 0.5) {
                canPurchase(mainGame.p);
                if (gamerBuy) {
                    mainGame.loadGame();
                    isLoading = true;
                }
                else {
                    mainGame.currentView = new StartView(mainGame.startBackground, 1280, 720, mainGame);
                }
            }

            // Runs only after Draw has shown the loading screen. It swaps the music to the playing
            // loop, unloads the level content, sets spawn to 1, then loads the bottom-right
            // content and the game.
            if (onLoad) {
                Song song = mainGame.Content.Load<Song>("PlayingLoop");
                MediaPlayer.Stop();
                MediaPlayer.Play(song);

                mainGame.levelContent.Unload();
                mainGame.spawn = 1;
                mainGame.LoadContentBottomRight();
                mainGame.LoadGame();
            }

            if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && testRound == 1 && timer > 0.5) {
                mainGame.Exit();
            }
            if (GamePad.GetState(mainGame.p).Buttons.A == ButtonState.Pressed && testRound == 2 && timer > 0.5) {
                mainGame.currentView = new CreditsView(mainGame.credits, 1280, 720, mainGame);
            }

            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Begin();
            spriteBatch.Draw(tex, new Vector2(0, 0), Color.White);

            float testRound = (float)Math.Round(selected);

            if (testRound == 0) {
                spriteBatch.Draw(mainGame.mmUnderline, new Vector2(405, 670), Color.White);
            }
            if (testRound == 1) {
                spriteBatch.Draw(mainGame.mmUnderline, new Vector2(565, 670), Color.White);
            }
            if (testRound == 2) {
                spriteBatch.Draw(mainGame.mmUnderline, new Vector2(750, 670), Color.White);
            }

            // The loading screen is drawn here before onLoad is set, so it appears for at least
            // one frame before the next Update does the loading work.
            if (isLoading) {
                spriteBatch.Draw(mainGame.loadingScreen, Vector2.Zero, Color.White);
                onLoad = true;
            }

            spriteBatch.End();
            base.Draw(spriteBatch);
        }
    }
}
