using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class Rock : Bullet
    {
        //for rotation
        float twirl;

        //decreasing variable for rotation
        float dt;

        //a random number generator for varying speed and rotation between rocks
        Random gen = new Random();
        public Rock(Texture2D t, float bRot, Game1 g)
            : base(t, bRot, g)
        {
            bulletTex = t;
            bulletVisible = false;
            mainGame = g;

            // Half the base lifetime: the rock hides on the 101st update.
            age = 100;
            speed = .7f;
            // Spin step of 0 to 0.5 radians per update.
            dt = (float) gen.NextDouble()/ 2;
            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, bulletTex.Width, bulletTex.Height);

        }

      

        public override void checkBullet()
        {
            bulletPos += (bulletVel + mainGame.hoodList[0].vel) * speed;
            if (age <= 0)
            {
                bulletVisible = false;
            }
            // The rock is drawn centred on bulletPos, so its box is too.
            rec.X = (int)bulletPos.X - bulletTex.Width / 2;
            rec.Y = (int)bulletPos.Y - bulletTex.Height / 2;
            age--;
            // twirl only decreases, so the rock turns counterclockwise on screen at a steady rate.
            twirl -= dt;
        }

        /// <summary>
        /// The origin at the texture centre makes the rock spin in place, so bulletPos is where its
        /// centre is drawn.
        /// </summary>
        public override void draw(SpriteBatch spriteBatch)
        {
            //drawn with rotation with center as the origin
            spriteBatch.Draw(bulletTex, bulletPos, null, Color.White,
                          twirl, new Vector2(bulletTex.Width / 2, bulletTex.Height / 2), 1, SpriteEffects.None, 0);

           
        }
    }
}
