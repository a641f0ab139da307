/*
 * Runs three fixed boss fights. In each, a stationary boss turns toward the player, lobs rocks at
 * them and loses one health for every player bullet that touches it. Update calls Event1, Event2
 * and EventFinal for each fight whose flag is set while the game is not over. Each call refreshes
 * the health bar rectangles, aims, may fire, checks hits and moves enemy rocks. Draw then renders
 * the rocks and, for each active fight, its health bar and boss animation. All fights share one
 * firing timer and one enemyBullets list, and a finished fight empties that list and sets its
 * completion flag on the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    public class BossEvents
    {
        public Animation boss1Anim,boss2Anim,bossFinalAnim;
        public Rectangle boss1Rect, boss2Rect, bossFinalRect, obj1Rect, obj2Rect, objFinalRect;
        public Vector2 boss1Pos, boss2Pos, bossFinalPos, obj1Pos, obj2Pos, objFinalPos;
        public Vector2 boss1Vel,boss2Vel,bossFinalVel;
        public float boss1Rot, boss2Rot, bossFinalRot, obj1Rot, obj2Rot, objFinalRot;
        /// <summary>
        /// Nothing here sets these flags true. Update and Draw act only while a flag is true, and
        /// each event method clears its own flag when its fight ends.
        /// </summary>
        public bool event1, event2, eventFinal, shoot;
        public int healthBarWidth1,healthBarWidth2,healthBarWidthFinal;
        /// <summary>
        /// Remaining hits per boss, starting at 25, 25 and 50; each intersecting player bullet
        /// removes one.
        /// </summary>
        public int health1,health2,healthFinal;
        public Game1 mainGame;
        private Texture2D healthbarTex, healthbarBorderTex, healthbarBackgroundTex;
        public Rectangle healthbar1, healthbar2, healthbarFinal,healthbarBorder1,healthbarBorder2,healthbarBorderFinal,
            healthbarBackground1,healthbarBackground2, healthbarBackgroundFinal;
        /// <summary>
        /// Shared firing clock for all fights: each event call adds 0.1, so with one fight active a
        /// rock is added about every 50 calls (every 200 for the final boss), and several active
        /// fights advance it faster.
        /// </summary>
        public float timer;
        public int damage1,damage2,damageFinal;
        /// <summary>
        /// Scratch boss-to-player offset, overwritten by whichever event method ran last.
        /// </summary>
        public float XDis, YDis;
        /// <summary>
        /// Rocks fired by every boss, capped at 100 entries and emptied whenever any fight ends.
        /// </summary>
        public List<Bullet> enemyBullets;
        public Random r;
        public BossEvents(Animation a1,Animation a2,Animation a3, Game1 g)
        {
            mainGame = g;
            healthbarTex = mainGame.healthbarTex;
            healthbarBorderTex = mainGame.healthbarBorderTex;
            healthbarBackgroundTex = mainGame.healthbarBackgroundTex;
            this.boss1Anim = a1;
            this.boss2Anim = a2;
            this.bossFinalAnim = a3;
            health1=25;
            health2=25;
            healthFinal = 50;
            damage1 = 10;
            damage2 = 10;
            damageFinal = 25;
            // Bosses stand at fixed map coordinates converted to world space; the event methods
            // redo this conversion on every call.
            boss1Pos = mainGame.mercutio.map.MapToWorld(150,168,true);
            boss2Pos = mainGame.mercutio.map.MapToWorld(335,50,true);
            bossFinalPos = mainGame.mercutio.map.MapToWorld(235,50,true);
            
            enemyBullets=new List<Bullet>();
            r = new Random();
        }

        public void Event1(GameTime g)
        {
            timer += .1f;
            // Bar width is 7 pixels per health point, so 25 health gives 175 px and 24 gives 168
            // px. The bar sits 25 px above the boss position, and the border adds 1 px on each
            // side.
            healthBarWidth1 = 7 * health1;
            healthbar1 = new Rectangle((int)boss1Pos.X, (int)boss1Pos.Y - 25, healthBarWidth1, 5);
            healthbarBorder1 = new Rectangle((int)boss1Pos.X - 1, (int)boss1Pos.Y - 26, healthBarWidth1 + 2,7);
            healthbarBackground1 = new Rectangle((int)boss1Pos.X, (int)boss1Pos.Y-25, healthBarWidth1, 5);

            // The offset runs from the player to the boss, so Atan2 gives the angle pointing away
            // from the player; Draw also uses this angle to rotate the boss sprite.
            XDis = boss1Pos.X - mainGame.mercutio.pos.X;
            YDis = boss1Pos.Y - mainGame.mercutio.pos.Y;
            boss1Rot = (float)(Math.Atan2(YDis, XDis));

            boss1Anim.Update(g);
            // A rock is built on every call but kept only when the timer condition below passes.
            Rock rock = new Rock(mainGame.rock, boss1Rot, mainGame);
            // Multiplying by -4 reverses the away-from-player direction, so the rock heads toward
            // the player. r.Next(-1, 1) returns -1 or 0, so the horizontal part uses either the
            // aim angle or one radian less, while the vertical part always uses the aim angle.
            rock.bulletVel = new Vector2((float)(Math.Cos(boss1Rot+r.Next(-1,1))), (float)(Math.Sin(boss1Rot))) * -4;
            // Places the rock 3.2 steps ahead of the boss, which is 12.8 units from boss1Pos along
            // an unshifted aim.
            rock.bulletPos = boss1Pos + rock.bulletVel * 3.2f;
            rock.bulletVisible = true;

            // Firing needs both room in the list and an elapsed timer. Resetting the timer here
            // restarts the count for every active fight.
            if (enemyBullets.Count() < 100 && timer > 5f)
            {
                enemyBullets.Add(rock);
                timer = 0f;
            }

            // Walks the player's bullets backwards so RemoveAt does not skip the element after a
            // removed bullet; each touching bullet costs one health and is consumed.
            for (int i = mainGame.bulletList.Count - 1; i >= 0; i--)
            {
                if (boss1Anim.destinationRect.Intersects(mainGame.bulletList[i].rec))
                {
                    health1--;
                    mainGame.bulletList.RemoveAt(i);
                }
            }
            // The hit check above uses the animation's own rectangle, not boss1Pos; Draw copies
            // this refreshed position into the animation.
            boss1Pos = mainGame.mercutio.map.MapToWorld(150, 168, true);

            // Every rock in the shared list moves here, so with two fights active, each rock is
            // updated once per active fight in the same Update.
            foreach (Bullet bullet in enemyBullets)
            {
                
                bullet.updateBullet(g);
            }

            // Ends the fight when health reaches zero or the flag is already clear. The shared
            // rock list is emptied back to front, the game is told the boss is beaten, and the
            // flag is dropped so Update stops calling this method.
            if (health1 <= 0 ||!event1)
            {
                for (int i = enemyBullets.Count - 1; i >= 0; i--)
                {
                    enemyBullets.Remove(enemyBullets[i]);
                }
                mainGame.boss1Complete=true;
                event1 = false;
            }
        }

        /// <summary>
        /// Same sequence as Event1, for the second boss at map point (335, 50).
        /// </summary>
        public void Event2(GameTime g)
        {
            timer += .1f;
            healthBarWidth2 = 7 * health2;
            healthbar2 = new Rectangle((int)boss2Pos.X, (int)boss2Pos.Y - 25, healthBarWidth2, 5);
            healthbarBorder2 = new Rectangle((int)boss2Pos.X - 1, (int)boss2Pos.Y - 26, healthBarWidth2+2, 7);
            healthbarBackground2 = new Rectangle((int)boss2Pos.X, (int)boss2Pos.Y-25, healthBarWidth2, 5);

            XDis = boss2Pos.X - mainGame.mercutio.pos.X;
            YDis = boss2Pos.Y - mainGame.mercutio.pos.Y;
            boss2Rot = (float)(Math.Atan2(YDis, XDis));

            boss2Anim.Update(g);
            Rock rock = new Rock(mainGame.rock, boss2Rot, mainGame);
            rock.bulletVel = new Vector2((float)(Math.Cos(boss2Rot + r.Next(-1, 1))), (float)(Math.Sin(boss2Rot))) * -4;
            rock.bulletPos = boss2Pos + rock.bulletVel * 3.2f;
            rock.bulletVisible = true;

            if (enemyBullets.Count() < 100 && timer > 5f)
            {
                enemyBullets.Add(rock);
                timer = 0f;
            }

            for (int i = mainGame.bulletList.Count - 1; i >= 0; i--)
            {
                if (boss2Anim.destinationRect.Intersects(mainGame.bulletList[i].rec))
                {
                    health2--;
                    mainGame.bulletList.RemoveAt(i);
                }
            }
            boss2Pos = mainGame.mercutio.map.MapToWorld(335, 50, true);

            foreach (Bullet bullet in enemyBullets)
            {

                bullet.updateBullet(g);
            }

            if (health2 <= 0 || !event2)
            {
                for (int i = enemyBullets.Count - 1; i >= 0; i--)
                {
                    enemyBullets.Remove(enemyBullets[i]);
                }
                mainGame.boss2Complete = true;
                event2 = false;
            }
        }

        /// <summary>
        /// Same sequence as Event1, for the final boss at map point (235, 50), except that it fires
        /// only once the timer passes 20, four times the threshold of the other bosses.
        /// </summary>
        public void EventFinal(GameTime g)
        {
            timer += .1f;
            healthBarWidthFinal = 7 * healthFinal;
            healthbarFinal = new Rectangle((int)bossFinalPos.X, (int)bossFinalPos.Y - 25, healthBarWidthFinal, 5);
            healthbarBorderFinal = new Rectangle((int)bossFinalPos.X-1, (int)bossFinalPos.Y - 26, healthBarWidthFinal+2, 7);
            healthbarBackgroundFinal = new Rectangle((int)bossFinalPos.X, (int)bossFinalPos.Y-25, healthBarWidthFinal, 5);


            XDis = bossFinalPos.X - mainGame.mercutio.pos.X;
            YDis = bossFinalPos.Y - mainGame.mercutio.pos.Y;
            bossFinalRot = (float)(Math.Atan2(YDis, XDis));

            bossFinalAnim.Update(g);

            Rock rock = new Rock(mainGame.rock, bossFinalRot, mainGame);
            rock.bulletVel = new Vector2((float)(Math.Cos(bossFinalRot + r.Next(-1, 1))), (float)(Math.Sin(bossFinalRot))) * -4;
            rock.bulletPos = bossFinalPos + rock.bulletVel * 3.2f;
            rock.bulletVisible = true;

            if (enemyBullets.Count() < 100 && timer > 20f)
            {
                enemyBullets.Add(rock);
                timer = 0f;
            }
            for (int i = mainGame.bulletList.Count - 1; i >= 0; i--)
            {
                if (bossFinalAnim.destinationRect.Intersects(mainGame.bulletList[i].rec))
                {
                    healthFinal--;
                    mainGame.bulletList.RemoveAt(i);
                }
            }
            bossFinalPos = mainGame.mercutio.map.MapToWorld(235, 50, true);

            foreach (Bullet bullet in enemyBullets)
            {

                bullet.updateBullet(g);
            }

            if (healthFinal <= 0 || !eventFinal)
            {
                for (int i = enemyBullets.Count - 1; i >= 0; i--)
                {
                    enemyBullets.Remove(enemyBullets[i]);
                }
                mainGame.bossFinalComplete = true;
                eventFinal = false;
            }
        }

        /// <summary>
        /// Update the active boss events
        /// </summary>
        /// <param name="g">Game time</param>
        public void Update(GameTime g)
        {
            // The checks are independent and run in order, so several fights can advance in the
            // same frame.
            if (event1 && !mainGame.isGameOver)
            {
                Event1(g);
            }
            if (event2 && !mainGame.isGameOver)
            {
                Event2(g);
            }
            if (eventFinal && !mainGame.isGameOver)
            {
                EventFinal(g);
            }
        }

        public void Draw(SpriteBatch sb)
        {
            // Rocks are drawn first, whether or not any fight is active.
            foreach (Bullet bullet in enemyBullets)
            {
                bullet.draw(sb);
            }
            if (event1 && !mainGame.isGameOver)
            {
                // Border, background and fill are drawn in that order. The background and fill use
                // the same rectangle, so both shrink with health.
                sb.Draw(healthbarBorderTex, healthbarBorder1, Color.White);
                sb.Draw(healthbarBackgroundTex, healthbarBackground1, Color.White);
                sb.Draw(healthbarTex, healthbar1, Color.White);

                // The animation is positioned and turned just before drawing, using values from
                // the last event call.
                boss1Anim.Position = boss1Pos;
                boss1Anim.rotation = boss1Rot;
                boss1Anim.Draw(sb);
            }
            if (event2 && !mainGame.isGameOver)
            {
                sb.Draw(healthbarBorderTex, healthbarBorder2, Color.White);
                sb.Draw(healthbarBackgroundTex, healthbarBackground2, Color.White);
                sb.Draw(healthbarTex, healthbar2, Color.White);
                boss2Anim.Position = boss2Pos;
                boss2Anim.rotation = boss2Rot;
                boss2Anim.Draw(sb);
            }
            if (eventFinal && !mainGame.isGameOver)
            {
                sb.Draw(healthbarBorderTex, healthbarBorderFinal, Color.White);
                sb.Draw(healthbarBackgroundTex, healthbarBackgroundFinal, Color.White);
                sb.Draw(healthbarTex, healthbarFinal, Color.White);
                bossFinalAnim.Position = bossFinalPos;
                bossFinalAnim.rotation = bossFinalRot;
                bossFinalAnim.Draw(sb);
            }
        }
    }
}
