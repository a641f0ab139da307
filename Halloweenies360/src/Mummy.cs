/*
 * An Enemy with health 3, damage 4 and speed 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace Halloweenies360
{
    public class Mummy : Enemy
    {
        public Mummy(Animation a, Vector2 playerPos, Point p, Game1 g)
            : base(a, playerPos, p, g)
        {
            health = 3;
            damage = 4;
            speed = 1;
            // moveSpeed is 12 times speed, here 12. The enemy reacts within an aggroRadius of 100.
            moveSpeed = 12 * speed;
            aggroRadius = 100;
        }
    }
}
