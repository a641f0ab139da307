/*
 * A drawable game component that registers itself as a game service under its own type and starts
 * disabled and hidden. On LoadContent it creates a sprite batch, loads the named font and builds a
 * 1x1 white texture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Halloweenies360.GameDebugTools
{
    public class DebugManager : DrawableGameComponent
    {
        #region Field Region

        string debugFont;
        #endregion

        #region Property Region
        public SpriteBatch SpriteBatch { get; private set; }
        public Texture2D WhiteTexture { get; private set; }
        public SpriteFont DebugFont { get; private set; }

        #endregion

        #region Constructor Region
        public DebugManager(Game game, String debugFont)
            : base(game)
        {
            // Other components can fetch this instance from Game.Services by this type. A second
            // DebugManager on the same game would make AddService throw.
            game.Services.AddService(typeof(DebugManager), this);
            this.debugFont = debugFont;

            // With both flags off, the game loop neither updates nor draws the component, but
            // LoadContent still runs when the game initialises it.
            Enabled = false;
            Visible = false;
        }
        #endregion

        #region Xna Interface Method Region

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);

            // The asset name given to the constructor must exist in the game's content.
            DebugFont = Game.Content.Load<SpriteFont>(debugFont);

            WhiteTexture = new Texture2D(GraphicsDevice, 1, 1);
            Color[] pixel = new Color[1] { Color.White };
            WhiteTexture.SetData(pixel);

            base.LoadContent();
        }
        #endregion
    }
}
