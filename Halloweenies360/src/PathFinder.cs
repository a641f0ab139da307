#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;
#endregion

namespace Halloweenies360
{
    /// <summary>
    /// Implements a step-by-step path search over a tile map.
    /// </summary>
    public class PathFinder
    {
        /// <summary>
        /// Implements a simple void* struct to use as data. Has
        /// the location in the map and the total costs associated with the node.
        /// </summary>
        private struct SearchNode
        {
            /// <summary>
            /// Position is a map tile, DistanceToGoal is the estimate to EndTile, and
            /// DistanceTraveled is the step count from StartTile.
            /// </summary>
            public Point Position;
            public int DistanceToGoal;
            public int DistanceTraveled;

            public SearchNode(Point mapPosition, int distanceToGoal, int distanceTraveled)
            {
                Position = mapPosition;
                DistanceToGoal = distanceToGoal;
                DistanceTraveled = distanceTraveled;
            }
        }

        /// <summary>
        /// The Scale setter multiplies by this, so a map scale of 2 draws dots at 1.5.
        /// </summary>
        private const float searchNodeDrawScale = 0.75f;

        Color openColor = Color.Green;
        Color closedColor = Color.Red;

        Texture2D nodeTexture;
        Vector2 nodeTextureCenter;
        float scale;

        public float timeStep = 0.01f;
        float timeSinceLastSearchStep;


        List<SearchNode> openList;
        List<SearchNode> closedList;
        /// <summary>
        /// Each discovered tile maps to the tile it was first reached from. FinalPath walks this
        /// backwards from EndTile.
        /// </summary>
        public Dictionary<Point, Point> paths;

        public SearchStatus searchStatus;
        int totalSearchSteps;

        SearchMethod searchMethod = SearchMethod.BestFirst;
        //We need a reference to the map
        Map map;

        #region Properties
        /// <summary>
        /// The current status of the pathFinder.
        /// </summary>
        public SearchStatus SearchStatus { get { return searchStatus; } }
        public SearchMethod SearchMethod { get { return searchMethod; } }


        /// <summary>
        /// Controls the size of search nodes drawn to the screen.
        /// </summary>
        public float Scale
        {
            get { return scale; }
            set { scale = value * searchNodeDrawScale; }
        }

        /// <summary>
        /// The time step value of the pathFinder.
        /// </summary>
        public float TimeStep
        {
            get { return timeStep; }
            set { timeStep = value; }
        }

        /// <summary>
        /// Start or stop the pathFinder.
        /// </summary>
        public bool IsSearching
        {
            get { return searchStatus == SearchStatus.Searching; }
            // The assigned value is ignored. Any set flips Searching and Stopped, and it leaves
            // PathFound and NoPath untouched, so a finished search needs Reset before it can run
            // again.
            set
            {
                //Toggle Searching and Stopped; Nothing else.
                if (searchStatus == SearchStatus.Searching)
                    searchStatus = SearchStatus.Stopped;

                else if (searchStatus == SearchStatus.Stopped)
                    searchStatus = SearchStatus.Searching;
            }
        }


        /// <summary>
        /// The number of steps taken so far by the search.
        /// </summary>
        public int TotalSearchSteps
        {
            get { return totalSearchSteps; }
        }
        #endregion

        /// <summary>
        /// Must run before Reset, Update or Draw, because the lists are created here.
        /// </summary>
        public void Initialize(Map mazeMap)
        {
            //We are not searching
            searchStatus = SearchStatus.Stopped;
            openList = new List<SearchNode>();
            closedList = new List<SearchNode>();
            paths = new Dictionary<Point, Point>();
            map = mazeMap;
        }

        public void LoadContent(ContentManager content)
        {
            nodeTexture = content.Load<Texture2D>("dot");

            nodeTextureCenter = new Vector2(nodeTexture.Width / 2,
                                            nodeTexture.Height / 2);
        }

        public void Update(GameTime gameTime)
        {
            if (searchStatus == SearchStatus.Searching)
            {
                // One search step each time that timeStep seconds have passed.
                timeSinceLastSearchStep += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (timeSinceLastSearchStep >= timeStep)
                {
                    DoSearchStep();
                    timeSinceLastSearchStep = 0f;
                }
            }
        }

        /// <summary>
        /// This has no Begin or End, so it must be called inside an open SpriteBatch. Once a path
        /// is found, nothing is drawn.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            //Draw open and closed lists.
            if (searchStatus != SearchStatus.PathFound)
            {
                foreach (SearchNode location in openList)
                    spriteBatch.Draw(nodeTexture,
                                     map.MapToWorld(location.Position, true),
                                     null, openColor, 0,
                                     nodeTextureCenter, scale, SpriteEffects.None, 0f);
                foreach (SearchNode location in closedList)
                    spriteBatch.Draw(nodeTexture,
                                     map.MapToWorld(location.Position, true),
                                     null, closedColor, 0,
                                     nodeTextureCenter, scale, SpriteEffects.None, 0f);
            }
        }


        /// <summary>
        /// Resets the state of the pathFinder.
        /// </summary>
        public void Reset()
        {
            searchStatus = SearchStatus.Stopped;
            totalSearchSteps = 0;

            // Update scale
            Scale = map.Scale;

            // Clear the lists and add back the origin
            openList.Clear();
            closedList.Clear();
            paths.Clear();

            // The search starts from StartTile alone, with zero steps travelled.
            openList.Add(new SearchNode(map.StartTile, Map.StepDistance(map.StartTile, map.EndTile), 0));
        }

        /// <summary>
        /// Selects the next search method to use.
        /// </summary>
        public void NextSearchType()
        {
            // Wrapping at Max, the count of methods, means only real search methods are reached.
            searchMethod = (SearchMethod)(((int)searchMethod + 1) % (int)SearchMethod.Max);
        }

        /// <summary>
        /// Calculate the next step of the pathfinding search.
        /// </summary>
        private void DoSearchStep()
        {
            SearchNode currentLocation;

            // get the location to step to
            bool foundNext = SelectNodeToVisit(out currentLocation);

            if (foundNext)
            {
                Point current = currentLocation.Position;

                //For every open location around this spot in the map.
                foreach (Point nextLocation in
                    map.OpenMapTiles(current))
                {
                    // Each neighbour is one step further from the start than the node it was
                    // reached from.
                    SearchNode nextNode = new SearchNode(nextLocation,map.StepDistanceToEnd(nextLocation),currentLocation.DistanceTraveled + 1);
                    // A tile already open or closed is skipped, so the first parent recorded in
                    // paths is kept, even if a shorter route reaches the tile later.
                    if (!InList(openList, nextLocation) && !InList(closedList, nextLocation))
                    {
                        openList.Add(nextNode);
                        paths[nextLocation] = currentLocation.Position;//Add prev pos + child.                    
                    }
                }

                // check to see if we found the target
                if (current == map.EndTile)
                {
                    searchStatus = SearchStatus.PathFound;
                }

                // move the current location off
                // the open list and onto the closed list.
                openList.Remove(currentLocation);
                closedList.Add(currentLocation);
            }
            else
            {
                // An empty open list means every reachable tile has been closed without reaching
                // EndTile.
                searchStatus = SearchStatus.NoPath;
            }
        }

        /// <summary>
        /// Is the point in the list already?
        /// </summary>
        static private bool InList(List<SearchNode> list, Point point)
        {
            // This is a linear scan, so each neighbour check costs the size of the list.
            bool returnValue = false;
            foreach (SearchNode location in list)
                if (location.Position == point)
                    returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Selects the next node visited based on a heuristic in
        /// each search method type. Return false if no open node is found.
        /// </summary>
        private bool SelectNodeToVisit(out SearchNode result)
        {
            result = new SearchNode();
            bool found = false;
            float best = float.PositiveInfinity;
            float temp = 0;

            // Has to be at least one item "open" to return a location


                if (openList.Count > 0)
                {
                    switch (searchMethod)
                    {
                        case SearchMethod.BreadthFirst:
                            totalSearchSteps++;

                            // New nodes are appended, so this takes the oldest open node, making
                            // the open list act as a FIFO queue.
                            result = openList[0];
                            found = true;
                            break;
                        case SearchMethod.BestFirst:
                            totalSearchSteps++;

                            // Strict less-than keeps the earliest node among ties on
                            // DistanceToGoal.
                            foreach (SearchNode location in openList)
                            {
                                temp = location.DistanceToGoal;
                                if (temp < best)
                                {
                                    found = true;
                                    result = location;
                                    best = temp;
                                }
                            }
                            break;
                        case SearchMethod.AStar:
                            totalSearchSteps++;
                            foreach (SearchNode location in openList)
                            {
                                temp = Heuristic(location);
                                if (temp <= best)
                                {
                                    // Among equal totals, the node with more steps travelled wins,
                                    // so it is the one estimated nearer the goal. With a total of
                                    // 10, steps 6 plus 4 to go beats steps 3 plus 7 to go.
                                    if (temp < best)
                                    {
                                        found = true;
                                        result = location;
                                        best = temp;
                                    }
                                    else if (temp == best && location.DistanceTraveled > result.DistanceTraveled)
                                    {
                                        found = true;
                                        result = location;
                                        best = temp;
                                    }
                                }
                            }
                            break;
                    }
                }

            return found;
        }

        /// <summary>
        /// Estimated total cost of a path through the node.
        /// </summary>
        static private float Heuristic(SearchNode location)
        {
            // Steps travelled plus the estimate to the goal, so 4 and 6 give 10.
            return location.DistanceTraveled + location.DistanceToGoal;
        }

        /// <summary>
        /// Returns an empty list unless a path was found. Otherwise it holds StartTile through
        /// EndTile inclusive, built by prepending parents. The loop stops at StartTile because
        /// StartTile is never a key in paths.
        /// </summary>
        public LinkedList<Point> FinalPath()
        {
            LinkedList<Point> returnList = new LinkedList<Point>();

            if (searchStatus == SearchStatus.PathFound)
            {

                Point current = map.EndTile;
                returnList.AddFirst(current);

                while(paths.ContainsKey(current)){

                    current = paths[current];
                    returnList.AddFirst(current);
                }
                            
            }

            return returnList;
        }





    }
}
