/*
 * Makes a weaving firework bullet. Each update turns its heading by 0.1 radians in a randomly
 * chosen direction, recomputes its velocity from that heading, and trails particles. It explodes
 * when its 200-update age runs out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360 {
    public class RomanCandle : Bullet {
        
        public bool rotInc;
        public float startRot;
        public float deltaRot;
        Random gen = new Random();

        public RomanCandle (Texture2D t, float bRot, Game1 g) : base(t, bRot, g) {
            bulletTex = t;
            this.rot = bRot;
            this.startRot = bRot;
            rotInc = false;
            mainGame = g;
            deltaRot = 0.1f;
            age = 200;
            speed = 2.4f;
            rec = new Rectangle((int)bulletPos.X, (int)bulletPos.Y, bulletTex.Width, bulletTex.Height);
            damage = 3;
        }

        /// <summary>
        /// Steps rot by deltaRot in the current turning direction and derives the velocity from it;
        /// for example, rot 0 gives a velocity of (-2.4, 0), along negative X.
        /// </summary>
        public void bulletPath () {
            if (rotInc == false) {
                rot -= deltaRot;
            }
            else if (rotInc == true) {
                rot += deltaRot;
            }
            bulletVel.X = -(float)Math.Cos(rot) * speed;
            bulletVel.Y = -(float)Math.Sin(rot) * speed;
            rec.X = (int)bulletPos.X;
            rec.Y = (int)bulletPos.Y;
        }

        public override void updateBullet(GameTime g) {
            age -= 1;
            bulletPath();
            checkBullet();

            // Next(0, 3) yields 0, 1 or 2. On 2 the turning direction is left as it was.
            int randomInt = gen.Next(0, 3);
            if (randomInt == 0) {
                rotInc = true;
            }
            if (randomInt == 1) {
                rotInc = false;
            }
            
            // Age starts at 200, so particles begin on the 11th update, two per update, each in a
            // random unit direction.
            if (age < 190) {
                for (int i = 0; i < 2; i++) {
                    float angle = (float)(mainGame.gen.NextDouble() * Math.PI * 2);
                    float xVel = (float)Math.Cos(angle);
                    float yVel = (float)Math.Sin(angle);
                    mainGame.partiList.Add(new FireWorkParticle(mainGame.partiTex, bulletPos, new Vector2(xVel, yVel), mainGame));
                }
            }

            // At age 0, after 200 updates, it calls addBoom at its position and hides itself.
            if (age <= 0) {
                mainGame.addBoom(bulletPos);
                bulletVisible = false;
            }

            
        }
    }
}
