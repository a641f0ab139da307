using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Halloweenies360
{
    public class HouseEvent
    {
        public Game1 maingame;
        public GameView view;
        public Vector2 pos;
        public Point point;
        public bool active;
        private bool giveCandy;
        private Random gen = new Random();
        public HouseEvent(Point p, Game1 g, GameView v)
        {
            maingame = g;
            view = v;
            point = p;
            pos = maingame.mercutio.map.MapToWorld(point, true);
            active = true;
            giveCandy = true;
        }
        public void update()
        {
            pos = maingame.mercutio.map.MapToWorld(point, true);

            // Within 80 world units of the player, a held X button rings the bell and drops ten
            // candies.
            if (Vector2.Distance(maingame.mercutio.pos, pos) < 80)
            {
                // This reads the current button state, not a new press; only active turning false
                // stops a repeat, if the caller skips inactive houses.
                if (GamePad.GetState(maingame.p).Buttons.X == ButtonState.Pressed)
                {
                    maingame.soundfx.doorbell.Play();
                    for (int i = 0; i < 10; i++)
                    {
                        maingame.addCandy(pos, true);
                    }
                    active = false;
                }
            }

        }
        public void draw(SpriteBatch sp)
        {
            sp.Draw(maingame.porchLight, new Vector2(pos.X - 90, pos.Y - 70), Color.White);
        }
    }
}
