/*
 * A candy house. Each update works out its world position again from a map point. When the player
 * is within 80 units and X is pressed on the game's gamepad, it plays a doorbell, spawns ten
 * candies at the house and marks itself inactive. Drawing places a porch light above and to the
 * left of the house.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Halloweenies360
{
    public class HouseEvent
    {
        public Game1 mainGame;
        public GameView view;
        public Vector2 pos;
        public Point point;
        public bool active;
        private bool giveCandy;
        private Random gen = new Random();
        public HouseEvent(Point p, Game1 g, GameView v)
        {
            mainGame = g;
            view = v;
            point = p;
            pos = mainGame.mercutio.map.MapToWorld(point, true);
            active = true;
            giveCandy = true;
        }
        public void update()
        {
            pos = mainGame.mercutio.map.MapToWorld(point, true);

            if (Vector2.Distance(mainGame.mercutio.pos, pos) < 80)
            {
                if (GamePad.GetState(mainGame.p).Buttons.X == ButtonState.Pressed)
                {
                    mainGame.soundfx.doorbell.Play();
                    for (int i = 0; i < 10; i++)
                    {
                        mainGame.addCandy(pos, true);
                    }
                    active = false;
                }
            }

        }
        public void draw(SpriteBatch sp)
        {
            // The offsets (-90, -70) put the light's top-left corner up and to the left of the
            // house position.
            sp.Draw(mainGame.porchLight, new Vector2(pos.X - 90, pos.Y - 70), Color.White);
        }
    }
}
