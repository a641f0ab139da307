/*
 * A projectile built from either a texture or an animation. It starts hidden, with 200 life, speed
 * 0.7 and damage 1. Each update moves it by its own velocity plus the first hood's velocity,
 * scaled by speed. The hit rectangle is then synced to the position, and the bullet is hidden once
 * its age runs out. Subclasses override checkBullet and draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    // Class for a bullet; this includes the texture, the animation every frame and whether it should be displayed or not
    public class Bullet
    {
        public Texture2D bulletTex;
        public Animation animation;
        public Vector2 bulletPos;
        public Vector2 bulletVel;
        public bool bulletVisible;
        public float rot;
        public Game1 mainGame;
        public int age;
        public float speed;
        public int damage;
        public Rectangle rec;
        public Bullet(Texture2D t, float bRot, Game1 g)
        {
            bulletTex = t;
            bulletVisible = false;
            mainGame = g;
            rot = bRot;
            age = 200;
            speed = .7f;
            damage = 1;
            // bulletPos is still zero here, so the rectangle starts at the origin with the
            // texture's size until the first checkBullet moves it.
            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, bulletTex.Width, bulletTex.Height);
        }
        public Bullet(Animation a, float bRot,  Game1 g)
        {
            animation = a;
            bulletVisible = false;
            mainGame = g;
            rot = bRot;
            age = 200;
            speed = .7f;
            damage = 1;
        }

        public virtual void checkBullet()
        {
            // Adding hoodList[0].vel carries the bullet along with the first hood's motion, so
            // hoodList must hold at least one entry.
            bulletPos += (bulletVel + mainGame.hoodList[0].vel)*speed;
            if (age <= 0)
            {
                bulletVisible = false;
            }
            rec.X = (int)bulletPos.X;
            rec.Y = (int)bulletPos.Y;
            // Age drops after the test, so starting from 200 the 201st call is the first to hide
            // the bullet.
            age--;
        }

        public virtual void updateBullet(GameTime g)
        {
            checkBullet();
        }

        public virtual void draw(SpriteBatch spriteBatch)
        {
            // The origin is computed with integer division of the game's width and height, so it
            // is always a whole number of pixels.
            spriteBatch.Draw(bulletTex, bulletPos, null, Color.White,
                          rot, new Vector2(mainGame.gameWidth / 600, mainGame.gameHeight / 300), 1, SpriteEffects.None, 0);

        }
    }
}
