using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Halloweenies360
{
    /// <summary>
    /// Rubber-band projectile that drifts with the scrolling neighbourhood and hides itself once
    /// its age runs out.
    /// </summary>
    public class RubberBand:Bullet
    {
        public RubberBand(Texture2D t, float bRot, Game1 g):base(t, bRot, g)
        {
            bulletTex = t;
            bulletVisible = false;
            mainGame = g;
            age = 200;
            speed = 3f;

            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, bulletTex.Width, bulletTex.Height);
            damage = 4;
        }

        public RubberBand(Animation a, float bRot, Game1 g)
            : base(a, bRot, g)
        {
            animation = a;

            bulletVisible = false;
            mainGame = g;
            age = 200;
            speed = 3f;
            damage = 4;
            // Uses the full strip width, so for a multi-frame strip the hit box is wider than one
            // frame.
            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, animation.spriteStrip.Width, animation.spriteStrip.Height);
        }

        public override void checkBullet()
        {
            // Adds hoodList[0].vel before scaling, so the band scrolls with the neighbourhood;
            // hoodList must hold at least one entry.
            bulletPos += (bulletVel+mainGame.hoodList[0].vel) * speed;
            animation.Position = bulletPos;
            animation.rotation = rot;

            // Hides the band when age reaches 0, but age keeps falling below zero on later calls.
            if (age <= 0)
            {
                bulletVisible = false;
            }
            // Starting at 200, the band is hidden on the 201st call after spawning.
            age--;
            // The hit rectangle follows the truncated position, and its size stays as set in the
            // constructor.
            rec.X = (int)bulletPos.X;
            rec.Y = (int)bulletPos.Y;
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            animation.Draw(spriteBatch);
        }
    }
}
