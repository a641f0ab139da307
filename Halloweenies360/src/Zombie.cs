/*
 * An enemy type that only sets its stats: health 3, damage 2, speed 2 and an aggro radius of 100.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class Zombie : Enemy
    {
        public Zombie(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 3;
            damage = 2;
            speed = 2;
            // Move speed is derived from speed: 12 * 2 = 24.
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }

        
    }
}
