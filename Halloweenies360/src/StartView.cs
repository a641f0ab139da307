/*
 * The title screen. It draws one full-screen texture, and on each update it polls pads one to four
 * in order for Start. On Start, it records that pad as the game's active player and checks whether
 * the signed-in gamer on that pad may buy content. If so, it calls the game's PromptMe and
 * switches to a 1280x720 menu view; otherwise it opens the sign-in guide.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Halloweenies360
{
    public class StartView : View
    {
        // Object for Game Menu
        Texture2D tex;
        /// <summary>
        /// Holds the result of the latest canPurchase call, which Update reads right after calling
        /// it.
        /// </summary>
        bool gamerBuy;

        public StartView(Texture2D t, int width, int height, Game1 g)
        {
            mainGame = g;
            screenHeight = height;
            screenWidth = width;
            tex = t;
        }
        public void canPurchase(PlayerIndex controller)
        {
            // The loop stops with gamerBuy true at the first gamer on the given pad who may buy
            // content, and each other gamer visited sets it false. With no signed-in gamers the
            // loop never runs, so the previous value stays.
            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {

                // if it is the controller's gamer and it may purchase content
                if (gamer.PlayerIndex == controller && gamer.Privileges.AllowPurchaseContent)
                {
                    gamerBuy = true; //bool used to check to see if the gamer has access to purchase content
                    break;
                }

                gamerBuy = false;
            }
        }
        public override void Update(GameTime gameTime)
        {
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
            GamePadButtons buttons = gamePadState.Buttons;

            if (buttons.Start == ButtonState.Pressed)
            {
                // The pad is stored on the game before the check, so it stays recorded even when
                // sign-in is shown instead.
                mainGame.p = PlayerIndex.One;
                canPurchase(mainGame.p);




                if (gamerBuy)
                {


                    mainGame.PromptMe();
                    mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);
                }
                else
                {

                    // ShowSignIn(1, true) opens one pane that allows only online profiles, so the
                    // player can sign in and press Start again.
                    Guide.ShowSignIn(1, true);
                }

            }
            // Pads two to four repeat the same steps. If several press Start in one update, each
            // later pad that passes the check overwrites mainGame.p and currentView again.
            GamePadState gamePadState2 = GamePad.GetState(PlayerIndex.Two);
            GamePadButtons buttons2 = gamePadState2.Buttons;

            if (buttons2.Start == ButtonState.Pressed)
            {
                mainGame.p = PlayerIndex.Two;
                canPurchase(mainGame.p);

                if (gamerBuy)
                {
                    mainGame.PromptMe();
                    mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);

                }
                else
                {

                    Guide.ShowSignIn(1, true);
                }

            }
            GamePadState gamePadState3 = GamePad.GetState(PlayerIndex.Three);
            GamePadButtons buttons3 = gamePadState3.Buttons;

            if (buttons3.Start == ButtonState.Pressed)
            {
                mainGame.p = PlayerIndex.Three;
                canPurchase(mainGame.p);

                if (gamerBuy)
                {
                    mainGame.PromptMe();
                    mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);
                }
                else
                {

                    Guide.ShowSignIn(1, true);
                }
                 
            }
            GamePadState gamePadState4 = GamePad.GetState(PlayerIndex.Four );
            GamePadButtons buttons4 = gamePadState4.Buttons;

            if (buttons4.Start == ButtonState.Pressed)
            {
                mainGame.p = PlayerIndex.Four;
                canPurchase(mainGame.p);

                if (gamerBuy)
                {
                    mainGame.PromptMe();
                    mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);
                }
                else
                {

                    Guide.ShowSignIn(1, true);
                }

            }

            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The texture is drawn at the origin at its own size, inside this view's own Begin/End
            // pair.
            spriteBatch.Begin();
            spriteBatch.Draw(tex, new Vector2(0, 0), Color.White);
            spriteBatch.End();
            base.Draw(spriteBatch);
        }

    }
}
