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
            // Map 5: the camp is just above the start point (3, 22). Tags in row-major order as the build and
            // events read them: 0 the soldier of the pendant (264), 1-4 barrel triggers, 5 and 6 the soldiers
            // 266 and 265, 7-9 the triggers that turn encounters off (and play puzzle 0), 10-12 on again, 13 the
            // banner, 14-17 barrel triggers, 18-25 and 28 the switches of the four barrel cells (69, 23),
            // (71, 21), (71, 25), (73, 23) (tile 70 until a switch opens one), 26 the chest of puzzle 5 (its
            // screen (0, 6)), 27 a barrel trigger. Tag 28 must be the last object (its build moves it to slot 29
            // and fills 28-32). The elder (263) has no action and no free tag, so it is left out.
            map(5, "WOODWRKSHP", true, 30, 77, 7, new int[] { 57, 29, GROUND, 2, 22, CAMP, 69, 23, 71, 71, 21, 71,
                71, 25, 71, 73, 23, 71 }, at(6, 22, 264), line(22, 8, 3, 261, 261), line(28, 6, 3, 261, 261),
                at(34, 7, 266), at(41, 8, 265), line(44, 6, 1, 261, 261, 261), line(46, 6, 1, 261, 261, 261),
                at(55, 12, 276), line(61, 7, 1, 261, 261), line(64, 22, 1, 261, 261), line(67, 17, 1, ids(8, 261)),
                at(69, 5, 275), at(72, 7, 261), at(75, 22, 261)),
            // Map 6: tags 0 the boss, 3 and 6 the hidden chests of puzzles 1 and 2 (cells 232, 262), 13 and 14
            // the orb statues, 19 the chest at cell 708 (its screen's reset keeps it), 24 on the warp cell
            // (18, 5) until the fire pot (tag 23; a pushed pot locks, so it is one push away) stands on (18, 3),
            // 26 the gate below door 952/997 (it steps down at build); bookshelves (286) keep those numbers.
            // Fires light at build and re-read tags 13 and 14, so the pot comes later. Each puzzle's blocks
            // start in its screen: puzzle 1 (tags 4, 7, 9, 10, 12) pushed up and left into the plus, puzzle 2
            // (tags 1, 2, 5, 8, 11; 2 and 5 the 258 pair), puzzle 0 (the 258 pair, tags 28, 29: up 3, right 4).
            // The boss room (screen (1, 0)) is walled; its way in is the orb door 472/517.
            map(6, "HOUSE 1", true, 45, 55, 9, join(fill(0, 15, 10, 1, WALL), fill(0, 29, 10, 1, WALL),
                fill(10, 15, 1, 15, WALL), new int[] { 11, 22, WALL, 21, 7, WALL, 22, 7, WALL }),
                at(2, 22, 267), at(2, 32, 257), at(3, 36, 258), at(5, 7, 275), at(5, 13, 257), at(5, 34, 258),
                at(5, 37, 275), at(6, 12, 257), at(6, 36, 257), line(7, 9, 1, 257, 257), at(7, 33, 257),
                at(9, 10, 257), line(12, 20, 4, 259, 259), line(14, 16, 4, 286, 286, 286, 286), at(15, 33, 275),
                line(16, 16, 4, 286, 286, 286), at(17, 3, 273), at(18, 5, 286), at(18, 16, 286),
                at(22, 7, 286), at(23, 40, 275), at(27, 5, 258), at(28, 7, 258), at(36, 17, 275)),
            // Map 7: the camp is just above the start point (16, 7).
            map(7, "MAYORHOUSE", true, 15, 22, 2, new int[] { 15, 7, CAMP }, at(7, 7, 286)),
            map(8, "RESHALL", false, 10, 8, 1, new int[] { 7, 4, GROUND }, line(1, 1, 2, 286, 273, 286, 273)),
            map(9, "DUNGEON 1", false, 60, 40, 4, new int[] { 10, 59, GROUND, 11, 59, GROUND },
                at(2, 26, 275), at(12, 32, 275), at(21, 53, 275), at(26, 51, 275)),
            // Map 10: six objects (tags 0-5), since its warp pad takes slot 6 before the loop.
            map(10, "SH: DESKS", false, 30, 41, 3, null, at(1, 14, 275), at(9, 4, 275), at(27, 11, 257), at(27, 13, 257),
                at(28, 15, 257), at(29, 14, 257)),
            map(11, "SH", true, 15, 33, 1, new int[] { 28, 14, GROUND, 29, 14, GROUND }),
            map(12, "BEACH HOUSE", true, 15, 33, 1, new int[] { 32, 7, GROUND }, line(10, 3, 1, 283, 268, 283, 268, 283, 283, 268, 268)),
            map(13, "GASTCAVE", true, 75, 33, 5, new int[] { 28, 74, GROUND, 29, 74, GROUND }, at(5, 5, 262)),
            // Map 14: tags up to 103 (104-106 are chests built later), the build reads tag 89.
            map(14, "DUNGEON 4", true, 60, 77, 16, null,
                rows(2, 16, 2, 21, ids(101, 286, 6, 276, 7, 276, 8, 273, 9, 273, 10, 273, 11, 273, 12, 273, 13, 275, 14, 273, 18, 273,
                    19, 273, 20, 273, 23, 273, 24, 273, 25, 273, 30, 275, 43, 305, 89, 259, 90, 259, 98, 275, 99, 298, 100, 299)),
                at(72, 53, 262)),
            map(15, "G FOREST", true, 45, 33, 5, null, line(14, 2, 2, ids(16, 274, 11, 275, 15, 275))),
            map(16, "BEACH", false, 40, 64, 5, null, line(30, 2, 2, ids(7, 286, 0, 307, 2, 275, 6, 275))),
            map(17, "CASTLE TO DOCKS", false, 70, 48, 5, new int[] { 47, 14, GROUND },
                line(20, 2, 3, ids(19, 258, 6, 275, 8, 286, 9, 286, 13, 286, 14, 286, 16, 286, 17, 286, 18, 275))),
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
