/*
 * An Enemy with two health, one damage, speed three and moveSpeed 36, set after the base
 * constructor.
 */
using Microsoft.Xna.Framework;

namespace Halloweenies360
{
    public class Princess : Enemy
    {
        public Princess(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 2;
            damage = 1;
            speed = 3;
            moveSpeed = 12 * speed;
            aggroRadius = 100f;
        }
    }
}
