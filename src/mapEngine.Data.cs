using System.Collections;
using UnityEngine;

public partial class mapEngine
{
    /// <summary>
    /// Floor value of the plain ground tile every map is laid with: tile 2, stored one-based.
    /// </summary>
    private const int GROUND = 3;

    /// <summary>
    /// Floor value of a closed cell that a puzzle opens: tile 0, outside passableTerrain, as off the map.
    /// </summary>
    private const int WALL = 1;

    /// <summary>
    /// Floor values of the tiles read when faced from below: a sign (tile 1) and a camp to save at (tile 34).
    /// </summary>
    private const int SIGN = 2, CAMP = 35;

    /// <summary>
    /// Floor value of the ice floor the player slides on (tile 116).
    /// </summary>
    private const int ICE = 117;

    /// <summary>
    /// Loads the map data held by the class; Awake calls it, so it is there before any Start reads
    /// it. Map n has ID n, and its floor holds tile index + 1 and its overWorld NPC prefab index +
    /// 257 (0 is an empty cell on both layers). Each map's overWorld objects get their tags in
    /// row-major order, and the code's per-map tag numbers count in that order.
    /// </summary>
    private void loadMapData()
    {
        // The terrain the player may enter: NPC.cs's default list without tile 0, because
        // coordinateCheck answers 0 for every cell left of or above the map.
        passableTerrain = new ArrayList { 2, 6, 7, 8, 12, 16, 17, 22, 23, 24, 25, 32, 33, 48, 49, 51, 63, 65, 67, 69,
            71, 83, 97, 98, 99, 100, 114, 115, 116, 129, 130, 131, 132, 147, 164, 232, 233, 248, 249 };
        // The hook travels over every tile the player can stand on.
        hookshotTerrain = new ArrayList(passableTerrain);
        // Empty cells, hidden triggers, warp pads, eagle pads, NG+ tiles, melted ice and the map 0
        // trigger.
        passableObjects = new ArrayList { 0, 261, 262, 292, 300, 315, 319 };
        // The hook latches onto the fixed posts (303) on map 18, where it is found.
        hookList = new ArrayList { 303 };

        // Slots up to 125 (map 18), backgrounds up to slot 2 plus free slots, and a floor slot for
        // every cell of the largest map (90 x 66).
        objNPC = new GameObject[126];
        objSce = new GameObject[8];
        objFlr = new GameObject[90 * 66];

        ALL_MAPS = new Map[30]
        {
            map(0, "HUB", true, 15, 44, 1, null, at(7, 4, 319), at(41, 7, 262)),
            map(1, "BONFIRE CAMP", false, 40, 80, 2, null, line(10, 10, 2, 261, 261, 261), line(20, 10, 1, 261, 261, 261, 261),
                at(28, 23, 262), line(69, 24, 1, 261, 261)),
            map(2, "TOWN", false, 50, 32, 4, new int[] { 31, 14, GROUND, 31, 15, GROUND, 31, 37, GROUND, 9, 33, 73, 9, 34, 73,
                9, 35, 73, 9, 36, 73, 12, 33, 73, 12, 34, 73, 12, 35, 73 },
                line(17, 2, 3, 283, 283, 268, 268, 268, 268, 271, 271, 310), line(25, 2, 3, 268, 268, 311, 310, 311, 269, 268, 268)),
            map(3, "FOREST", false, 30, 96, 3, null),
            map(4, "MAP 4", true, 15, 11, 1, new int[] { 10, 7, GROUND }),
            // Map 5: tag 28 must be the last object (its build moves it to slot 29 and fills 28-32).
            map(5, "WOODWRKSHP", true, 30, 77, 7, new int[] { 57, 29, GROUND }, at(5, 20, 263), line(10, 5, 1, 261, 261, 261, 261),
                at(34, 7, 266), at(41, 8, 265), line(45, 5, 1, 261, 261, 261, 261, 261, 261), at(47, 10, 264),
                line(50, 5, 1, ids(12, 261)), at(52, 10, 276), line(55, 5, 1, 261, 261)),
            // Map 6: chests at cells 232 (tag 3), 262 (tag 6), 708, 1075, 1637; orb statues tags 13, 14; tag 24
            // on the warp cell (18, 5); its fires light at build and re-read tags 13 and 14, so they come later.
            map(6, "HOUSE 1", true, 45, 55, 9, null, at(2, 20, 267), line(3, 10, 4, 286, 286), at(5, 7, 275),
                line(5, 11, 4, 286, 286), at(5, 37, 275), line(8, 16, 2, ids(6, 286)), line(10, 20, 2, 259, 259),
                line(13, 16, 3, ids(4, 273)), at(15, 33, 275), line(16, 16, 2, ids(4, 286)), at(18, 5, 286), at(20, 16, 286),
                at(21, 16, 286), at(23, 40, 275), line(30, 16, 2, ids(7, 286)), at(36, 17, 275)),
            map(7, "MAYORHOUSE", true, 15, 22, 2, null, at(7, 7, 286)),
            map(8, "RESHALL", false, 10, 8, 1, new int[] { 7, 4, GROUND }, line(1, 1, 2, 286, 273, 286, 273)),
            map(9, "DUNGEON 1", false, 60, 40, 4, new int[] { 10, 59, GROUND, 11, 59, GROUND },
                at(2, 26, 275), at(12, 32, 275), at(21, 53, 275), at(26, 51, 275)),
            // Map 10: six objects (tags 0-5), since its warp pad takes slot 6 before the loop.
            map(10, "SH: DESKS", false, 30, 41, 3, null, at(1, 14, 275), at(9, 4, 275), at(27, 11, 257), at(27, 13, 257),
                at(28, 15, 257), at(29, 14, 257)),
            map(11, "SH", true, 15, 33, 1, new int[] { 28, 14, GROUND, 29, 14, GROUND }),
            map(12, "BEACH HOUSE", true, 15, 33, 1, new int[] { 32, 7, GROUND }, line(10, 3, 1, 283, 268, 283, 268, 283, 283, 268, 268)),
            map(13, "GASTCAVE", true, 75, 33, 5, new int[] { 28, 74, GROUND, 29, 74, GROUND }, at(5, 5, 262)),
            // Map 14, tags in row-major order: 6 and 7 the banners that, with a key, open the locks (10-11, 37)
            // from screen (2,1) and (21-22, 52) from (3,2); 8-11, 18-20 the unlit fires and 23 the lit one of
            // puzzle 9 in screen (0,2) (the Cyclone Ring blown at a lit fire lights the three cells beyond it:
            // from (31,4) up, then from (26,2) and (28,2) right); 12, 14, 24, 25 lit fires; chests 13 (screen
            // (1,2)), 30 (the Cyclone Ring, (2,3)) and 98 ((2,6)), opened from the cell above; 32-40 the switches of
            // puzzle 11, 301s in screen (0,3) (the cyclone hides 33, 34, 37, 40); 43 the vine lock (305); 44-88 the
            // tiles of puzzle 0 in screen (1,4), walked as one chain from 68; 89, 90 the orb statues in screen
            // (0,5), which open (53-55, 7). Stepping on the 261 in screen (2,0) or (2,2) removes the 299s or the
            // 298s; the chest at (5,50) is the mimic; 286s hold the numbers between. Tags stay below 104.
            map(14, "DUNGEON 4", true, 60, 77, 16, join(fill(10, 37, 2, 1, WALL), fill(21, 52, 2, 1, WALL), fill(53, 7, 3, 1, WALL)),
                at(5, 37, 261), at(5, 50, 275), line(8, 40, 1, 299, 299, 299, 299), at(11, 38, 276), at(22, 53, 276),
                line(26, 4, 1, 273, 273, 273, 273), line(26, 16, 4, 273, 275, 273), at(26, 35, 261), line(26, 47, 1, 298, 298),
                at(27, 4, 273), line(28, 4, 1, 273, 273), line(28, 47, 1, 298, 298), at(29, 4, 273), line(29, 16, 8, 273, 273),
                line(31, 16, 2, 286, 286, 286, 286), line(34, 37, 2, 275, 286), line(36, 3, 1, ids(9, 301)), line(38, 16, 2, 286, 286),
                at(41, 40, 305), fill(44, 15, 3, 15, 300), line(57, 5, 4, 259, 259), line(60, 20, 2, ids(7, 286)), at(68, 37, 275),
                at(72, 53, 262)),
            // Map 15: chest 11 opened from screen (1,0) (puzzle 1), chest 15 from (1,1) (puzzle 2).
            map(15, "G FOREST", true, 45, 33, 5, null, line(14, 2, 2, ids(11, 274)), at(16, 7, 275), line(16, 16, 2, 274, 274, 274),
                at(16, 24, 275)),
            // Map 16: the camp is above the start point (21,25); tag 0 is Iida, chest 2 is opened from screen
            // (0,3) (puzzle 1), chest 6 from (2,5) (puzzle 2).
            map(16, "BEACH", false, 40, 64, 5, new int[] { 20, 25, CAMP }, line(30, 2, 2, ids(6, 286, 0, 307, 2, 275)), at(42, 25, 275)),
            // Map 17: each pair of 258 blocks starts two cells above its targets in their screen, (3,1), (5,3) and
            // (2,4), and is pushed down twice; the bookshelves 8/9, 13/14 and 16/17 step aside on the next build
            // after each puzzle (the other 286s hold the numbers between). Chest 6 is opened from screen (4,1)
            // (puzzle 4), chest 18 from (1,4) (puzzle 3).
            map(17, "CASTLE TO DOCKS", false, 70, 48, 5, new int[] { 47, 14, GROUND },
                line(2, 30, 2, 286, 286, 286, 286), line(10, 33, 2, 258, 258), line(12, 45, 2, 275, 286), fill(13, 38, 2, 1, 286),
                line(25, 54, 2, 258, 258, 286), fill(29, 52, 3, 1, 286), line(32, 18, 1, 286, 286), at(33, 12, 275), at(33, 25, 258),
                at(34, 23, 258)),
            // Map 18: tags 0-104 (the build moves 76, 81, 87, 92 and 104); 111 and 120-125 are built later.
            map(18, "ROOM 4", true, 90, 66, 15, null,
                rows(2, 1, 2, 44, ids(105, 286, 38, 273, 62, 273, 65, 273, 84, 273, 86, 273, 88, 273, 91, 273, 50, 306, 83, 306,
                    94, 306, 72, 308, 95, 308, 99, 308, 82, 275))),
            map(19, "VOLCANO", true, 45, 55, 5, null, line(30, 10, 2, ids(12, 286, 4, 275, 11, 275))),
            map(20, "INNER VOLCANO", false, 30, 32, 5, null, at(10, 10, 275), at(30, 26, 262)),
            map(21, "HOUSE 3", true, 15, 22, 1, null, at(12, 10, 268)),
            map(22, "ROOM 3", true, 75, 33, 5, new int[] { 32, 7, GROUND }, line(20, 10, 2, 273, 273)),
            // Map 23: its floor loop reads tags 0 and 27; tag 15 sits on the lock at cell 1147.
            map(23, "ROOM 2", true, 90, 33, 5, new int[] { 32, 87, GROUND }, line(10, 62, 1, ids(15, 273, 0, 268, 14, 259)),
                at(12, 67, 286), line(14, 62, 1, ids(12, 286)), at(28, 65, 262)),
            map(24, "FOREST TWO", false, 70, 32, 5, new int[] { 2, 69, GROUND, 3, 69, GROUND, 31, 2, GROUND, 31, 3, GROUND },
                line(10, 20, 2, ids(24, 268, 1, 283, 18, 283, 23, 283, 13, 275, 19, 275, 22, 275))),
            // Map 25: tags 0-27 (slot 33 is built later); 4-9 take tile sprites, 25 and 26 are unlit fires.
            map(25, "ROOM 1", false, 52, 40, 10, null,
                line(32, 12, 1, ids(28, 273, 1, 275, 4, 302, 5, 302, 6, 302, 7, 302, 8, 302, 9, 302, 12, 286, 14, 286, 15, 286,
                    18, 275, 27, 275))),
            map(26, "ROOM 8", true, 15, 22, 5, null, at(7, 8, 302)),
            map(27, "ROOM 5", false, 50, 40, 5, null,
                line(36, 12, 1, ids(20, 273, 1, 275, 3, 286, 4, 286, 5, 302, 6, 302, 8, 302, 10, 275, 14, 286, 15, 286)),
                at(36, 33, 262)),
            map(28, "ROOM 10", true, 90, 44, 10, new int[] { 43, 22, GROUND }, line(7, 32, 1, ids(9, 316)),
                line(8, 42, 2, 259, 259), at(42, 20, 262)),
            map(29, "MAP 29", true, 15, 22, 1, null),
        };
    }

    /// <summary>
    /// A map laid with ground on every cell but the last row and the last column, which stay empty
    /// so that no step reads past the map's edge. cells are (row, col, floor value) triples written
    /// over that (edge portals, special tiles); objects are (row, col, overWorld value) triples.
    /// </summary>
    private static Map map(int ID, string name, bool bigGrid, int width, int height, int puzzles, int[] cells, params int[][] objects)
    {
        int[] floor = new int[width * height];
        int[] overWorld = new int[width * height];
        for (int i = 0; i < floor.Length; i++)
        {
            if (i / width < height - 1 && i % width < width - 1)
            {
                floor[i] = GROUND;
            }
        }
        for (int i = 0; cells != null && i < cells.Length; i += 3)
        {
            floor[cells[i] * width + cells[i + 1]] = cells[i + 2];
        }
        foreach (int[] triples in objects)
        {
            for (int i = 0; i < triples.Length; i += 3)
            {
                overWorld[triples[i] * width + triples[i + 1]] = triples[i + 2];
            }
        }
        return new Map(ID, name, bigGrid, width, height, floor, overWorld, new bool[puzzles]);
    }

    private static int[] at(int row, int col, int value)
    {
        return new int[] { row, col, value };
    }

    /// <summary>
    /// The values placed along a row from col on, step cells apart, so they take consecutive tags.
    /// </summary>
    private static int[] line(int row, int col, int step, params int[] values)
    {
        return rows(row, col, step, values.Length, values);
    }

    /// <summary>
    /// Like line, perRow values to a row, on every second row from row on.
    /// </summary>
    private static int[] rows(int row, int col, int step, int perRow, params int[] values)
    {
        int[] triples = new int[values.Length * 3];
        for (int i = 0; i < values.Length; i++)
        {
            triples[i * 3] = row + i / perRow * 2;
            triples[i * 3 + 1] = col + i % perRow * step;
            triples[i * 3 + 2] = values[i];
        }
        return triples;
    }

    /// <summary>
    /// (row, col, value) triples for every cell of a block of rows x cols cells from (row, col).
    /// </summary>
    private static int[] fill(int row, int col, int rows, int cols, int value)
    {
        int[] triples = new int[rows * cols * 3];
        for (int i = 0; i < rows * cols; i++)
        {
            triples[i * 3] = row + i / cols;
            triples[i * 3 + 1] = col + i % cols;
            triples[i * 3 + 2] = value;
        }
        return triples;
    }

    /// <summary>
    /// The triples of all parts one after another, for a map's cells.
    /// </summary>
    private static int[] join(params int[][] parts)
    {
        ArrayList all = new ArrayList();
        foreach (int[] part in parts)
        {
            all.AddRange(part);
        }
        return (int[])all.ToArray(typeof(int));
    }

    /// <summary>
    /// count values, each one value unless a (tag, value) pair names another for that tag.
    /// </summary>
    private static int[] ids(int count, int value, params int[] tagValues)
    {
        int[] values = new int[count];
        for (int i = 0; i < count; i++)
        {
            values[i] = value;
        }
        for (int i = 0; i < tagValues.Length; i += 2)
        {
            values[tagValues[i]] = tagValues[i + 1];
        }
        return values;
    }
}
