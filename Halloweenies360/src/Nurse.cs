/*
 * Enemy with 3 health, 2 damage and speed 2, giving a moveSpeed of 24 and an aggro radius of 100.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360
{
    public class Nurse : Enemy
    {
        public Nurse(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 3;
            damage = 2;
            speed = 2d;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
