using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    /// <summary>
    /// The queue of world positions an enemy walks, first to last.
    /// </summary>
    public class WaypointList : Queue<Vector2>
    {
        Texture2D waypointTexture;
        float scale;

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public void LoadContent(ContentManager content)
        {
            waypointTexture = content.Load<Texture2D>("dot");
        }
    }
}
