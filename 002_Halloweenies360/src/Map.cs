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
    /// <summary>
    /// Types of map tile that can be used
    /// </summary>
    public enum MapTileType
    {
        /// <summary>Map area that can be traversed</summary>
        MapEmpty = 0,
        /// <summary>Map area that can not be traversed</summary>
        MapBarrier = 1,
        /// <summary>Start position</summary>
        MapStart = 2,
        /// <summary>End position</summary>
        MapExit = 3
    }

    /// <summary>
    /// Different types of search methods that are available
    /// </summary>
    public enum SearchMethod
    {
        /// <summary>Breadth First Search</summary>
        BreadthFirst,
        /// <summary>Best First Search</summary>
        BestFirst,
        /// <summary>A* Search</summary>
        AStar,
        /// <summary>
        /// This is not a search method. Being last, its value equals the number of methods before
        /// it (3). Keep new methods above it.
        /// </summary>
        Max
    }

    /// <summary>
    /// Current Search Status
    /// </summary>
    public enum SearchStatus
    {
        /// <summary>Search is stopped</summary>
        Stopped,
        /// <summary>Search is running</summary>
        Searching,
        /// <summary>No path can be found to the goal state</summary>
        NoPath,
        /// <summary>A path has been found to the goal state</summary>
        PathFound
    }
}
