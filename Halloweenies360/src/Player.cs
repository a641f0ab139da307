/*
 * Runs the player character in a top-down shooter where the player's sprite stays put and the
 * world scrolls: movement input sets matching velocities on the background pieces, candy, enemies
 * and paint splats, so they slide opposite to the chosen heading. Each frame, update retracks the
 * map end tile from pos, advances the feet and body animations, and resolves hits with enemies,
 * boss bullets and candy. It then refreshes quests and barrier rectangles, clamps stamina and,
 * when a gamepad is connected and no conversation is active, runs xboxControls. xboxControls fixes
 * the order move, shooting, FiringBoom, switchWeapon, so a rocket burst spawns its first candle in
 * the same frame the trigger starts it. Much of the state lives on Game1 and is shared through
 * mainGame: the entity lists, HUD fields, stamina and sounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Halloweenies360
{
    /// <summary>
    /// Holds the player's input state, weapon and ammo stats and barrier data; nothing in this
    /// class writes pos after construction, so movement shows up as the world's velocities rather
    /// than as a change of pos.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// Anchor point for drawing feet, body and head, and the point from which bullets spawn and
        /// melee range is measured.
        /// </summary>
        public Vector2 pos;
        public Vector2 weaponPos;
        public Vector2 weaponO;
        /// <summary>
        /// Hit box used against enemies, boss bullets, candy and barriers; update rebuilds it from
        /// pos and the head texture size after the collision checks, so those checks see the
        /// previous frame's box.
        /// </summary>
        public Rectangle rec = new Rectangle();
        public float speed;
        /// <summary>
        /// Movement heading in radians, built as Atan2(y, -x) of the input, so 0 points left,
        /// PiOver2 up and Pi right; world velocities use (cos rot, sin rot) times speed.
        /// </summary>
        public float rot;
        /// <summary>
        /// Aim angle in the same convention as rot; bullets fly along -(cos, sin) of it, so an
        /// angle of Pi sends a shot toward +X.
        /// </summary>
        public float facingRot;
        /// <summary>
        /// Cached left, right, top and bottom edges of rec, refreshed alongside it in update.
        /// </summary>
        public float plX;
        public float prX;
        public float ptY;
        public float pbY;
        /// <summary>
        /// Set while movement input is held; updateAnimation uses it to run or pause the feet.
        /// </summary>
        public bool ismoving;
        /// <summary>
        /// True when rec overlapped a barrier box in the last check; isFutureCollision reads the
        /// same flag on mainGame.mercutio.
        /// </summary>
        public bool hitBarrier;
        /// <summary>
        /// Latch so updateBarriers scans the whole tile map for barrier tiles only once.
        /// </summary>
        public bool getBarRects;
        public Animation feet;
        public Animation body;
        public Texture2D head;
        public Game1 mainGame;
        /// <summary>
        /// switchWeapon and shooting compare currentWeapon with literal numbers in a different
        /// order: 0 slingshot, 1 boomstick, 2 rubber band, 3 noodle, 4 paddleball, 5 paintball.
        /// </summary>
        public const int SLINGSHOT = 0;
        public const int PADDLEBALL = 1;
        public const int RUBBERBAND = 2;
        public const int BOOMSTICK = 3;
        public const int NOODLE = 4;
        public const int PAINTBALL = 5;
        /// <summary>
        /// Index 0 to 5 in the order used by switchWeapon; it can sit at 6 for one frame when the
        /// paintball is locked, and the next switchWeapon call wraps it to 0.
        /// </summary>
        public int currentWeapon;
        public Texture2D currentWeaponTex;
        /// <summary>
        /// Bumper states from the end of the last switchWeapon call, so a held bumper changes
        /// weapon only once per press.
        /// </summary>
        public ButtonState previousLB;
        public ButtonState previousRB;
        /// <summary>
        /// Read by the noodle and paddleball attacks so they trigger only when the trigger crosses
        /// 0.5 from below.
        /// </summary>
        public float previousRT; // stores previous right trigger
        int wheelVal = Mouse.GetState().ScrollWheelValue; // use for switching weapons
        private Random gen = new Random();
        public Map map;
        /// <summary>
        /// Paired with refEPos: update keeps refEPos equal to the world position of the tile
        /// refEPoint.
        /// </summary>
        public Point refEPoint; // stores first endpoint 
        public Vector2 refEPos; // ^^^ in world coords
        public double endPointTimer = 0f;
        /// <summary>
        /// Last offset of pos from refEPos measured in tiles, set in update.
        /// </summary>
        public float x, y;
        
        /// <summary>
        /// World boxes tested against rec; rebuilt every frame, last of all by createBarriers.
        /// </summary>
        public List<Rectangle> barrierRects = new List<Rectangle>();
        /// <summary>
        /// Column and row of every MapBarrier tile, filled once by updateBarriers.
        /// </summary>
        public List<Point> barrierPoints = new List<Point>();
        public List<Point> closeTiles = new List<Point>();

        // stats
        public int candyTotal;
        public int candyInventory;
        /// <summary>
        /// Starts at 100 and is lowered by enemy contact and boss bullets; this class only
        /// subtracts from it.
        /// </summary>
        public int health;
        /// <summary>
        /// True while a roman candle burst is running; blocks starting another burst and spending
        /// more boomAmmo until FiringBoom ends it.
        /// </summary>
        private bool isFiringBoom;
        /// <summary>
        /// Burst countdown from 100 in steps of 2; a candle spawns whenever the value checked is a
        /// multiple of 5.
        /// </summary>
        public float romanRate;
        /// <summary>
        /// Cooldown thresholds compared with standardFireRate, which grows by 0.1 per shooting
        /// call; a larger value means slower fire.
        /// </summary>
        public float slingRate;
        public float paddleRate;
        public float rubRate;
        public float noodleRate;
        public float paintRate;
        /// <summary>
        /// Cooldown timer shared by all weapons and reset to 0 on each shot or melee swing;
        /// switching weapons does not reset it.
        /// </summary>
        public float standardFireRate;
        public float romanAcc;
        public float slingAcc;
        public float rubAcc;
        public float paintAcc;
        /// <summary>
        /// Ammo counts for the ranged weapons; noodle and paddleball spend mainGame.staminaWidth
        /// instead.
        /// </summary>
        public int slingAmmo;
        public int rubberAmmo;
        public int PaintAmmo;
        public int boomAmmo;
        //Quests
        public Quests quests; 

        /// <summary>
        /// Takes feet and body animations, the head texture, a start position and the game; the
        /// head's width and height set the hit box size. Creates its own Quests and Map, so
        /// mainGame's Content, boomstick texture and mapQuad must already be usable.
        /// </summary>
        public Player(Animation a, Animation b, Texture2D h, Vector2 p, Game1 g)
        {
            feet = a;
            body = b;
            head = h;
            pos = p;
            rec = new Rectangle((int)pos.X, (int)pos.Y, h.Width, h.Height);
            mainGame = g;
            quests = new Quests(mainGame);
            speed = 1f;
            ismoving = false;
            hitBarrier = false;
            getBarRects = false;
            currentWeapon = 0;
            currentWeaponTex = mainGame.boomstick;
            weaponPos = pos;
            weaponO = new Vector2(0f, 0f);
            health = 100;
            romanRate = 100;
            slingRate = 2f;
            paddleRate = 2f;
            rubRate = 6f;
            noodleRate = 2f;
            paintRate = .4f;
            standardFireRate = 0;
            romanAcc = 0;
            slingAcc = 0;
            rubAcc = 0;
            paintAcc = 0;
            slingAmmo = 100;
            rubberAmmo = 100;
            PaintAmmo = 100;
            boomAmmo = 10;

            plX = rec.Left;
            prX = rec.Right;
            ptY = rec.Top;
            pbY = rec.Bottom;

            // map stuff
            map = new Map(new Vector2(-(4800), -(3200)), 6400, 3200, mainGame, false);
            // The map above is placed at offset (-4800, -3200) with size 6400 by 3200, and its
            // viewport is given the same size once content loads.
            map.LoadContent(mainGame.Content);
            map.UpdateMapViewport(6400, 3200);
            // Map quadrant 1 replaces the map's default end tile with tile (154, 170).
            if (mainGame.mapQuad == 1)
            {
                map.endTile = new Point(154, 170);
            }
            refEPoint = map.endTile; // initialize endpoint ////////////////////////////////////////////////////////////////////////////////// Start map character location point
            // refEPos starts at (640, 360) as the world position belonging to refEPoint; each
            // update overwrites it with MapToWorld of the tracked tile.
            refEPos = new Vector2(640, 360);

        }

        /// <summary>
        /// Same tracking step as the start of update: the distance from refEPos to pos becomes
        /// whole tiles, endTile moves by that many, and the reference is re-anchored at the new
        /// tile. The int cast truncates toward zero, so with pos 2.7 tiles right of and 1.3 tiles
        /// above refEPos, endTile shifts by (+2, -1), and refEPos moves to that tile's world
        /// position rather than to pos.
        /// </summary>
        public void findEndPoint()
        {
            float difx = pos.X - refEPos.X;
            difx /= Map.tileSize; // world units per tile
           
            float dify = pos.Y - refEPos.Y; // translate from player position to end tile index
            dify /= Map.tileSize;

            map.endTile = new Point(refEPoint.X + (int)difx, refEPoint.Y + (int)dify);
            refEPoint = map.endTile; // overwrite reference endpoint
            refEPos = map.MapToWorld(refEPoint, true);

        }
        /// <summary>
        /// Gamepad movement: when the left stick is off center, sets velocity (cos rot, sin rot)
        /// times speed on every background piece, candy, enemy and paint splat so the world slides
        /// under the player; when centered, stops backgrounds and candy. rot is recomputed only
        /// later in this method, so the velocities here use the heading from the previous call.
        /// </summary>
        public void move(GameTime g)
        {
            if (GamePad.GetState(mainGame.p).ThumbSticks.Left.X != 0 || GamePad.GetState(mainGame.p).ThumbSticks.Left.Y != 0)
            {

                ismoving = true;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {
                    // Each object's update runs after the X component is set and again after Y, so
                    // it is called twice per call of move.
                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();
                }
                foreach (Candy candy in mainGame.candyList)
                {
                    candy.vel.X = (float)Math.Cos(rot) * speed;
                    candy.Update(g);
                    candy.vel.Y = (float)Math.Sin(rot) * speed;
                    candy.Update(g);
                    
                }
                foreach (Enemy bad in mainGame.enemyList)
                {
                    // Enemies copy the first background's velocity instead of computing their own,
                    // so hoodList must hold at least one entry.
                    bad.vel.X = mainGame.hoodList[0].vel.X;
                    bad.update(g);
                    bad.vel.Y = mainGame.hoodList[0].vel.Y;
                    bad.update(g);
                }
                // Only PaintSplat particles scroll with the world; other particles keep their own
                // velocity.
                foreach (Particle paint in mainGame.partiList)
                {
                    if (paint is PaintSplat)
                    {
                        paint.vel.X = (float)Math.Cos(rot) * speed;
                        paint.update(g);
                        paint.vel.Y = (float)Math.Sin(rot) * speed;
                        paint.update(g);
                    }
                }
            }

            // check if player stops moving

            if (GamePad.GetState(mainGame.p).ThumbSticks.Left.X == 0 && GamePad.GetState(mainGame.p).ThumbSticks.Left.Y == 0)
            {
                // Backgrounds are zeroed before enemies copy hoodList[0], so enemies take a zero
                // velocity and are still updated twice.
                ismoving = false;
                foreach (Background hood in mainGame.hoodList)
                {
                    hood.vel = Vector2.Zero;
                }
                foreach (Candy candy in mainGame.candyList)
                {
                    candy.vel = Vector2.Zero;
                }
                foreach (Enemy bad in mainGame.enemyList)
                {
                    bad.vel.X = mainGame.hoodList[0].vel.X;
                    bad.update(g);
                    bad.vel.Y = mainGame.hoodList[0].vel.Y;
                    bad.update(g);
                }
            }


            // Right stick deflected: aim comes from the right stick and heading from the left.
            // Example: right stick fully right gives Atan2(0, -1) = Pi, so shots travel toward +X.
            if (GamePad.GetState(mainGame.p).ThumbSticks.Right.Y > 0 || GamePad.GetState(mainGame.p).ThumbSticks.Right.Y < 0
                || GamePad.GetState(mainGame.p).ThumbSticks.Right.X > 0 || GamePad.GetState(mainGame.p).ThumbSticks.Right.X < 0)
            {
                facingRot = (float)Math.Atan2(GamePad.GetState(mainGame.p).ThumbSticks.Right.Y, -GamePad.GetState(mainGame.p).ThumbSticks.Right.X);
                rot = (float)Math.Atan2(GamePad.GetState(mainGame.p).ThumbSticks.Left.Y, -GamePad.GetState(mainGame.p).ThumbSticks.Left.X);
            }
            else if (GamePad.GetState(mainGame.p).ThumbSticks.Right.X == 0 && GamePad.GetState(mainGame.p).ThumbSticks.Right.Y == 0
                && (GamePad.GetState(mainGame.p).ThumbSticks.Left.Y > 0 || GamePad.GetState(mainGame.p).ThumbSticks.Left.Y < 0
                || GamePad.GetState(mainGame.p).ThumbSticks.Left.X > 0 || GamePad.GetState(mainGame.p).ThumbSticks.Left.X < 0))
            {
                // Only the left stick deflected, so the player faces where they walk; with neither
                // stick moved, rot and facingRot keep their previous values.
                rot = (float)Math.Atan2(GamePad.GetState(mainGame.p).ThumbSticks.Left.Y, -GamePad.GetState(mainGame.p).ThumbSticks.Left.X);
                facingRot = rot;
            }
        }

        /// <summary>
        /// Keyboard movement with WASD; diagonal pairs are checked first, so W with D gives
        /// 3*PiOver4 and beats W alone, and W with S alone falls to the W branch. Unlike move, only
        /// backgrounds get a velocity here; candy, enemies and particles are not touched.
        /// </summary>
        public void pcMove(GameTime g)
        {

            if (Keyboard.GetState().IsKeyDown(Keys.W) && Keyboard.GetState().IsKeyDown(Keys.D))
            {

                ismoving = true;
                // 3*PiOver4 gives velocity (-0.71, 0.71) times speed, sliding the world left and
                // down so the player appears to go up and right.
                rot = MathHelper.PiOver4 * 3;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {

                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }


            }
            else if (Keyboard.GetState().IsKeyDown(Keys.W) && Keyboard.GetState().IsKeyDown(Keys.A))
            {

                ismoving = true;
                rot = MathHelper.PiOver4;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {
                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }


            }
            else if (Keyboard.GetState().IsKeyDown(Keys.S) && Keyboard.GetState().IsKeyDown(Keys.D))
            {

                ismoving = true;
                // 5*PiOver4 gives (-0.71, -0.71) times speed, so the world slides left and up and
                // the player appears to go down and right.
                rot = MathHelper.PiOver4 * 5;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {
                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }


            }
            else if (Keyboard.GetState().IsKeyDown(Keys.S) && Keyboard.GetState().IsKeyDown(Keys.A))
            {

                ismoving = true;
                rot = MathHelper.PiOver4 * 7;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {
                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }


            }
            else if (Keyboard.GetState().IsKeyDown(Keys.W)) //up
            {

                ismoving = true;
                rot = MathHelper.PiOver2;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {

                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }



            }
            else if (Keyboard.GetState().IsKeyDown(Keys.S)) // down
            {

                ismoving = true;
                rot = MathHelper.PiOver2 * 3;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {

                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }



            }
            else if (Keyboard.GetState().IsKeyDown(Keys.D)) //right
            {

                ismoving = true;
                rot = (float)Math.PI;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {

                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }



            }
            else if (Keyboard.GetState().IsKeyDown(Keys.A)) // left
            {

                ismoving = true;
                rot = 0;
                // bad guy moving ***********************************************************************************
                foreach (Background hood in mainGame.hoodList)
                {

                    hood.vel.X = (float)Math.Cos(rot) * speed;
                    hood.update();
                    hood.vel.Y = (float)Math.Sin(rot) * speed;
                    hood.update();

                }



            }
            // check if player stops moving 

            if (Keyboard.GetState().IsKeyUp(Keys.W) && Keyboard.GetState().IsKeyUp(Keys.A) && Keyboard.GetState().IsKeyUp(Keys.S) && Keyboard.GetState().IsKeyUp(Keys.D))
            {
                // Reached only when all four keys are up; other keys do not count as movement.
                ismoving = false;
                foreach (Background hood in mainGame.hoodList)
                {
                    hood.vel = Vector2.Zero;
                }
            }
            // face mouse no matter what

            Vector2 dir = new Vector2(Mouse.GetState().X - pos.X, Mouse.GetState().Y - pos.Y);
            // Aim follows the mouse. Atan2(X, Y) is measured from +Y, so negating it and
            // subtracting Pi/2 gives the rot convention: a cursor straight right of pos gives -Pi,
            // a shot toward +X.
            dir.Normalize();
            facingRot = -(float)Math.Atan2(dir.X, dir.Y) - (float)Math.PI / 2;

        }

        /// <summary>
        /// Syncs animation positions and angles with pos, rot and facingRot. While moving, the
        /// rotation is written to the current feet before feet is switched to mainGame.walking,
        /// which then stays as the feet animation; when idle the feet pause and turn to face the
        /// aim.
        /// </summary>
        public void updateAnimation()
        {
            feet.Position = pos;
            body.rotation = facingRot;
            body.Position = pos;
            if (ismoving)
            {
                feet.rotation = rot;
                feet = mainGame.walking;
                feet.pause = false;
            }
            else
            {
                feet.pause = true;
                feet.rotation = facingRot;
            }
        }

        /// <summary>
        /// Draws feet, then body, then head, so the head is on top; the head rotates by facingRot
        /// around its center, so it is centered on pos while rec uses pos as its top-left corner.
        /// </summary>
        public void buildPlayer(SpriteBatch spriteBatch)
        {
            feet.Draw(spriteBatch);
            body.Draw(spriteBatch);
            spriteBatch.Draw(head, pos, null, Color.White, facingRot, new Vector2(head.Width / 2, head.Height / 2), 1f, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Walks the list backwards so RemoveAt does not shift unvisited items; each overlapping
        /// candy adds one to candyTotal, plays a sound and queues a floating text.
        /// </summary>
        public void pickupCandy()
        {
            for (int i = mainGame.candyList.Count - 1; i >= 0; i--)
            {
                if (rec.Intersects(mainGame.candyList[i].candyRectangle))
                {
                    mainGame.soundfx.candyPickup.Play();
                    candyTotal++;
                    mainGame.candyList.RemoveAt(i);
                    mainGame.candyText.Add(new FloatingText("Candy +1", Color.Yellow, mainGame));
                }
            }
        }
        /// <summary>
        /// Any enemy touching rec costs its damage in health and is removed; several overlapping
        /// enemies all hit in the same frame.
        /// </summary>
        public void checkEnemyCollision()
        {
            
            for (int i = mainGame.enemyList.Count-1; i >= 0; i--)
            {
                if (rec.Intersects(mainGame.enemyList[i].animation.destinationRect))
                {
                    mainGame.soundfx.hit.Play();
                    health -= mainGame.enemyList[i].damage;
                    mainGame.inflictedDamage.Add(new FloatingText("Health -" + mainGame.enemyList[i].damage, Color.Red, mainGame));
                    mainGame.enemyList.RemoveAt(i); // remove that enemy
                }
            }
        }
        /// <summary>
        /// Boss bullets that hit cost 5 health each and are removed; misses whose age has reached
        /// zero or below are dropped in the same pass.
        /// </summary>
        public void checkEnemyBulletCollision()
        {

            for (int i = mainGame.bossEvents.enemyBullets.Count-1; i >= 0; i--)
            {
                if (rec.Intersects(mainGame.bossEvents.enemyBullets[i].rec))
                {
                    mainGame.soundfx.hit.Play();
                    mainGame.soundfx.boss.Play();
                    health -= 5;
                    mainGame.inflictedDamage.Add(new FloatingText("Health -5", Color.Red, mainGame));
                    mainGame.bossEvents.enemyBullets.RemoveAt(i); // remove that bullet
                }
                else if (mainGame.bossEvents.enemyBullets[i].age <= 0)
                {
                    mainGame.bossEvents.enemyBullets.RemoveAt(i);
                }
            }
            // Second pass removes any remaining bullets whose age has run out.
            for (int i = mainGame.bossEvents.enemyBullets.Count -1; i >= 0; i--)
            {
                if (mainGame.bossEvents.enemyBullets[i].age <= 0)
                {
                    mainGame.bossEvents.enemyBullets.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Cycles weapons on a bumper press edge, skipping weapons the quests have not unlocked;
        /// the slingshot is never checked against a quest. Each check falls through to the next
        /// index, so a run of locked weapons is skipped in one press. Example: at 0 with only the
        /// paintball unlocked, RB steps 1, 2, 3, 4 to 5 and loads the paintball gun; from 5, RB
        /// reaches 6 and the range check below wraps to the slingshot.
        /// </summary>
        public void switchWeapon(GameTime g)
        {

            // checks weapon switching using the bumpers
            if (GamePad.GetState(mainGame.p).Buttons.RightShoulder == ButtonState.Pressed && previousRB == ButtonState.Released)
            {
                currentWeapon++;
                mainGame.soundfx.weaponSwap.Play();
                if (currentWeapon == 0)
                {
                    body.Initialize(mainGame.slingshot, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);

                }
                if (currentWeapon == 1)
                {
                    if (quests.haveBoomstick)
                        body.Initialize(mainGame.boomstick, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon++;
                }

                if (currentWeapon == 2)
                {
                    // if player has it then set weapon and animation
                    if (quests.haveRubberband)
                        body.Initialize(mainGame.rubberbandgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon++;
                }
                if (currentWeapon == 3)
                {
                    // if player has it then set weapon and animation
                    if (quests.haveNoodle)
                        body.Initialize(mainGame.noodle, pos, 75, 75, 6, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon++;
                }
                if (currentWeapon == 4)
                {
                    if (quests.havePaddleball)
                        body.Initialize(mainGame.paddleball, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon++;
                }
                if (currentWeapon == 5)
                {
                    if (quests.havePaintball)
                        body.Initialize(mainGame.paintballgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon++;
                }
            }
            if (GamePad.GetState(mainGame.p).Buttons.LeftShoulder == ButtonState.Pressed && previousLB == ButtonState.Released)
            {
                // Going down from 0 wraps to 5 first; the cascade runs 5 down to 0 and stops at
                // the first unlocked weapon, and 0 always takes the slingshot, so the index cannot
                // drop below 0 here.
                currentWeapon--;
                // below the slingshot wraps round to the top, and locked weapons are skipped on the way down
                if (currentWeapon < 0)
                    currentWeapon = 5;
                if (currentWeapon == 5)
                {
                    if (quests.havePaintball)
                        body.Initialize(mainGame.paintballgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon--;
                }
                if (currentWeapon == 4)
                {
                    if (quests.havePaddleball)
                        body.Initialize(mainGame.paddleball, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon--;
                }
                if (currentWeapon == 3)
                {
                    // if player has it then set weapon and animation
                    if (quests.haveNoodle)
                        body.Initialize(mainGame.noodle, pos, 75, 75, 6, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon--;
                }

                if (currentWeapon == 2)
                {
                    // if player has it then set weapon and animation
                    if (quests.haveRubberband)
                        body.Initialize(mainGame.rubberbandgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon--;
                }
                if (currentWeapon == 1)
                {
                    if (quests.haveBoomstick)
                        body.Initialize(mainGame.boomstick, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                    else
                        currentWeapon--;
                }
                if (currentWeapon == 0)
                {
                    body.Initialize(mainGame.slingshot, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);

                }
            }
            // stay within the weapon range
            if (currentWeapon > 5)
            {
                body.Initialize(mainGame.slingshot, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);
                currentWeapon = 0;
            }
            if (currentWeapon < 0)
            {
                body.Initialize(mainGame.paintballgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);
                currentWeapon = 5;
            }
            //***THIS ENTIRE CHUNK SWITCHES THE HUD***
            if (currentWeapon == 0)
            {
                mainGame.currentHudWeapon = mainGame.slinghud;
                // This block runs on every call, not only after a switch, so the ammo text tracks
                // the live counter.
                mainGame.ammo = slingAmmo.ToString();
            }
            if (currentWeapon == 1)
            {
                if (quests.haveBoomstick)
                {
                    mainGame.currentHudWeapon = mainGame.boomhud;
                    mainGame.ammo = boomAmmo.ToString();
                }
                // A locked weapon found here advances the index; reaching 6 is wrapped to 0 by the
                // range check on the next call.
                if (!quests.haveBoomstick)
                    currentWeapon++;
            }
            if (currentWeapon == 2)
            {
                if (quests.haveRubberband)
                {
                    mainGame.currentHudWeapon = mainGame.rubberhud;
                    mainGame.ammo = rubberAmmo.ToString();
                }
                if (!quests.haveRubberband)
                    currentWeapon++;
            }
            if (currentWeapon == 3)
            {
                if (quests.haveNoodle)
                {
                    mainGame.currentHudWeapon = mainGame.noodlehud;
                    // Noodle and paddleball spend stamina, not ammo, so the ammo text is blank.
                    mainGame.ammo = "";
                }
                if (!quests.haveNoodle)
                    currentWeapon++;
            }
            if (currentWeapon == 4)
            {
                if (quests.havePaddleball)
                {
                    mainGame.currentHudWeapon = mainGame.paddlehud;
                    mainGame.ammo = "";
                }
                if (!quests.havePaddleball)
                    currentWeapon++;
            }
            if (currentWeapon == 5)
            {
                if (quests.havePaintball)
                {
                    mainGame.currentHudWeapon = mainGame.painthud;
                    mainGame.ammo = PaintAmmo.ToString();
                }
                if (!quests.havePaintball)
                    currentWeapon++;
            }
            // Saved after all checks so the next call can detect a fresh press.
            previousRB = GamePad.GetState(mainGame.p).Buttons.RightShoulder;
            previousLB = GamePad.GetState(mainGame.p).Buttons.LeftShoulder;

        }
        /// <summary>
        /// Runs one step of a roman candle burst per call. romanRate drops by 2 from 100, and a
        /// candle spawns when the value checked is a multiple of 5: 100, 90, 80 down to 10, so ten
        /// candles over fifty calls, after which the burst ends and the countdown resets to 100.
        /// </summary>
        private void FiringBoom()
        {
            if (isFiringBoom)
            {
                if (romanRate % 5 == 0)
                {
                    RomanCandle romanCandle = new RomanCandle(mainGame.bullet, facingRot, mainGame);
                    // Velocity is 8 units opposite (cos, sin) of facingRot, and the spawn point is
                    // 3.2 steps of it, 25.6 units, ahead of pos; the other projectiles use the
                    // same pattern.
                    romanCandle.bulletVel = new Vector2((float)Math.Cos(facingRot), (float)Math.Sin(facingRot)) * -8f;
                    romanCandle.bulletPos = pos + romanCandle.bulletVel * 3.2f;
                    romanCandle.bulletVisible = true;
                    // With 100 or more bullets in the list the candle is dropped, and the burst
                    // still counts down.
                    if (mainGame.bulletList.Count() < 100)
                    {
                        mainGame.bulletList.Add(romanCandle);
                    }
                }
                romanRate -= 2;
            }
            if (romanRate <= 0)
            {
                isFiringBoom = false;
                romanRate = 100;
            }
        }
        /// <summary>
        /// Fires the current weapon while the right trigger is past halfway. Ranged weapons gate on
        /// standardFireRate, which grows by 0.1 at the end of every call whether or not the trigger
        /// is held, so slingRate 2 means about twenty calls between rocks, rubRate 6 about sixty
        /// and paintRate 0.4 about four.
        /// </summary>
        public void shooting(GameTime g)
        {
            // you must hold the trigger down to shoot!
            if (GamePad.GetState(mainGame.p).Triggers.Right > .5)
            {
                // Only starts the burst; FiringBoom spawns the candles over later calls, and
                // holding the trigger cannot start another until the burst ends.
                if (currentWeapon == 1 && boomAmmo > 0 && isFiringBoom == false)
                {
                    isFiringBoom = true;
                    boomAmmo--;
                    mainGame.soundfx.shootrocket.Play();
                }
                if (currentWeapon == 0 && standardFireRate > slingRate && slingAmmo > 0)
                {

                    body.Initialize(mainGame.slingshot, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);

                    // create bullet
                    // mainGame in constructor so source character can be detected later for collision
                    Rock rock = new Rock(mainGame.rock, facingRot, mainGame);
                    // sets bullet velocity
                    rock.bulletVel = new Vector2((float)Math.Cos(facingRot), (float)Math.Sin(facingRot)) * -8f;
                    // sets bullet position
                    rock.bulletPos = pos + rock.bulletVel * 3.2f;
                    rock.bulletVisible = true;
                    // if enemy removes a bullet from the list there will be an error and game will crash. this stops that
                    if (mainGame.bulletList.Count() < 100)
                    {
                        // add to list of bullets for characters reference
                        mainGame.bulletList.Add(rock);
                    }
                    // Ammo and cooldown are spent even when the list is full and the rock is not
                    // added.
                    standardFireRate = 0;
                    slingAmmo--;

                    mainGame.soundfx.shoot.Play();

                }
                if (currentWeapon == 2 && standardFireRate > rubRate && rubberAmmo > 0)
                {
                    body.Initialize(mainGame.rubberbandgun, pos, 50, 50, 3, 1, Color.White, 1f, false, facingRot);


                    RubberBand rubberband = new RubberBand(mainGame.rubberband, facingRot, mainGame);
                    rubberband.animation.Initialize(mainGame.rubber, pos, 20, 10, 2, 2, Color.White, 1f, true, facingRot);
                    // sets bullet velocity
                    rubberband.bulletVel = new Vector2((float)Math.Cos(facingRot), (float)Math.Sin(facingRot)) * -8f;
                    // sets bullet position
                    rubberband.bulletPos = pos + rubberband.bulletVel * 3.2f;
                    rubberband.bulletVisible = true;
                    // if enemy removes a bullet from the list there will be an error and game will crash. this stops that
                    if (mainGame.bulletList.Count() < 100)
                    {
                        // add to list of bullets for characters reference
                        mainGame.bulletList.Add(rubberband);
                    }
                    standardFireRate = 0;
                    rubberAmmo--;
                    mainGame.soundfx.shoot.Play();

                }
                // Melee swing fires once per trigger pull, because previousRT must be below 0.5,
                // and needs more than 20 stamina. Each enemy within 100 units has enemyRot negated
                // and is moved 100 units along (cos, -sin) of the new angle; enemyRot Pi/2 becomes
                // -Pi/2, moving the enemy 100 units in +Y.
                if (currentWeapon == 3 && previousRT < .5f && mainGame.staminaWidth > 20)
                {
                    body.Initialize(mainGame.noodle, pos, 75, 75, 6, 1, Color.White, 1f, false, facingRot);

                    foreach (Enemy enemy in mainGame.enemyList)
                    {
                        if (Vector2.Distance(enemy.location, pos) < 100)
                        {
                            enemy.enemyRot *= -1;
                            enemy.location += new Vector2((float)Math.Cos(enemy.enemyRot), -(float)Math.Sin(enemy.enemyRot)) * 100;
                            mainGame.soundfx.eHit.Play();
                        }

                    }
                    mainGame.staminaWidth -= 20;
                    standardFireRate = 0;
                }
                // Same push as the noodle at twice the stamina cost, needing more than 40.
                if (currentWeapon == 4 && previousRT < .5f && mainGame.staminaWidth > 40)
                {
                    body.Initialize(mainGame.paddleball, pos, 50, 50, 5, 1, Color.White, 1f, false, facingRot);
                    foreach (Enemy enemy in mainGame.enemyList)
                    {
                        if (Vector2.Distance(enemy.location, pos) < 100)
                        {
                            enemy.enemyRot *= -1;
                            enemy.location += new Vector2((float)Math.Cos(enemy.enemyRot), -(float)Math.Sin(enemy.enemyRot)) * 100;
                            mainGame.soundfx.eHit.Play();
                        }

                    }
                    mainGame.staminaWidth -= 40;
                    standardFireRate = 0;
                }
                // The paint shot leaves the body animation as is; its sound plays only if the
                // bullet is added, but ammo and cooldown are spent either way.
                if (currentWeapon == 5 && standardFireRate > paintRate && PaintAmmo > 0)
                {

                    // create bullet
                    // mainGame in constructor so source character can be detected later for collision
                    Paintball bullet = new Paintball(mainGame.bullet, facingRot, mainGame);
                    // sets bullet velocity
                    bullet.bulletVel = new Vector2((float)Math.Cos(facingRot), (float)Math.Sin(facingRot)) * -8f;
                    // sets bullet position
                    bullet.bulletPos = pos + bullet.bulletVel * 3.2f;
                    bullet.bulletVisible = true;
                    // if enemy removes a bullet from the list there will be an error and game will crash. this stops that
                    if (mainGame.bulletList.Count() < 100)
                    {
                        // add to list of bullets for characters reference
                        mainGame.bulletList.Add(bullet);
                        mainGame.soundfx.shootpaint.Play();
                    }

                    standardFireRate = 0;
                    PaintAmmo--;

                }
            }
            previousRT = GamePad.GetState(mainGame.p).Triggers.Right; // updates previous right trigger
            // works like a timer
            standardFireRate += .1f; // no trigger needed
        }

        /// <summary>
        /// Replaces barrierRects with a 12 by 12 box, offset 20 in each direction from each barrier
        /// tile's MapToWorld position, for every barrier tile within 640 horizontally and 360
        /// vertically of pos. Because update calls it right after updateBarriers, these boxes are
        /// the ones update's own hit test uses.
        /// </summary>
        public void createBarriers()
        {
            barrierRects.Clear();
            foreach (Point p in barrierPoints)
            {
                Vector2 point = map.MapToWorld(p.X, p.Y, false);

                if (MathHelper.Distance(pos.X, point.X) < 640 && MathHelper.Distance(pos.Y, point.Y) < 360)
                {
                    barrierRects.Add(new Rectangle((int)point.X + 20, (int)point.Y + 20, 12, 12));
                }
            }
        }
        /// <summary>
        /// On the first call scans mapTiles, indexed [col, row], for MapBarrier tiles and stores
        /// their coordinates; later calls reuse that list. Each call then appends a box per barrier
        /// tile, shifts every box in the list by (15, 10), resizes it to 17 by 27 and sets
        /// hitBarrier from the result.
        /// </summary>
        public void updateBarriers()
        {
            if (!getBarRects)
            {
                // create new list of barrier points to check
                barrierPoints.Clear();
                barrierRects.Clear(); // clear last list
                // these two for loops help compile all the rectangle collision detection boxes based on the tile map file
                // once those are obtained that list of rectangles is used in the collision detection methods
                for (int row = 0; row < map.numberRows; row++)
                {
                    for (int col = 0; col < map.numberColumns; col++)
                    {
                        // this for loop cycles though the map data to see where the barriers are
                        if (map.mapTiles[col, row] == MapTileType.MapBarrier)
                        {
                            barrierPoints.Add(new Point(col, row));
                        }
                    }
                }

                getBarRects = true;
            }

            foreach (Point p in barrierPoints)
            {
                Vector2 point = map.MapToWorld(p.X, p.Y, false);
                // After the shift below, a tile at MapToWorld position (px, py) ends with a box at
                // (px + 30, py + 20).
                barrierRects.Add(new Rectangle((int)point.X + 15, (int)point.Y + 10, 17, 27));
            }
            // how this works is that it creates a see though box (barrierRect) around a specific point in the map text file (see below)

            // if you move the box every time you move, your barrier detection is accurate regardless of how much you happen to move!


            for (int i = barrierRects.Count - 1; i >= 0; i--)
            {
                // The shift covers every entry, including boxes left from createBarriers on the
                // previous frame, since the list is cleared here only on the first scan.
                barrierRects[i] = new Rectangle(barrierRects[i].X + 15, barrierRects[i].Y + 10, 17, 27);
            }
            // this moves every rectangle when we move so collision is accurate

            foreach (Rectangle rec2 in barrierRects)
            {
                // Stops at the first overlap; with an empty list hitBarrier keeps its previous
                // value.
                if (rec2.Intersects(rec))
                {
                    // does stop player cold!
                    // and prevents that walk into the picture effect.
                    hitBarrier = true;
                    break;
                }
                else
                {
                    hitBarrier = false;
                }
            }
        }
        /// <summary>
        /// switchWeapon runs last, so a shot this frame uses the weapon chosen on an earlier frame.
        /// </summary>
        public void xboxControls(GameTime g)
        {
            move(g);
            shooting(g);
            FiringBoom();
            switchWeapon(g);
        }

        /// <summary>
        /// Keyboard counterpart, covering only movement and mouse aim, with no shooting or weapon
        /// switching.
        /// </summary>
        public void pcControls(GameTime g)
        {
            pcMove(g);
        }

        /// <summary>
        /// Reports true when mainGame.mercutio has no barrier contact, reading that object's flag
        /// rather than this instance's.
        /// </summary>
        public bool isFutureCollision(Vector2 backgroundPosition)
        {
            if (!mainGame.mercutio.hitBarrier)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        

        /// <summary>
        /// Runs once per frame; collision checks use rec from the previous frame, because rec is
        /// rebuilt from pos only near the end.
        /// </summary>
        public void update(GameTime gameTime)
        {
            // endPoint manipulation
            x = (pos.X - refEPos.X) / Map.tileSize;
            y = (pos.Y - refEPos.Y) / Map.tileSize;

            // Same tile tracking as findEndPoint, with the tile offsets kept in x and y.
            map.endTile = new Point(refEPoint.X + (int)x, refEPoint.Y + (int)y);
            refEPoint = map.endTile;
            refEPos = map.MapToWorld(refEPoint, true);

            feet.Update(gameTime);
            body.Update(gameTime);
            updateAnimation();

            // update variables
            checkEnemyCollision();
            checkEnemyBulletCollision();
            pickupCandy();
            map.Update();
            quests.Update();
            // updateBarriers must run before createBarriers: the first builds barrierPoints and
            // the second replaces its boxes with the smaller ones the loop below tests.
            updateBarriers();
            createBarriers();
            // manage stamina
            if (mainGame.staminaWidth > 246)
            {
                mainGame.staminaWidth = 246;
            }
            if (mainGame.staminaWidth < 0)
            {
                mainGame.staminaWidth = 0;
            }
            // Stamina regains 0.1 per frame after the clamp, so it can read 246.1 until the next
            // frame clamps it back to 246.
            mainGame.staminaWidth += .1f;




            // Sets the final hitBarrier for the frame against createBarriers' boxes; writing false
            // after each miss gives the same result as the loop in updateBarriers.
            foreach (Rectangle rec2 in barrierRects)
            {
                if (rec2.Intersects(rec))
                {
                    
                    // does stop player cold!
                    // and prevents that walk into the picture effect.
                    hitBarrier = true;
                    break;
                }
                hitBarrier = false;
            }
            rec = new Rectangle((int)pos.X, (int)pos.Y, head.Width, head.Height);
            plX = rec.Left; prX = rec.Right;   ptY = rec.Top;  pbY = rec.Bottom; // update rectangles;
            // Gamepad input is skipped while no pad is connected or either conversation flag on
            // mainGame is set.
            if (GamePad.GetState(mainGame.p).IsConnected && !mainGame.talkingBros && !mainGame.talkingRuss)
            {
                xboxControls(gameTime);
            }



            
            
        }

        public void draw(SpriteBatch spriteBatch)
        {
            buildPlayer(spriteBatch); //***NEW: Character renders after backround, but before all icons and extras***





        }
    }
}
