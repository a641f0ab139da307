/*
 * Sets a Witch enemy's stats on top of the Enemy base: health 2, damage 4, speed 5, so moveSpeed
 * is 60.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360 {
    public class Witch : Enemy {

        public Witch(Animation a, Vector2 playerPos, Point p, Game1 g) : base(a, playerPos, p, g) {
            health = 2;
            damage = 4;
            speed = 5;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
