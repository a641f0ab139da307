/*
 * Sets a Vampire enemy's stats on top of the Enemy base: health 2, damage 5, speed 2, so moveSpeed
 * is 24.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360 {
    public class Vampire : Enemy {

        public Vampire(Animation a, Vector2 playerPos, Point p, Game1 g) : base(a, playerPos, p, g) {
            health = 2;
            damage = 5;
            speed = 2;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
