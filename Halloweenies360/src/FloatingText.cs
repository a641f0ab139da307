/*
 * A line of HUD text that appears at (600, 360) and rises 2 units per update. Its life starts at
 * 100 and falls by 3 each update, going below zero on the 34th. Nothing here removes it or reads
 * life.
 */
using System;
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
    public class FloatingText
    {
        public Game1 mainGame;
        public String text;
        public Color color;
        public Vector2 pos;
        public float life;

        public FloatingText(String s, Color c, Game1 g)
        {
            pos = new Vector2(600, 360);
            text = s;
            color = c;
            mainGame = g;
            life = 100;
        }

        public void update() 
        {
            pos.Y -= 2; 
            life -= 3; 
        }
        public void draw(SpriteBatch sp)
        {
            sp.DrawString(mainGame.hudFont, text, pos, color);
        }
    }
}
