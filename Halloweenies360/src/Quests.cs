/*
 * Keeps quest progress as public boolean flags for weapons held, roadblocks cleared and boss
 * warnings and defeats, plus five lists of tile points, one per roadblock. The constructor sets
 * every flag to its starting value and leaves the lists empty. Update does nothing, so the flags
 * change only when code outside this class writes the public fields. addPointsToRBs is the only
 * method that puts points into a list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360
{
    /// <summary>
    /// Quest state: which weapons are held, which roadblocks are cleared, boss warnings and
    /// defeats, and the map tiles for each roadblock.
    /// </summary>
    public class Quests
    {
        /// <summary>
        /// Set once by the constructor from its argument; no other member here reads or writes it.
        /// </summary>
        public Game1 mainGame;
        /// <summary>
        /// Starts false, and no method in this class sets it to true.
        /// </summary>
        public bool heyKid;
        /// <summary>
        /// The weapon flags are independent booleans with no check between them, so gaining one
        /// weapon doesn't clear another and any mix can be true at once.
        /// </summary>
        public bool haveSlingshot;
        public bool havePaddleball;
        public bool haveRubberband;
        public bool haveBoomstick;
        public bool haveNoodle;
        public bool havePaintball;

        /// <summary>
        /// There are five cleared flags, numbered like the point lists below; the match is by
        /// number only, and no code here links a flag to its list.
        /// </summary>
        public bool roadBlock1;
        public bool roadBlock2;
        public bool roadBlock3;
        public bool roadBlock4;
        public bool roadBlock5;

        /// <summary>
        /// The warning and defeat flags are separate fields, so a defeat can be true while its
        /// warning is still false.
        /// </summary>
        public bool boss1Warning;
        public bool boss2Warning;
        public bool boss3Warning;

        public bool boss1Defeat;
        public bool boss2Defeat;
        public bool boss3Defeat;

        /// <summary>
        /// Each entry is an XNA Point, an integer X and Y pair; List accepts repeated points
        /// without complaint.
        /// </summary>
        public List<Point> roadBlock1Points;
        public List<Point> roadBlock2Points;
        public List<Point> roadBlock3Points;
        public List<Point> roadBlock4Points;
        public List<Point> roadBlock5Points;
        
        
        /// <summary>
        /// g is stored as given, with no null check.
        /// </summary>
        public Quests(Game1 g)
        {
            mainGame = g;
            heyKid = false;
            // The slingshot is the only weapon held at the start.
            haveSlingshot = true;
            havePaddleball = false;
            haveRubberband = false;
            haveBoomstick = false;
            haveNoodle = false;
            havePaintball = false;
            roadBlock1 = false;
            roadBlock2 = false;
            roadBlock3 = false;
            roadBlock4 = false;
            roadBlock5 = false;

            boss1Warning = false;
            boss2Warning = false;
            boss3Warning = false;

            boss1Defeat = false;
            boss2Defeat = false;
            boss3Defeat = false;

            // All five point lists begin empty; only addPointsToRBs fills the first one.
            roadBlock1Points = new List<Point>();
            roadBlock2Points = new List<Point>();
            roadBlock3Points = new List<Point>();
            roadBlock4Points = new List<Point>();
            roadBlock5Points = new List<Point>();
        }

        /// <summary>
        /// Calling this every frame leaves all quest state as it was.
        /// </summary>
        public void Update()
        {
            
        }

        /// <summary>
        /// Appends 32 tiles to roadBlock1Points, x 200 to 203 by y 147 to 154 (4 × 8). Nothing
        /// clears the list first, so a second call adds duplicates.
        /// </summary>
        public void addPointsToRBs()
        {
            // Points are added a column at a time: x stays at 200 while y runs from 147 to 154,
            // then x steps to 201. Index i holds (200 + i / 8, 147 + i % 8); for example, index 9
            // is (201, 148).
            roadBlock1Points.Add(new Point(200, 147));
            roadBlock1Points.Add(new Point(200, 148));
            roadBlock1Points.Add(new Point(200, 149));
            roadBlock1Points.Add(new Point(200, 150));
            roadBlock1Points.Add(new Point(200, 151));
            roadBlock1Points.Add(new Point(200, 152));
            roadBlock1Points.Add(new Point(200, 153));
            roadBlock1Points.Add(new Point(200, 154));
            roadBlock1Points.Add(new Point(201, 147));
            roadBlock1Points.Add(new Point(201, 148));
            roadBlock1Points.Add(new Point(201, 149));
            roadBlock1Points.Add(new Point(201, 150));
            roadBlock1Points.Add(new Point(201, 151));
            roadBlock1Points.Add(new Point(201, 152));
            roadBlock1Points.Add(new Point(201, 153));
            roadBlock1Points.Add(new Point(201, 154));
            roadBlock1Points.Add(new Point(202, 147));
            roadBlock1Points.Add(new Point(202, 148));
            roadBlock1Points.Add(new Point(202, 149));
            roadBlock1Points.Add(new Point(202, 150));
            roadBlock1Points.Add(new Point(202, 151));
            roadBlock1Points.Add(new Point(202, 152));
            roadBlock1Points.Add(new Point(202, 153));
            roadBlock1Points.Add(new Point(202, 154));
            roadBlock1Points.Add(new Point(203, 147));
            roadBlock1Points.Add(new Point(203, 148));
            roadBlock1Points.Add(new Point(203, 149));
            roadBlock1Points.Add(new Point(203, 150));
            roadBlock1Points.Add(new Point(203, 151));
            roadBlock1Points.Add(new Point(203, 152));
            roadBlock1Points.Add(new Point(203, 153));
            roadBlock1Points.Add(new Point(203, 154));
        }

    }
}
