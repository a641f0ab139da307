/*
 * A white wind particle whose rectangle follows its position. It moves at a third of its velocity
 * and fades quickly as its age falls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class WindParticle : Particle
    {
        public WindParticle(Texture2D t, Vector2 p, Vector2 v, Game1 g)
            : base(t, p, v, g)
        {
            tex = t;
            pos = p;
            rect = new Rectangle((int)pos.X, (int)pos.Y, tex.Width, tex.Height);
            vel = v;
            mainGame = g;
            color = Color.White;
            // Losing 20 per update from 150, age reaches zero or below on the 8th update (150 -
            // 160 = -10), which marks the particle dead.
            age = 150;

        }
        public override void update(GameTime g)
        {

            age -= 20;
            color.A = (byte)age;
            if (age <= 0)
            {
                isAlive = false;
            }

            pos += vel / 3;
            rect.X = (int)pos.X;
            rect.Y = (int)pos.Y;
        }
    }
}
