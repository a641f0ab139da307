/*
 * Enemy with 2 health, 2 damage and speed 3, giving a moveSpeed of 36 and an aggro radius of 100.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360
{
    public class Cheerleader : Enemy
    {
        public Cheerleader(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 2;
            damage = 2;
            speed = 3d;
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
