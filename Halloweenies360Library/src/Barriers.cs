/*
 * Holds four public lists of 2D vectors, with no behavior of its own.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360Library
{
    public class Barriers
    {
        /// <summary>
        /// All four lists start null until a caller assigns them.
        /// </summary>
        public List<Vector2> b1;
        public List<Vector2> b2;
        public List<Vector2> b3;
        public List<Vector2> b4;
    }
}
