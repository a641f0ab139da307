/*
 * Sets a Ghost enemy's stats on top of the Enemy base: health 1, no damage, speed 1, so moveSpeed
 * is 12.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360 {
    public class Ghost : Enemy {

        public Ghost(Animation a, Vector2 playerPos, Point p, Game1 g) : base(a, playerPos, p, g)
        {
            health = 1;
            damage = 0;
            speed = 1;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
