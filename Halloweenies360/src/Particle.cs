/*
 * Moves short-lived particles in a straight line and fades them out. Each update lowers age,
 * copies it into the colour's alpha, and marks the particle dead once age reaches zero; the draw
 * rectangle follows the position. FireWorkParticle picks a random colour and fades and moves
 * faster.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    public class Particle
    {
        public Vector2 pos;
        public Vector2 vel;
        public Rectangle rect;
        public Texture2D tex;
        public Random gen = new Random();
        public Game1 mainGame;
        public int age;
        public int c;
        public bool isAlive;
        public Color color;

        public Particle(Texture2D t, Vector2 p, Vector2 v, Game1 g)
        {
            tex = t;
            pos = p;
            // The rectangle is the texture's own size, and update only moves its corner.
            rect = new Rectangle((int)pos.X, (int)pos.Y, tex.Width, tex.Height);
            vel = v;
            mainGame = g;
            isAlive = true;
            age = 255;
            color = Color.CornflowerBlue;
        }

        public virtual void update(GameTime gametime)
        {
            //sample particle engine: this is just one burst that disappears after a certain age
            age -= 7;
            color.A = (byte)age;
            if (age <= 0)
            {
                isAlive = false;
            }
            pos += vel;
            rect.X = (int)pos.X;
            rect.Y = (int)pos.Y;
        }

        public virtual void draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(tex, rect, color);
        }
    }

    public class FireWorkParticle : Particle
    {
        public FireWorkParticle(Texture2D t, Vector2 p, Vector2 v, Game1 g)
            : base(t, p, v, g)
        {
            tex = t;
            pos = p;
            vel = v;
            mainGame = g;
            // Next(0, 4) yields 0 to 3, one value for each of the four colours below.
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
            // From 255 the age falls 10 each update, so the particle dies on the 26th update, when
            // age goes from 5 to -5.
            age -= 10;
            color.A = (byte)age;
            if (age <= 0)
            {
                isAlive = false;
            }
            // Moves 1.2 times the given velocity each update.
            pos += vel * 1.2f;
            rect.X = (int)pos.X;
            rect.Y = (int)pos.Y;
        }

    }
}
