/*
 * A candy pickup that moves with the ground, drifts to the player once close and spreads away from
 * other candies. Update first moves it by vel, or, during barrier contact, by the same overlap
 * push as Background. Then homing steps it toward the player, and avoid nudges it away from nearby
 * candies in mainGame.candyList. Last, the rectangle and spin are refreshed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace Halloweenies360
{
    public class Candy
    {
        public Texture2D candyTexture;
        public Vector2 candyPosition;
        /// <summary>
        /// The constructor doesn't set vel, so it stays zero unless assigned from outside.
        /// </summary>
        public Vector2 vel;
        /// <summary>
        /// Once set to true it is never cleared in this class.
        /// </summary>
        public bool homing; 
        public Game1 mainGame;
        public Rectangle candyRectangle;
        public float candyRotation;

        public Candy(Texture2D t, Vector2 p, Game1 g, float r, bool h)
        {
            candyTexture = t; 
            candyPosition = p;
            mainGame = g; 
            // The rectangle's top-left corner is the spawn point, sized to the texture.
            candyRectangle = new Rectangle((int)p.X, (int)p.Y, t.Width, t.Height);
            candyRotation = 0.0f;
            homing = h;
        }
        public void Update(GameTime g)
        {
            if (!mainGame.mercutio.hitBarrier) //if (not colliding)
            {
                candyPosition += vel; //update pos
            }
            else if (mainGame.mercutio.hitBarrier)
            {

                // The same overlap push as Background.update, applied to candyPosition.
                for (int i = mainGame.mercutio.barrierRects.Count - 1; i >= 0; i--)
                {
                    Rectangle currentBarrierRectangle = mainGame.mercutio.barrierRects[i];
                    if (currentBarrierRectangle.Intersects(mainGame.mercutio.rec))
                    {
                        Vector2 tempPoint = candyPosition;
                        float combinedHalfWidths =
                        0.5f * (mainGame.mercutio.barrierRects[i].Width + mainGame.mercutio.rec.Width);
                        float combinedHalfHeights =
                        0.5f * (mainGame.mercutio.barrierRects[i].Height + mainGame.mercutio.rec.Height);

                        float xCollision = mainGame.mercutio.barrierRects[i].Center.X - mainGame.mercutio.rec.Center.X;
                        float yCollision = mainGame.mercutio.barrierRects[i].Center.Y - mainGame.mercutio.rec.Center.Y;

                        // The flag read here belongs to the first ground tile, so candies skip the
                        // push exactly when that tile does.
                        if (!mainGame.hoodList[0].barrierCorrection && Math.Abs(xCollision) <= combinedHalfWidths &&
                             Math.Abs(yCollision) <= combinedHalfHeights)
                        {

                            float halfWidthsByY =
                        combinedHalfWidths * yCollision;
                            float halfHeightsByX =
                         combinedHalfHeights * xCollision;

                            if (halfWidthsByY > halfHeightsByX)
                            {
                                if (halfWidthsByY > -halfHeightsByX)
                                {
                                    tempPoint.Y = candyPosition.Y +
                                    (mainGame.mercutio.rec.Bottom - mainGame.mercutio.barrierRects[i].Top);
                                }
                                else
                                {
                                    tempPoint.X = candyPosition.X -
                                    (mainGame.mercutio.barrierRects[i].Right - mainGame.mercutio.rec.Left);
                                }
                            }


                            else if (halfWidthsByY > -halfHeightsByX)
                            {

                                tempPoint.X = candyPosition.X +
                                (mainGame.mercutio.rec.Right - mainGame.mercutio.barrierRects[i].Left);
                            }
                            else
                            {
                                tempPoint.Y = candyPosition.Y -
                                (mainGame.mercutio.barrierRects[i].Bottom - mainGame.mercutio.rec.Top);
                            }
                        }
                        candyPosition = tempPoint;
                    }
                }
            }

            if (homing)
            {
                Vector2 playerPos = mainGame.mercutio.pos;

                // Homing moves 2 units per update.
                double speed = 2;
                float x = candyPosition.X - playerPos.X;
                float y = candyPosition.Y - playerPos.Y;
                // This is the angle from the player to the candy, so subtracting its cosine and
                // sine steps straight at the player. A candy 30 units to the right gives angle 0,
                // and its X drops by 2.
                Double slope = (float)Math.Atan2(y, x);
                // Within 3 units on both axes the candy stops moving, so it doesn't step past the
                // player and back.
                if (x < 3 && y < 3 && x > -3 && y > -3)
                {

                }
                else
                {
                    candyPosition.X -= (float)(speed * Math.Cos(slope));
                    candyPosition.Y -= (float)(speed * Math.Sin(slope));
                }


            }
            // Coming within 75 units switches homing on. Since the homing step has already run,
            // movement starts on the next Update.
            if (Vector2.Distance(mainGame.mercutio.pos, candyPosition) < 75)
            {
                homing = true;
            }


            // Separation runs after the homing step, so it can move the candy off its straight
            // path to the player.
            avoid();
            candyRectangle = new Rectangle((int)candyPosition.X, (int)candyPosition.Y, candyTexture.Width, candyTexture.Height);
            // Spin grows by 0.01 radians per update and wraps to 0 once past two pi.
            candyRotation += 0.01f;
            if (candyRotation > MathHelper.TwoPi)
            {
                candyRotation = 0.0f;
            }
        }

        /// <summary>
        /// Sums the offsets from every candy within 10 units and moves by a fifth of the total. The
        /// loop also meets this candy itself at distance 0: it counts as a neighbour but adds
        /// nothing. Example: one other candy 4 units to the right gives forces of (-4, 0), a move
        /// of 0.8 left.
        /// </summary>
        public virtual void avoid()
        {
            Vector2 forces = new Vector2(0, 0);
            int neighbors = 0;
            foreach (Candy c in mainGame.candyList)
            {
                if (Vector2.Distance(candyPosition, c.candyPosition) < 10)
                {
                    neighbors++;
                    forces += Vector2.Subtract(candyPosition, c.candyPosition);
                }
            }
            if (neighbors > 0)
            {
                // The sum is divided by 5 rather than by the neighbour count, so more neighbours
                // push harder.
                candyPosition += forces / 5;
            }
        }

        public void draw(SpriteBatch spriteBatch)
        {
            // The centre origin makes candyPosition the sprite's centre and its pivot for
            // rotation.
            spriteBatch.Draw(candyTexture, candyPosition, null, Color.White, candyRotation, new Vector2(candyTexture.Width / 2, candyTexture.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
