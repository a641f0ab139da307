/*
 * Shows one full-screen credits image until B is pressed, then switches back to the menu. The
 * constructor fills the game reference and screen size inherited from View. Update swaps the
 * game's current view for a new MenuView, and Draw paints the texture at the top-left corner in
 * its own sprite batch.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360;
#endregion

namespace Halloweenies360
{
    public class CreditsView : View
    {
        Texture2D tex; 

        public CreditsView(Texture2D t, int width, int height, Game1 g)
        {
            mainGame = g;
            screenHeight = height;
            screenWidth = width;
            tex = t;
        }

        public override void Update(GameTime gameTime)
        {
            // Only the gamepad indexed by mainGame.p is polled, once per update.
            if (GamePad.GetState(mainGame.p).Buttons.B == ButtonState.Pressed)
            {
                mainGame.currentView = new MenuView(mainGame.menuBackground, 1280, 720, mainGame);
            }

            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            spriteBatch.Draw(tex, new Vector2(0, 0), Color.White);

            spriteBatch.End();

            base.Draw(spriteBatch);
        }
    }
}
