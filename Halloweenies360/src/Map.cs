using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;
using Halloweenies360Library;

namespace Halloweenies360
{
    /// <summary>
    /// The tile grid of a district: 16 world units a tile, so the 6400 by 3200 district is 400
    /// columns by 200 rows. Its top-left corner follows hoodList[0], the top-left ground tile, as
    /// the world scrolls. The barrier tiles come from the library's Barriers, one list per mapQuad.
    /// </summary>
    public class Map
    {
        public const int tileSize = 16;

        public MapTileType[,] mapTiles;
        public int numberColumns;
        public int numberRows;
        public Point startTile;
        public Point endTile;
        public bool MapReload;

        Vector2 position;
        float scale;
        Game1 mainGame;
        Barriers barriers;

        public Point StartTile
        {
            get { return startTile; }
        }

        public Point EndTile
        {
            get { return endTile; }
        }

        public float Scale
        {
            get { return scale; }
        }

        /// <summary>
        /// position is where the map starts until the district's ground tiles are loaded. With
        /// mapReload set, the first Update loads the barriers again.
        /// </summary>
        public Map(Vector2 position, int width, int height, Game1 g, bool mapReload)
        {
            this.position = position;
            mainGame = g;
            numberColumns = width / tileSize;
            numberRows = height / tileSize;
            // indexed [column, row]
            mapTiles = new MapTileType[numberColumns, numberRows];
            MapReload = mapReload;
        }

        public void LoadContent(ContentManager content)
        {
            barriers = content.Load<Barriers>("Barriers");
            ReloadMap();
        }

        /// <summary>
        /// Fits the tiles into a viewport of the given size; 6400 by 3200 gives 16 units a tile,
        /// which is a scale of 1.
        /// </summary>
        public void UpdateMapViewport(int width, int height)
        {
            scale = (float)System.Math.Min(width / numberColumns, height / numberRows) / tileSize;
        }

        /// <summary>
        /// Clears the grid and marks the barrier tiles of the current district. A district with no
        /// list, such as the vendor house, has no barriers.
        /// </summary>
        public void ReloadMap()
        {
            List<Vector2> barrierTiles = null;
            if (mainGame.mapQuad == 1)
                barrierTiles = barriers.b1;
            if (mainGame.mapQuad == 2)
                barrierTiles = barriers.b2;
            if (mainGame.mapQuad == 3)
                barrierTiles = barriers.b3;
            if (mainGame.mapQuad == 4)
                barrierTiles = barriers.b4;

            System.Array.Clear(mapTiles, 0, mapTiles.Length);
            if (barrierTiles != null)
            {
                foreach (Vector2 tile in barrierTiles)
                {
                    mapTiles[(int)tile.X, (int)tile.Y] = MapTileType.MapBarrier;
                }
            }
            MapReload = false;
        }

        public void Update()
        {
            if (MapReload)
            {
                ReloadMap();
            }
        }

        /// <summary>
        /// The world position of a tile's top-left corner, or of its centre.
        /// </summary>
        public Vector2 MapToWorld(Point tile, bool centred)
        {
            return MapToWorld(tile.X, tile.Y, centred);
        }

        public Vector2 MapToWorld(int column, int row, bool centred)
        {
            Vector2 origin = position;
            if (mainGame.hoodList != null && mainGame.hoodList.Count > 0)
            {
                origin = mainGame.hoodList[0].pos;
            }
            Vector2 world = origin + new Vector2(column * tileSize, row * tileSize);
            if (centred)
            {
                world += new Vector2(tileSize / 2, tileSize / 2);
            }
            return world;
        }

        /// <summary>
        /// The tiles one step up, down, left and right that are inside the map and not barriers.
        /// </summary>
        public List<Point> OpenMapTiles(Point tile)
        {
            List<Point> open = new List<Point>();
            Point[] steps = { new Point(0, -1), new Point(0, 1), new Point(-1, 0), new Point(1, 0) };
            foreach (Point step in steps)
            {
                Point next = new Point(tile.X + step.X, tile.Y + step.Y);
                if (next.X >= 0 && next.X < numberColumns && next.Y >= 0 && next.Y < numberRows
                    && mapTiles[next.X, next.Y] != MapTileType.MapBarrier)
                {
                    open.Add(next);
                }
            }
            return open;
        }

        /// <summary>
        /// The number of up, down, left and right steps between two tiles.
        /// </summary>
        public static int StepDistance(Point from, Point to)
        {
            return System.Math.Abs(from.X - to.X) + System.Math.Abs(from.Y - to.Y);
        }

        public int StepDistanceToEnd(Point tile)
        {
            return StepDistance(tile, endTile);
        }
    }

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
