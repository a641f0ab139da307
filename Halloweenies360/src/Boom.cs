/*
 * A firework spark inherited from FireWorkParticle. It takes one of four random colours when
 * created, then on each update fades its alpha along with its age, dies once age reaches zero, and
 * moves at three times its velocity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class Boom : FireWorkParticle
    {

        public Boom(Texture2D t, Vector2 p, Vector2 v, Game1 g)
            : base(t, p, v, g)
        {

            // Next(0, 4) returns 0 to 3, so exactly one of the four branches below sets the
            // colour.
            c = gen.Next(0, 4);
            if (c == 0)
            {
                color = Color.White;
            }
            if (c == 1)
            {
                color = Color.Red;
            }
            if (c == 2)
            {
                color = Color.Blue;
            }
            if (c == 3)
            {
                color = Color.Yellow;
            }
        }
        public override void update(GameTime g)
        {

            age -= 7;
            color.A = (byte)age;
            if (age <= 0)
            {
                isAlive = false;
            }


            // The rectangle follows the position, rounded toward zero to whole pixels.
            pos += vel * 3;
            rect.X = (int)pos.X;
            rect.Y = (int)pos.Y;
        }
    }
}
