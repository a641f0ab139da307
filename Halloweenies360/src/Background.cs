/*
 * A scrolling ground tile: the player stays put and the world moves, so each Background shifts by
 * its velocity. While the player (mercutio in Game1) overlaps a barrier, the tile is instead
 * shifted by the depth of that overlap, pushing the barrier back out from under the player. Candy
 * applies the same push to its own position. update rebuilds rec from the new pos. draw skips
 * tiles far from the player.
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
    public class Background
    {
        /// <summary>
        /// pos is the tile's top-left corner. vel is the step added in each free update. update
        /// normalizes vel afterwards, so from the second update on the step has length 1 unless vel
        /// is reassigned.
        /// </summary>
        public Vector2 pos, vel;
        public Texture2D tex;
        public Rectangle rec = new Rectangle();
        public Game1 mainGame;
        public bool malStunned = false;
        /// <summary>
        /// While true, update skips the barrier push. This class only ever clears it. Candy reads
        /// the flag of hoodList[0].
        /// </summary>
        public bool barrierCorrection = false;
        public int timer = 0;

        public Background(Texture2D t, Vector2 pos, Vector2 vel, Game1 g)
        {
            tex = t;
            this.pos = pos;
            this.vel = vel;
            mainGame = g;
        }

        public void update()
        {
            // With no barrier contact the tile scrolls freely and the push flag is cleared.
            if (!mainGame.mercutio.hitBarrier) //if (not colliding)
            {
                pos += vel; //update pos
                barrierCorrection = false;
            }
            else if (mainGame.mercutio.hitBarrier)
            {
                // tempPoint starts from the current pos on each pass, so if several barriers
                // overlap the player, each one adds its own shift.
                for (int i = mainGame.mercutio.barrierRects.Count - 1; i >= 0; i--)
                {
                    Rectangle currentBarrierRectangle = mainGame.mercutio.barrierRects[i];
                    if (currentBarrierRectangle.Intersects(mainGame.mercutio.rec))
                    {
                        Vector2 tempPoint = pos;
                        float combinedHalfWidths =
                        0.5f * (mainGame.mercutio.barrierRects[i].Width + mainGame.mercutio.rec.Width);
                        float combinedHalfHeights =
                        0.5f * (mainGame.mercutio.barrierRects[i].Height + mainGame.mercutio.rec.Height);

                        // Barrier centre minus player centre: positive x means the barrier lies to
                        // the right, positive y means below.
                        float xCollision = mainGame.mercutio.barrierRects[i].Center.X - mainGame.mercutio.rec.Center.X;
                        float yCollision = mainGame.mercutio.barrierRects[i].Center.Y - mainGame.mercutio.rec.Center.Y;

                        if (!barrierCorrection && Math.Abs(xCollision) <= combinedHalfWidths &&
                             Math.Abs(yCollision) <= combinedHalfHeights)
                        {

                            float halfWidthsByY =
                        combinedHalfWidths * yCollision;
                            float halfHeightsByX =
                         combinedHalfHeights * xCollision;

                            // Comparing width times dy with height times dx finds which diagonal
                            // sector of the combined box the barrier centre falls in. Example:
                            // half sizes 20 and 20, barrier 15 below and 5 right, gives 300
                            // against 100 and -100, so the barrier is below.
                            if (halfWidthsByY > halfHeightsByX)
                            {
                                if (halfWidthsByY > -halfHeightsByX)
                                {
                                    // Barrier below: the tile moves down by the vertical overlap.
                                    // A player bottom of 110 against a barrier top of 100 moves it
                                    // down 10.
                                    tempPoint.Y = pos.Y +
                                    (mainGame.mercutio.rec.Bottom - mainGame.mercutio.barrierRects[i].Top);
                                }
                                else
                                {
                                    // Barrier to the left: the tile moves left by the horizontal
                                    // overlap.
                                    tempPoint.X = pos.X -
                                    (mainGame.mercutio.barrierRects[i].Right - mainGame.mercutio.rec.Left);
                                }
                            }


                            else if (halfWidthsByY > -halfHeightsByX)
                            {

                                // Barrier to the right: the tile moves right by the horizontal
                                // overlap.
                                tempPoint.X = pos.X +
                                (mainGame.mercutio.rec.Right - mainGame.mercutio.barrierRects[i].Left);
                            }
                            else
                            {
                                // Barrier above: the tile moves up by the vertical overlap.
                                tempPoint.Y = pos.Y -
                                (mainGame.mercutio.barrierRects[i].Bottom - mainGame.mercutio.rec.Top);
                            }
                        }
                        // If no branch ran, tempPoint still equals pos, so this leaves pos
                        // unchanged.
                        pos = tempPoint;
                    }
                }
            }

            if (vel != Vector2.Zero)
            {
                vel.Normalize();
            }

            // The rectangle follows pos at a fixed size.
            rec = new Rectangle((int)pos.X, (int)pos.Y, 1977, 2048);
        }

        public void draw(SpriteBatch spriteBatch)
        {

            // Tiles whose top-left corner is 5500 units or more from the player are not drawn.
            if (Vector2.Distance(mainGame.mercutio.pos, pos) < 5500)
            {
                spriteBatch.Draw(tex, pos, null, Color.White);
            }
        }//end draw
    }
}
