/*
 * Sets a Cowboy enemy's stats on top of the Enemy base: health 3, damage 4, speed 3, so moveSpeed
 * is 36.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360 {
    public class Cowboy : Enemy {

        public Cowboy(Animation a, Vector2 playerPos, Point p, Game1 g) : base(a, playerPos, p, g) {
            health = 3;
            damage = 4;
            speed = 3;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
