/*
 * Plays a sprite-strip animation whose frames sit side by side in one texture row, stepped by a
 * millisecond timer. Initialize must run first to set frame size, count, timing, colour, scale and
 * rotation. Update then advances the frame and rebuilds the rectangles, and Draw renders the
 * current frame centred on Position.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Halloweenies360
{
    //Animation
    public class Animation
    {
        //UI_Textures
        public Texture2D spriteStrip;
        float scale;
        //UI_Automation
        int elapsedTime, frameTime, frameCount;
        public int currentFrame;
        //UI_Draw
        Color color;
        public int FrameWidth;
        public int FrameHeight;
        public Rectangle sourceRect = new Rectangle();
        public Rectangle destinationRect = new Rectangle();
        //UI_States
        public bool Active;
        public bool pause;
        public bool Looping;
        //UI_Position
        public Vector2 Position;
        public float rotation; 

        public void Initialize(Texture2D texture, Vector2 position,
int frameWidth, int frameHeight, int frameCount,
int frametime, Color color, float scale, bool looping, float rot = 0)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;
            this.rotation = rot; 

            //UI_States

            this.Looping = looping;
            this.Position = position;
            this.spriteStrip = texture;
            this.elapsedTime = 0;
            currentFrame = 0;
            this.Active = true;
            pause = false; 
        }

        public void Update(GameTime gameTime)
        {
            if (!Active) return;
            if (!pause)
            {
                // Milliseconds are truncated to int, so a 16.67 ms update adds 16.
                elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

                // The test is strictly greater: with frameTime 100 and 16 ms updates, the seventh
                // update (112) advances the frame, and the reset below drops the extra 12.
                if (elapsedTime > frameTime)
                {
                    currentFrame++;

                    // Past the last frame it wraps to 0. A non-looping animation then deactivates,
                    // and later Update calls return early.
                    if (currentFrame == frameCount)
                    {
                        currentFrame = 0;
                        if (Looping == false)
                        {
                            Active = false;
                        }
                    }

                    elapsedTime = 0;
                }

                // Frames are read left to right in a single row: frame 3 of width 64 starts at x
                // 192.
                sourceRect = new Rectangle(currentFrame * FrameWidth, 0,
                    FrameWidth, FrameHeight);

                // Scaled rectangle centred on Position: width 64 at scale 2 gives 128 wide, with
                // the left edge at X minus 64.
                destinationRect = new Rectangle((int)Position.X - (int)(FrameWidth
                    * scale) / 2, (int)Position.Y - (int)(FrameHeight * scale) / 2,
                    (int)(FrameWidth * scale),
                    (int)(FrameHeight * scale));
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // With the origin at the frame's centre, Position is the centre and the rotation
            // pivot.
            spriteBatch.Draw(spriteStrip, Position, sourceRect, color,
                rotation, new Vector2(FrameWidth / 2, FrameHeight / 2), scale, SpriteEffects.None, 0);             
        }
    }
}
