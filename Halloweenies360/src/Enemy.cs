/*
 * Moves enemies through the map toward the player object that mainGame holds as mercutio, and
 * draws each one with a health bar above it. Each frame update copies location into enemyPos,
 * applies barrier correction and separation from nearby enemies, advances the timers, and then
 * either steers straight at the player or walks the waypoint queue. pathFind refills that queue
 * from the PathFinder result whenever its timer runs out. All enemies share the map reached
 * through mainGame.mercutio, including its start tile. Clown, Pirate and Hippie change only the
 * starting stats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    public class Enemy
    {
        /// <summary>
        /// A single generator shared by every enemy, so enemies created at almost the same moment
        /// still draw different values.
        /// </summary>
        public static Random r = new Random();
        /// <summary>
        /// location is the position that movement and pathfinding change; enemyPos is a copy that
        /// update and draw set again from location.
        /// </summary>
        public Vector2 enemyPos, vel;
        public Texture2D tex;
        public Animation animation;
        public float enemyRot;
        /// <summary>
        /// Rotation used while following waypoints, worked out in draw from the reversed Direction.
        /// </summary>
        public float facingDirection;
        public float XDis;
        public float YDis;
        int b;
        public bool hit;
        public Game1 mainGame;
        /// <summary>
        /// speed sets the size of the straight-chase step in enemyTrack; moveSpeed is the rate in
        /// world units per second along waypoints.
        /// </summary>
        public double speed;
        public int health;
        public int damage;
        public float aggroRadius;
        public bool aggro;
        public bool ani;
        public bool aTrack;
        public bool eTrack;
        /// <summary>
        /// timer is the interval in seconds between path refreshes; gameTimer and gameTimerb count
        /// seconds since the last refresh and since the last single waypoint drop in pathFind.
        /// </summary>
        public double timer;
        public double gameTimer;
        public double gameTimerb;
        /// <summary>
        /// refPoint and refPos pair a map tile with a world position; findStartPoint measures the
        /// enemy's movement from this pair to find its current tile.
        /// </summary>
        public Point refPoint;
        public Vector2 refPos;
        bool foundRefPos;
        public Point refEPoint;
        public Vector2 refEPos;
        Texture2D healthbarTex;
        Texture2D healthbarBorderTex;
        Texture2D healthbarBackgroundTex;
        public Rectangle healthbar;
        public Rectangle healthbarBorder;
        public Rectangle healthbarBackground;
        /// <summary>
        /// Set to 7 per point of health each update, so 5 health fills the 35-pixel background
        /// exactly.
        /// </summary>
        public int healthBarWidth;

        public Vector2 Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public bool Moving
        {
            get { return moving; }
            set { moving = value; }
        }

        public double MoveSpeed
        {
            get { return moveSpeed; }
        }

        public Vector2 Destination
        {
            get { return destination; }
        }

        public Vector2 Location
        {
            get { return location; }
        }

        public WaypointList Waypoints
        {
            get { return waypoints; }
        }

        public float DistanceToDestination
        {
            get { return Vector2.Distance(location, destination); }
        }

        public bool AtDestination
        {
            // An enemy counts as arrived when it is closer than 5 world units to the current
            // destination.
            get { return (DistanceToDestination < atDestinationLimit); }
        }

        public PathFinder pathFinder = new PathFinder();
        private float scale = 1.0f;
        public Vector2 direction;
        protected bool moving;
        public Vector2 destination;
        public Vector2 location;
        public WaypointList waypoints;
        const float atDestinationLimit = 5.0f;
        public double moveSpeed = 40;

        public float Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                // waypoints must already exist here; the constructor creates it before anything
                // can call Reset.
                waypoints.Scale = value;
            }
        }

        /// <summary>
        /// Runs in a set order: pathFinder.Initialize gets the shared map before either LoadContent
        /// call, and Initialize zeroes location before the spawn tile's world position replaces it.
        /// </summary>
        public Enemy(Animation a, Vector2 playerPos, Point p, Game1 g)
        {
            vel = Vector2.Zero;
            animation = a;
            //used for bat zoom speed:
            speed = 1.6;
            //for random set of animal faces:
            b = r.Next(0, 2);
            health = 1;
            //visual indication if hit:
            hit = false;
            mainGame = g;
            //tracking des animier:
            ani = false;
            //healthbar stuff
            healthbarTex = mainGame.healthbarTex;
            healthbarBorderTex = mainGame.healthbarBorderTex;
            healthbarBackgroundTex = mainGame.healthbarBackgroundTex;
            // enemyPos is still zero and healthBarWidth still 0 at this point, so these rectangles
            // only hold until the first update rebuilds them.
            healthbar = new Rectangle((int)enemyPos.X + 5, (int)enemyPos.Y - 5, healthBarWidth, 5);
            healthbarBorder = new Rectangle((int)enemyPos.X - 1, (int)enemyPos.Y - 16, 37, 7);
            healthbarBackground = new Rectangle((int)enemyPos.X, (int)enemyPos.Y - 15, 35, 5);
            //important for pathfinding
            aTrack = true;
            eTrack = false;
            // The refresh interval grows with distance to the player; for example, 400 units away
            // gives 400 / 200 = 2 seconds.
            timer = Vector2.Distance(enemyPos, mainGame.mercutio.pos) / 200;
            gameTimer = 0;
            gameTimerb = 0;
            waypoints = new WaypointList();

            pathFinder.Initialize(mainGame.mercutio.map);

            Initialize();
            pathFinder.LoadContent(mainGame.Content);
            Waypoints.LoadContent(mainGame.Content);

            location = mainGame.mercutio.map.MapToWorld(p, true);
            // The spawn tile is written into the map's shared start tile and kept as this enemy's
            // first reference tile.
            mainGame.mercutio.map.startTile = p;
            refPoint = mainGame.mercutio.map.startTile;
        }

        public void Initialize()
        {
            location = Vector2.Zero;
            destination = location;
        }

        /// <summary>
        /// Direct chase with no pathfinding. The offset runs from the target to the enemy, so its
        /// angle points away from the target and subtracting cos and sin moves the enemy toward it.
        /// </summary>
        public virtual void enemyTrack(Vector2 nextWaypoint)
        {
            //finds direction
            XDis = location.X - nextWaypoint.X;
            YDis = location.Y - nextWaypoint.Y;

            enemyRot = (float)Math.Atan2(YDis, XDis);

            // The enemy stops once it is inside a 3-unit box around the target in both axes.
            if (!(XDis < 3 && YDis < 3 && XDis > -3 && YDis > -3))
            {
                // Each step is speed / 2 / 3.33 units long, so a speed of 2 moves about 0.3 units
                // per call.
                location.X -= (float)(speed * Math.Cos(enemyRot) / 2 / 3.33);
                location.Y -= (float)(speed * Math.Sin(enemyRot) / 2 / 3.33);
            }
            else
            {
                location.X -= (float)(0 * Math.Cos(enemyRot));
                location.Y -= (float)(0 * Math.Sin(enemyRot));
            }
        }

        /// <summary>
        /// Separation: adds up the offsets from every enemy in mainGame.enemyList closer than 40
        /// units and pushes both position fields by one hundredth of that sum. For example, one
        /// neighbour 20 units to the left gives a shift of 0.2 to the right.
        /// </summary>
        public virtual void avoid()
        {
            Vector2 away = new Vector2(0, 0);
            int n = 0;
            foreach (Enemy e in mainGame.enemyList)
            {
                if (Vector2.Distance(enemyPos, e.enemyPos) < 40)//whatever distance you want the enemy to keep off from the others
                {
                    n++;
                    away += Vector2.Subtract(enemyPos, e.enemyPos);
                }
            }
            if (n > 0)
            {
                enemyPos += (away / 100);//measurement will vary depending on total radius of the enemy and distance you want enemy to keep off
                location += (away / 100);
            }
        }
        
        #region pathfinding methods

        // Sets the location of an enemy
        public void SetLocation(Vector2 newLocation)
        {
            // Direction is cleared, and destination set equal to the location so AtDestination
            // holds and update does not move the enemy.
            location = newLocation;
            destination = newLocation;
            direction = Vector2.Zero;
        }

        // Sets the destination of an enemy
        public void SetDestination(Vector2 newDestination)
        {
            destination = newDestination;
        }

        /// <summary>
        /// Moves the enemy to the map's start tile, using the map's current scale. Destination is
        /// set equal to the location, so the enemy stands still until waypoints arrive.
        /// </summary>
        public void Reset()
        {
            // Set the destination to the starting point on the map
            moving = true;
            Scale = mainGame.mercutio.map.Scale;
            location = mainGame.mercutio.map.MapToWorld(mainGame.mercutio.map.StartTile, true);
            destination = location;
        }

        /// <summary>
        /// Switches to direct chase and sets the refresh interval from the distance; 360 units
        /// gives 2 seconds. Because update calls this just before testing eTrack, that test sees
        /// eTrack set.
        /// </summary>
        public void checkDis()
        {
            aTrack = false;
            eTrack = true;
            timer = Vector2.Distance(enemyPos, mainGame.mercutio.pos) / 180;
        }

        /// <summary>
        /// Works out which tile the enemy now stands on without converting its world position
        /// directly. It moves refPoint by the whole number of tiles travelled since refPos, then
        /// moves refPos to that tile.
        /// </summary>
        public void findStartPoint()
        {
            //make sure the enemy's location is uncontaminated
            float Xdistance = location.X - refPos.X;
            Xdistance /= Map.tileSize;

            float Ydistance = location.Y - refPos.Y;
            Ydistance /= Map.tileSize;

            // The int casts truncate toward zero, so an offset of 2.7 tiles in X and -0.4 in Y
            // moves the start tile by (2, 0).
            mainGame.mercutio.map.startTile = new Point(refPoint.X + (int)Xdistance, refPoint.Y + (int)Ydistance);

            refPoint = mainGame.mercutio.map.startTile;
            // Resetting refPos to the tile's own world position stops fractions of a tile from
            // building up across calls.
            refPos = mainGame.mercutio.map.MapToWorld(refPoint, true);
        }

        /// <summary>
        /// Refreshes the path on the timer, drops waypoints over time, and queues a new path once
        /// the search finds one. It also pauses the enemy if no path exists and the player is more
        /// than 200 units away.
        /// </summary>
        public void pathFind(GameTime gameTime)
        {
            if (aTrack == true)
            {
                if (gameTimer > timer)
                {
                    gameTimer = 0;

                    //update the start tile according to the location in the world instead of the map
                    if (!foundRefPos)
                    {
                        // Only the first refresh anchors refPos to the live location; later
                        // refreshes rely on findStartPoint keeping the anchor on a tile.
                        refPos = location;
                        foundRefPos = true;
                    }

                    // reset the start point
                    findStartPoint();

                    refEPoint = mainGame.mercutio.refEPoint;
                    refEPos = mainGame.mercutio.refEPos;

                    pathFinder.Reset();

                    // Dequeues Count - 1 times and keeps only the front waypoint, so a queue of 4
                    // drops 3; the enemy keeps its current target while the new path is found.
                    for (int r = Waypoints.Count - 1; r >= 1; r--)
                    {
                        Waypoints.Dequeue();
                    }

                }

                // Drops one waypoint each time gameTimerb exceeds the interval plus 0.01 seconds,
                // and never the last one.
                if (gameTimerb > (timer + .01) && Waypoints.Count - 1 > 0)
                {
                    Waypoints.Dequeue();

                    gameTimerb = 0;
                }

                if (mainGame.mercutio.map.MapReload)
                {
                    // Load the map
                    mainGame.mercutio.map.ReloadMap();
                    // After the map reloads, both the enemy's position and the search start again
                    // from the map's start tile.
                    mainGame.mercutio.map.UpdateMapViewport(6400, 3200);
                    Reset();
                    pathFinder.Reset();
                }

                if (pathFinder.SearchStatus == SearchStatus.PathFound)
                {
                    // Queue the final path as waypoints, after the search is complete
                    for (int h = 0; h <= pathFinder.FinalPath().Count() - 1; h++)
                    {
                        Waypoints.Enqueue(mainGame.mercutio.map.MapToWorld(pathFinder.FinalPath().ElementAt(h), true));
                    }

                    mainGame.pathfindingInt++;

                    Moving = true;
                    animation.pause = false;
                }

                // Without a found path, the enemy stops and freezes its animation when the player
                // is more than 200 units away; in every other case it keeps moving.
                if (pathFinder.SearchStatus != SearchStatus.PathFound && Math.Abs(Vector2.Distance(enemyPos, mainGame.mercutio.pos)) > 200)
                {
                    Moving = false;
                    animation.pause = true;
                }
                else
                {
                    Moving = true;
                    animation.pause = false;
                }

                // Call the update method for pathFinder, to keep checking for a solution
                pathFinder.Update(gameTime);

                // The flag flips on every call, so searching alternates between consecutive calls.
                pathFinder.IsSearching = !pathFinder.IsSearching;
            }
        }
        #endregion

        /// <summary>
        /// Per-frame movement. Barrier correction and separation come first, then the timers
        /// advance. Then either the straight chase runs and returns, or the enemy moves along the
        /// waypoints.
        /// </summary>
        public virtual void update(GameTime g)
        {
            //healthbar stuff
            healthBarWidth = (7 * health);

            // These rectangles use enemyPos before it is copied from location below, so the bar
            // shows last frame's position.
            healthbar = new Rectangle((int)enemyPos.X, (int)enemyPos.Y - 25, healthBarWidth, 5);
            healthbarBorder = new Rectangle((int)enemyPos.X - 1, (int)enemyPos.Y - 26, 37, 7);
            healthbarBackground = new Rectangle((int)enemyPos.X, (int)enemyPos.Y - 25, 35, 5);

            enemyPos = location;

            // vel is applied only while the player is clear of barriers; otherwise the barrier
            // correction below sets the position.
            if (!mainGame.mercutio.hitBarrier)
            {
                enemyPos += vel;
                location += vel;
            }
            //the following shit is so that nothing gets past barriers, and no one can puke their way through either!
            else if (mainGame.mercutio.hitBarrier)
            {
                // Walks the barriers backwards and, for each one the player's rectangle overlaps,
                // pushes the enemy by that overlap.
                for (int i = (mainGame.mercutio.barrierRects.Count - 1); i >= 0; i--)
                {
                    if (mainGame.mercutio.barrierRects[i].Intersects(mainGame.mercutio.rec))
                    {

                        Vector2 collisionEnemyVector = enemyPos;

                        //width and height of merc and barrier
                        float barrierEnemyWidth = (0.5f) * (mainGame.mercutio.barrierRects[i].Width + mainGame.mercutio.rec.Width);
                        float barrierEnemyHeight = (0.5f) * (mainGame.mercutio.barrierRects[i].Height + mainGame.mercutio.rec.Height);
                        double barrierEnemyWidthX = mainGame.mercutio.barrierRects[i].Center.X - (mainGame.mercutio.rec.Center.X);
                        double barrierEnemyHeightY = mainGame.mercutio.barrierRects[i].Center.Y - (mainGame.mercutio.rec.Center.Y);

                        //if you're hitting certain barriers, no corrections
                        if (!mainGame.hoodList[0].barrierCorrection)
                        {
                            if (Math.Abs(barrierEnemyWidthX) <= barrierEnemyWidth && Math.Abs(barrierEnemyHeightY) <= barrierEnemyHeight)
                            {
                                // Compares the centre offset with the diagonals of the combined
                                // box to choose a vertical or horizontal push. For example, with
                                // half-sums 30 and 30, dx 10 and dy 25: 750 > 300 and 750 > -300,
                                // so Y moves by rec.Bottom minus barrier.Top.
                                if (barrierEnemyWidth * barrierEnemyHeightY > barrierEnemyHeight * barrierEnemyWidthX)
                                {
                                    if (barrierEnemyWidth * barrierEnemyHeightY > -barrierEnemyHeight * barrierEnemyWidthX) { collisionEnemyVector.Y = (enemyPos.Y + (mainGame.mercutio.rec.Bottom - mainGame.mercutio.barrierRects[i].Top)); }
                                    else { collisionEnemyVector.X = (enemyPos.X - ((mainGame.mercutio.barrierRects[i].Right) - mainGame.mercutio.rec.Left)); }
                                }
                                else
                                {
                                    if (barrierEnemyWidth * barrierEnemyHeightY > -barrierEnemyHeight * barrierEnemyWidthX) { collisionEnemyVector.X = (enemyPos.X + (mainGame.mercutio.rec.Right - mainGame.mercutio.barrierRects[i].Left)); }
                                    else { collisionEnemyVector.Y = (enemyPos.Y - ((mainGame.mercutio.barrierRects[i].Bottom) - mainGame.mercutio.rec.Top)); }
                                }
                            }
                        }

                        // When hoodList[0].barrierCorrection is set, the vector is still enemyPos,
                        // so the enemy just holds its position.
                        enemyPos = collisionEnemyVector;
                        location = collisionEnemyVector;
                    }
                }
            }
            avoid();
            animation.Update(g);

            // Both timers add up real seconds; pathFind compares them with timer and resets them.
            gameTimer += g.ElapsedGameTime.TotalSeconds;
            gameTimerb += g.ElapsedGameTime.TotalSeconds;

            checkDis();

            float elapsed = (float)g.ElapsedGameTime.TotalSeconds;
            if (eTrack == true)
            {
                enemyTrack(mainGame.mercutio.pos);
                animation.pause = false;
                return;
            }
            if (aTrack == true)
            {
                // Moves toward the front waypoint and dequeues it once within 5 units, so the next
                // call aims at the following one.
                if (moving)
                {
                    // Get the first waypoint in the queue and move the enemy towards it
                    if (waypoints.Count >= 1)
                    {
                        destination = waypoints.Peek();
                    }

                    // If the enemy is at it's destination, dequeue that waypoint and keep moving
                    if (AtDestination == true && waypoints.Count >= 1)
                    {
                        waypoints.Dequeue();
                        Moving = true;
                    }

                    // Find the next destination
                    if (AtDestination == false)
                    {
                        // Move towards the way point
                        direction = -(location - destination);
                        // The AtDestination check above keeps this vector from being zero, which
                        // would make Normalize produce NaN.
                        direction.Normalize();
                        // With Clown's moveSpeed of 24 and a 1/60-second frame, the enemy moves
                        // 0.4 units.
                        location += direction * (float)MoveSpeed * elapsed;
                    }
                }
            }
        }

        public virtual void draw(SpriteBatch spriteBatch)
        {
            // Negating Direction makes this angle point away from the direction of travel, the
            // same way enemyRot points from the target back to the enemy.
            facingDirection = (float)Math.Atan2(-Direction.Y, -Direction.X);
            //healthbar stuffs
            spriteBatch.Draw(healthbarBorderTex, healthbarBorder, Color.White);
            spriteBatch.Draw(healthbarBackgroundTex, healthbarBackground, Color.White);
            spriteBatch.Draw(healthbarTex, healthbar, Color.White);
            if (aTrack)
            {
                animation.Position = location;
                animation.rotation = facingDirection;
                animation.Draw(spriteBatch);
                return;
            }
            // In the chase path, enemyPos is synced again so the sprite sits at the latest
            // location, turned by enemyRot.
            enemyPos = location;
            animation.Position = enemyPos;
            animation.rotation = enemyRot;
            animation.Draw(spriteBatch);
        }
    }

    public class Clown : Enemy
    {
        public Clown(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 5;
            damage = 5;
            speed = 2;
            // moveSpeed follows the subclass speed: 12 × 2 = 24 units per second here.
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }

    public class Pirate : Enemy
    {
        public Pirate(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 2;
            damage = 4;
            speed = 3;
            // 12 × 3 = 36 units per second, the fastest of the three, with the lowest health.
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
    public class Hippie : Enemy
    {
        public Hippie(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 5;
            damage = 2;
            speed = 2;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
