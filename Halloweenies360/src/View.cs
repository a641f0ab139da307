/*
 * Base for screens: it holds the game reference and the screen size for subclasses, and its Update
 * and Draw do nothing unless a subclass overrides them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Halloweenies360
{
    public class View
    {
        protected Game1 mainGame;
        protected int screenWidth;
        protected int screenHeight;

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
