/*
 * Enemy with 5 health, 5 damage and speed 1, giving a moveSpeed of 12 and an aggro radius of 100.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360
{
    public class Robot : Enemy
    {
        public Robot(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 5;
            damage = 5;
            speed = 1d;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
