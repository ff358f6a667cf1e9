using System.Collections;
using UnityEngine;

public partial class mapEngine
{
    /// <summary>
    /// Floor value of the plain ground tile every map is laid with: tile 2, stored one-based.
    /// </summary>
    private const int GROUND = 3;

    /// <summary>
    /// Floor value of a closed cell that a puzzle opens: tile 3, in none of the passable lists, so
    /// neither the player nor a pushed block or a walking character enters it.
    /// </summary>
    private const int WALL = 4;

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
        // coordinateCheck answers 0 for every cell left of or above the map, and with tile 187, the
        // bridge that map 22's puzzle lays.
        passableTerrain = new ArrayList { 2, 6, 7, 8, 12, 16, 17, 22, 23, 24, 25, 32, 33, 48, 49, 51, 63, 65, 67, 69,
            71, 83, 97, 98, 99, 100, 114, 115, 116, 129, 130, 131, 132, 147, 164, 187, 232, 233, 248, 249 };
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
            // Map 1: setSign reads its signs by the player's screen, one in each of (2, 3), (3, 4) and (2, 6).
            map(1, "BONFIRE CAMP", false, 40, 80, 2, new int[] { 24, 25, SIGN, 32, 34, SIGN, 48, 24, SIGN },
                line(10, 10, 2, 261, 261, 261), line(20, 10, 1, 261, 261, 261, 261), at(28, 23, 262), line(69, 24, 1, 261, 261)),
            // Map 2: the camp stands above the start point (14, 14); setSign reads the player's row, 13 or 20.
            // Tags 0-16 keep their order: 283 at 0 and 1, 268 at 9, 271 at 6 and 7, 310/311 at 8 and 11-13 and
            // the dog at 14 speak at their tags; the others are 270 and 272, which speak at any tag here.
            map(2, "TOWN", false, 50, 32, 4, new int[] { 31, 14, GROUND, 31, 15, GROUND, 31, 37, GROUND, 9, 33, 73, 9, 34, 73,
                9, 35, 73, 9, 36, 73, 12, 33, 73, 12, 34, 73, 12, 35, 73, 13, 14, CAMP, 12, 12, SIGN, 19, 16, SIGN },
                line(17, 2, 3, 283, 283, 270, 272, 270, 272, 271, 271, 310), line(25, 2, 3, 268, 270, 311, 310, 311, 269, 272, 270)),
            // Map 3: beside the start point (93, 4), where every new game begins, a sign at (92, 3) and the food
            // offer (tile 172, event 9) at (92, 5).
            map(3, "FOREST", false, 30, 96, 3, new int[] { 92, 3, SIGN, 92, 5, 173 }),
            map(4, "MAP 4", true, 15, 11, 1, new int[] { 10, 7, GROUND }),
            // Map 5: the camp is just above the start point (3, 22). Tags in row-major order as the build and
            // events read them: 0 the soldier of the pendant (264), 1-4 barrel triggers, 5 and 6 the soldiers
            // 266 and 265, 7-9 the triggers that turn encounters off (and play puzzle 0), 10-12 on again, 13 the
            // banner, 14-17 barrel triggers, 18-25 and 28 the switches of the four barrel cells (69, 23),
            // (71, 21), (71, 25), (73, 23) (tile 70 until a switch opens one), 26 the chest of puzzle 5 (its
            // screen (0, 6)), 27 a barrel trigger. Tag 28 must be the last object (its build moves it to slot 29
            // and fills 28-32). The elder (263) is not placed: it has no action and no free tag.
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
            // Map 9: the camp stands above the start point (4, 47); a sign in each of the screens (2, 1) and (2, 4).
            map(9, "DUNGEON 1", false, 60, 40, 4, new int[] { 10, 59, GROUND, 11, 59, GROUND, 3, 47, CAMP, 12, 25, SIGN,
                34, 22, SIGN },
                at(2, 26, 275), at(12, 32, 275), at(21, 53, 275), at(26, 51, 275)),
            // Map 10: six objects (tags 0-5), since its warp pad takes slot 6 before the loop.
            map(10, "SH: DESKS", false, 30, 41, 3, null, at(1, 14, 275), at(9, 4, 275), at(27, 11, 257), at(27, 13, 257),
                at(28, 15, 257), at(29, 14, 257)),
            map(11, "SH", true, 15, 33, 1, new int[] { 28, 14, GROUND, 29, 14, GROUND }),
            // Map 12: tag 1 is 280, talked to from above; it solves puzzle 0, and tags 0 and 2 step aside for it.
            map(12, "BEACH HOUSE", true, 15, 33, 1, new int[] { 32, 7, GROUND }, line(10, 3, 1, 283, 280, 283, 268, 283, 283, 268, 268)),
            // Map 13: the camp stands above the start point (5, 7).
            map(13, "GASTCAVE", true, 75, 33, 5, new int[] { 28, 74, GROUND, 29, 74, GROUND, 4, 7, CAMP }, at(5, 5, 262)),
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
            map(17, "CASTLE TO DOCKS", false, 70, 49, 5, new int[] { 47, 14, GROUND },
                line(2, 30, 2, 286, 286, 286, 286), line(10, 33, 2, 258, 258), line(12, 45, 2, 275, 286), fill(13, 38, 2, 1, 286),
                line(25, 54, 2, 258, 258, 286), fill(29, 52, 3, 1, 286), line(32, 18, 1, 286, 286), at(33, 12, 275), at(33, 25, 258),
                at(34, 23, 258)),
            // Map 18: tags 0-104 in row-major order (the build moves 76, 81, 87, 92 and 104, each onto a free cell;
            // 111 and 120-125 are built later). Tag 9 is the lit start of the path of 300 tiles (tags 9-18) in screen
            // (2,1) that builds the key chest (16,37); Iida (72) walks from (27,44) to (30,42); 72 and 99 give the
            // keys for the key chests 50, 83, 94; 82 is the Sea Hook chest, opened from screen (3,3). The screens
            // reset on leaving hold only what the reset rebuilds: 9-18, fire 65, 72, 92, and in (5,5) puzzle 8 and
            // its statue 104: a 258 pushed RIGHT and the 302 at (59,79) pushed LEFT solve it. The other fires stand
            // outside them.
            map(18, "ROOM 4", true, 90, 66, 15, null, line(2, 1, 2, ids(9, 286)), line(13, 33, 1, ids(5, 300)),
                line(14, 33, 1, ids(5, 300)), rows(17, 46, 2, 22, ids(44, 286, 19, 273, 31, 306, 43, 273)),
                line(23, 16, 2, 286, 286, 273), line(25, 46, 2, ids(6, 286)), at(27, 44, 308), line(29, 46, 2, ids(9, 286)),
                at(35, 50, 275), at(35, 54, 306), line(37, 46, 2, ids(8, 286, 0, 273, 2, 273, 4, 273, 7, 273)), at(46, 70, 286),
                line(48, 32, 2, ids(7, 286, 1, 306, 2, 308, 6, 308)), at(59, 79, 302), at(60, 76, 258), at(61, 78, 258),
                at(62, 77, 302), at(63, 84, 286)),
            // Map 19: chest tag 4 is opened from screen (0,3), chest tag 11 from screen (2,3).
            map(19, "VOLCANO", true, 45, 55, 5, null, line(36, 2, 3, ids(12, 286, 4, 275, 11, 275))),
            // Map 20: no more than 8 objects (its chest's event builds the chaser in slot 8 at (2,15)); the chest
            // (tag 0) is opened from (2,13), then the player steps left and the chaser runs down past it.
            map(20, "INNER VOLCANO", false, 30, 32, 5, new int[] { 29, 24, SIGN }, at(3, 13, 275), at(30, 26, 262)),
            // Map 21: the camp above the start point (16,7).
            map(21, "HOUSE 3", true, 15, 22, 1, new int[] { 15, 7, CAMP, 15, 10, SIGN }, at(12, 10, 268)),
            // Map 22: the bridge (9,36)-(9,38) is closed until the 302 at (4,36) is pushed LEFT (its partner goes
            // from (5,39) to (5,40)) and the 258 at (2,37) DOWN, in screen (2,0); cell 263 (3,38) stays empty, and
            // the fires are tags 0 and 1, the ones its reset lights again.
            map(22, "ROOM 3", true, 75, 34, 5, join(new int[] { 32, 7, GROUND, 30, 5, SIGN }, fill(9, 36, 1, 3, WALL)),
                at(1, 32, 273), at(1, 43, 273), at(2, 37, 258), at(2, 40, 258), at(4, 36, 302), at(5, 39, 302)),
            // Map 23: tag 0 (268) waits behind the lock (12,67), where tag 15 (314) stands between two orb statues;
            // tag 27 is flipped. The chests that openChest names stand in screens (2,0), (2,1), (2,2).
            map(23, "ROOM 2", true, 90, 34, 5, new int[] { 32, 87, GROUND, 12, 67, WALL, 12, 7, SIGN, 25, 3, SIGN, 27, 7, SIGN,
                25, 11, SIGN }, at(9, 67, 268), at(10, 40, 275), line(11, 60, 1, ids(6, 273)), line(11, 69, 1, ids(6, 273)),
                line(12, 66, 1, 259, 314, 259), at(16, 40, 275), rows(18, 65, 4, 2, ids(10, 273)), at(27, 40, 275),
                at(28, 65, 262)),
            // Map 24: chest tags 13, 22 and 19 (puzzles 0-2) stand below the cells they are opened
            // from, in the screens openChest rewards: (1,2), (0,3) and (2,3); 283 at tags 1, 18, 23.
            // The sign (any sign here reads TARTARUS GATES) stands beside the stairs down at (25, 17).
            map(24, "FOREST TWO", false, 70, 33, 5, new int[] { 2, 69, GROUND, 3, 69, GROUND, 31, 2, GROUND, 31, 3, GROUND,
                24, 18, SIGN },
                line(10, 20, 2, ids(13, 268, 1, 283)), at(18, 15, 275), line(22, 30, 2, ids(5, 268, 4, 283)), at(26, 25, 275),
                line(26, 40, 2, 268, 268), at(28, 5, 275), at(28, 40, 283)),
            // Map 25: tags 0-27 (slot 33 is built later); 4-9 take tile sprites, 25 and 26 are unlit fires.
            // Chests: tag 1 the lantern, opened from screen (3,0); 18 from (2,2); 27 from (0,4). The 302
            // pairs 4/5, 6/7, 8/9 each share a screen, as a push moves the first two 302s of the screen.
            // Puzzles: fire pot 16 pushed left onto (18, 15) opens 848/900; 302 tag 4 pushed left onto
            // (11, 7) opens 423/475; fire pot 17 pushed left onto (20, 24) opens 857/909; fire 26 lit opens
            // 1261/1313. Pots lock after one push, so each starts one cell from its target. Those cells
            // need the width 52, so column 50, alone in a sixth screen, is closed.
            map(25, "ROOM 1", false, 52, 40, 10, join(fill(16, 16, 2, 1, WALL), fill(24, 13, 2, 1, WALL), fill(8, 7, 2, 1, WALL),
                fill(16, 25, 2, 1, WALL), fill(0, 50, 39, 1, WALL)),
                line(3, 33, 2, 273, 275, 273), at(5, 20, 273), at(11, 8, 302), at(13, 4, 302), at(14, 15, 302), at(14, 18, 302),
                at(15, 42, 302), at(15, 46, 302), line(17, 30, 2, 273, 273, 286, 273, 286, 286), at(18, 16, 273), at(20, 25, 273),
                at(22, 22, 275), line(24, 36, 2, ids(7, 273)), at(27, 15, 273), at(36, 5, 275)),
            // Map 26: the 302 at (7, 8) pushed up twice onto (5, 8) opens the stairs at (2, 8); its partner
            // at (7, 4) moves down. The build lays tile 130 on (2, 8) until then; the data holds the open
            // tile 33 that the puzzle lays, for builds after it is solved.
            map(26, "ROOM 8", true, 15, 22, 5, new int[] { 2, 8, 34 }, at(7, 4, 302), at(7, 8, 302)),
            // Map 27: chest tags 1 (screen (0,0)) and 10 (screen (1,2)), the mimic chest tag 3 (screen
            // (3,0)); the 302 pairs 5/6 and 7/8 (tile sprites) each share a screen. The warp pad to map 29
            // stands in a closed 3x3 block that the cannon at (36, 28) clears when lit with the lantern
            // (found on map 25, the only way here), so the cannon opens the way on to maps 29 and 28.
            map(27, "ROOM 5", false, 50, 40, 5, fill(35, 32, 3, 3, WALL),
                at(2, 3, 273), at(3, 5, 275), at(3, 20, 273), at(3, 35, 275), at(5, 40, 286), at(10, 3, 302), at(10, 6, 302),
                at(12, 33, 302), at(12, 36, 302), line(20, 13, 2, 273, 275, 273), line(36, 12, 1, ids(8, 273, 2, 286, 3, 286)),
                at(36, 28, 304), at(36, 33, 262)),
            // Map 28: the ice blocks (316) stand in their targets' screens and slide over ICE onto them:
            // (20, 10) up onto (16, 10); (30, 77) up onto (26, 77); (40, 1-4) up onto (37, 1-4), opening
            // 2973/3063; (36, 21) left onto (36, 17) and (36, 23) right onto (36, 27), opening 2992/3082.
            // Tags 9 and 10 (objNPC[9], [10]) are the orb statues beside the start, after tag 8, the
            // warp pad; their orbs open 1027/1117 towards the bone at (2, 37).
            map(28, "ROOM 10", true, 90, 45, 10, join(at(43, 22, GROUND), fill(17, 10, 3, 2, ICE), fill(27, 77, 3, 1, ICE),
                fill(38, 1, 2, 4, ICE), fill(36, 18, 1, 3, ICE), fill(36, 24, 1, 3, ICE), fill(33, 3, 2, 1, WALL),
                fill(33, 22, 2, 1, WALL), fill(11, 37, 2, 1, WALL)),
                at(20, 10, 316), at(30, 77, 316), at(36, 21, 316), at(36, 23, 316), line(40, 1, 1, ids(4, 316)),
                at(42, 20, 262), at(42, 21, 259), at(42, 23, 259)),
            // Map 29: the camp stands just above the start point (16, 7).
            map(29, "MAP 29", true, 15, 22, 1, new int[] { 15, 7, CAMP }),
        };
    }

    /// <summary>
    /// A map laid with ground on every cell but the last row and the last column, which stay empty
    /// so that no step reads past the map's edge. cells are (row, col, floor value) triples written
    /// over that (edge portals, special tiles); objects are (row, col, overWorld value) triples.
    /// Maps 17, 22, 23, 24 and 28 have a DOWN link on their screens' last row, so they are one row
    /// taller than their screens: a monster that spawns on the link reads the empty row below it.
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
