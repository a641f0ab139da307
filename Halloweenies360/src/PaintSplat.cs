/*
 * A paint splat particle that never moves by its own velocity. It fades as it ages and gets a
 * random colour and rotation. While mercutio touches a barrier, the splat is shifted by the depth
 * of mercutio's overlap with each barrier that intersects it, on the side chosen by comparing
 * their centres.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class PaintSplat : Particle
    {
        float rot;
        public PaintSplat(Texture2D t, Vector2 p, Vector2 v, Game1 g)
            : base(t, p, v, g)
        {
            tex = t;
            pos = p;
            vel = v;
            mainGame = g;
            // The velocity is zeroed after being copied, so only the barrier shift below ever
            // changes the position.
            vel = Vector2.Zero;
            // Losing 2 per update from 255, age first drops to zero or below on the 128th update
            // (255 - 256 = -1).
            age = 255;
            // Next(0, 5) returns 0 to 4, one value for each colour branch.
            int theColor = gen.Next(0, 5);
            if (theColor == 0)
            {
                color = Color.Blue;
            }
            else if (theColor == 1)
            {
                color = Color.Yellow;
            }
            else if (theColor == 2)
            {
                color = Color.LimeGreen;
            }
            else if (theColor == 3)
            {
                color = Color.Orange;
            }
            else if (theColor == 4)
            {
                color = Color.White;
            }
            // Rotation is a random angle in radians, from 0 up to but not including 2.
            rot = (float)gen.NextDouble() * 2;
        }
        public override void update(GameTime g)
        {

            age -= 2;
            if (age < 255)
            {
                color.A = (byte)age;
            }

            if (age <= 0)
            {
                isAlive = false;
            }

            if (!mainGame.mercutio.hitBarrier)
            {
                pos += vel;
            }

            if (mainGame.mercutio.hitBarrier)
            {
                // Every barrier that overlaps mercutio is handled in turn, and each shift builds
                // on the last, so several overlaps can move the splat more than once in one
                // update.
                for (int j = mainGame.mercutio.barrierRects.Count - 1; j >= 0; j--)
                {
                    Rectangle r = mainGame.mercutio.barrierRects[j];
                    if (r.Intersects(mainGame.mercutio.rec))
                    {
                        // newPos starts as the current position, so when the inner test fails, the
                        // assignment below leaves pos unchanged.
                        Vector2 newPos = this.pos;
                        //horizontal
                        float combinedHalfWidth = 0.5f * (mainGame.mercutio.barrierRects[j].Width + mainGame.mercutio.rec.Width);
                        //vertical
                        float combinedHalfHeight = 0.5f * (mainGame.mercutio.barrierRects[j].Height + mainGame.mercutio.rec.Height);

                        //the x and y distance from hero to object to collide with.
                        float xDistance = mainGame.mercutio.barrierRects[j].Center.X - mainGame.mercutio.rec.Center.X;
                        float yDistance = mainGame.mercutio.barrierRects[j].Center.Y - mainGame.mercutio.rec.Center.Y;

                        //for hero
                        if (!mainGame.hoodList[0].barrierCorrection && Math.Abs(xDistance) <= combinedHalfWidth && Math.Abs(yDistance) <= combinedHalfHeight)
                        {
                            //correction variables.
                            float xCorrection = combinedHalfWidth * yDistance;
                            // Multiplying each half size by the other axis's distance compares the
                            // offsets scaled to the boxes' shapes. Example: barrier (0,0,100,20)
                            // with centre (50,10), and mercutio (40,-25,20,40) with centre
                            // (50,-5). Then halfWidth is 60, halfHeight 30, xDistance 0 and
                            // yDistance 15, giving xCorrection 900 and yCorrection 0. The first
                            // branch then shifts the splat down by 15 - 0 = 15.
                            float yCorrection = combinedHalfHeight * xDistance;

                            //for top collision
                            if (xCorrection > yCorrection)
                            {
                                if (xCorrection > -yCorrection)
                                {
                                    // The barrier lies below mercutio, so the splat moves down by
                                    // mercutio's bottom minus the barrier's top.
                                    newPos.Y = pos.Y + (mainGame.mercutio.rec.Bottom - mainGame.mercutio.barrierRects[j].Top);
                                }
                                else
                                {
                                    // The barrier lies to the left, so the splat moves left by the
                                    // horizontal overlap.
                                    newPos.X = pos.X - (mainGame.mercutio.barrierRects[j].Right - mainGame.mercutio.rec.Left);
                                }

                            }
                            else
                            {
                                if (xCorrection > -yCorrection)
                                {
                                    // The barrier lies to the right, so the splat moves right by
                                    // the horizontal overlap.
                                    newPos.X = pos.X + (mainGame.mercutio.rec.Right - mainGame.mercutio.barrierRects[j].Left);
                                }
                                else
                                {
                                    // The barrier lies above, so the splat moves up by the
                                    // vertical overlap.
                                    newPos.Y = pos.Y - (mainGame.mercutio.barrierRects[j].Bottom - mainGame.mercutio.rec.Top);
                                }
                            }


                        }


                        pos = newPos;
                    }
                }
            }
        }
        public override void draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(tex, pos, null, color, rot, new Vector2(0, 0), 1, SpriteEffects.None, 0);
        }
    }
}
