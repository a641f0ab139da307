/*
 * A spinning bullet with one of three random textures. Each checkBullet step moves it by its own
 * velocity plus the first hood's velocity, scaled by 1.7, and turns it by a random per-ball spin
 * amount. It hides itself after its age runs out. Draw rotates the sprite about its centre, and
 * the collision box is kept centred to match.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    public class Paintball : Bullet
    {
        float twirl=0;
        float dt;
        private Random gen = new Random();


        public Paintball(Texture2D t, float bRot, Game1 g)
            : base(t, bRot, g)
        {
            bulletTex = t;
            bulletVisible = false;
            mainGame = g;
            age = 100;
            speed = 1.7f;
            damage = 2;
            // A random value in [0, 1) is subtracted from twirl on every step, so each ball spins
            // at its own constant rate.
            dt = (float)gen.NextDouble();
            // gen.Next(0, 3) returns 0, 1 or 2, so exactly one texture branch runs.
            int x = gen.Next(0, 3);
            if (x == 0)
            {
                bulletTex = mainGame.paintball1;
            }
            if (x == 1)
            {
                bulletTex = mainGame.paintball2;
            }
            if (x == 2)
            {
                bulletTex = mainGame.paintball3;
            }
            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, bulletTex.Width, bulletTex.Height);
        }
        public override void checkBullet()
        {
            // Adding hoodList[0].vel makes the ball also drift with the first entry of the hood
            // list.
            bulletPos += (bulletVel + mainGame.hoodList[0].vel) * speed;
            // With age starting at 100, the test first passes on the 101st call, when age has
            // counted down to 0.
            if(age <= 0)
                bulletVisible = false;
            age--;
            twirl -= dt;
            // The ball is drawn centred on bulletPos, so its box is too.
            rec.X = (int)bulletPos.X - bulletTex.Width / 2;
            rec.Y = (int)bulletPos.Y - bulletTex.Height / 2;
        }
        public override void draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(bulletTex, bulletPos, null, Color.White, twirl, new Vector2(bulletTex.Width/2, bulletTex.Height/2), 1f, SpriteEffects.None, 0f);
        }
    }
}
