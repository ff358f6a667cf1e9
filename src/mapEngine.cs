/*
 * Answers grid questions about the active map and moves things across it. Each map is a flat
 * row-major pair of arrays: floor holds tile IDs stored one above their value, and overWorld holds
 * object values where 0 means empty. Rows are handed around as negatives (ppy) and turned positive
 * before indexing. Almost every query goes through coordinateCheck and is bounded by the player's
 * current screen, which is 10x8 or 15x11 tiles depending on bigGrid. The two slide coroutines
 * share the ICYFLOOR flag so that only one slide runs at a time, and they lock player movement
 * while they animate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class mapEngine : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance.
    /// </summary>
    private static mapEngine _instance;
    /// <summary>
    /// passableTerrain and hookshotTerrain hold zero-based floor IDs as coordinateCheck returns
    /// them for dimension 0. hookList holds overWorld values that hookedSuccess accepts as a hook
    /// target.
    /// </summary>
    public ArrayList passableTerrain, hookshotTerrain, hookList, passableObjects;
    public PlayerManager player;
    public int npcTag, tileSize;
    public GameObject[] Tiles, Scene, NPC;
    [SerializeField]
    private GameObject[] objFlr;
    /// <summary>
    /// Indexed by tag in getNPC and findTag, so a slot's position is the tag and may be null; the
    /// searches skip null slots.
    /// </summary>
    private GameObject[] objNPC;
    private GameObject[] objSce;
    /// <summary>
    /// Index into ALL_MAPS used by the puzzle and dimension getters. The grid helpers read
    /// currentMap instead, so both should describe the same map for the results to agree.
    /// </summary>
    public int CURRENTMAP;
    private Map currentMap;
    public bool light;
    private Map[] ALL_MAPS;
    /// <summary>
    /// Set while either icy-slide coroutine runs; a second slide started meanwhile exits at once.
    /// </summary>
    private bool ICYFLOOR;
    public bool FALLINGBARREL;
    private bool FIREBURST;
    private bool PUSHING;
    public bool WARP;
    public bool indoors;
    public bool WARPING;
    public static mapEngine Instance
    {
        get
        {
            // Lazily adds a mapEngine to a new GameObject when no instance is stored, then returns
            // the stored field.
            if (_instance == null)
            {
                GameObject go = new GameObject("mapEngine");
                go.AddComponent<mapEngine>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Clears every puzzle flag on every map. Count() is the LINQ extension, so a map whose
    /// mapPuzzlesSolved is still null throws here; checkPuzzleData allocates arrays only for maps 9
    /// and 10.
    /// </summary>
    public void resetAll()
    {
        foreach (Map f in ALL_MAPS)
        {
            for (int i = 0; i < f.mapPuzzlesSolved.Count(); i++)
            {
                f.mapPuzzlesSolved[i] = false;
            }
        }
    }
    /// <summary>
    /// Gives maps with no puzzle array one sized to their puzzle count. ID 9 gets one flag and ID
    /// 10 gets two; maps with any other ID stay null, and maps that already have an array are left
    /// alone.
    /// </summary>
    public void checkPuzzleData()
    {
        foreach (Map f in ALL_MAPS)
        {
            if (f.mapPuzzlesSolved == null)
            {
                print(f.ID);
                switch (f.ID)
                {
                    case 9:
                        f.mapPuzzlesSolved = new bool[1];
                        break;
                    case 10:
                        f.mapPuzzlesSolved = new bool[2];
                        break;
                }
            }
        }

    }
    public string getMapName(int ID)
    {
        return ALL_MAPS[ID].name;
    }
    public int[] getMapDimensions()
    {
        return new int[] { ALL_MAPS[CURRENTMAP].width, ALL_MAPS[CURRENTMAP].height };
    }

    /// <summary>
    /// Returns the map's live array rather than a copy, because arrays are references, so writes by
    /// the caller change the map's state.
    /// </summary>
    public bool[] getPuzzleArray(int ID)
    {
        return ALL_MAPS[ID].mapPuzzlesSolved;
    }
    /// <summary>
    /// Replaces the map's array reference outright; a shorter array makes getPuzzle and solvePuzzle
    /// throw for indexes past its end.
    /// </summary>
    public void passPuzzleArray(int ID, bool[] data)
    {
        ALL_MAPS[ID].mapPuzzlesSolved = data;
    }
    public bool currentGridType()
    {
        return ALL_MAPS[CURRENTMAP].bigGrid;
    }

    /// <summary>
    /// Reads from the map selected by CURRENTMAP, not currentMap; num must be within that map's
    /// array.
    /// </summary>
    public bool getPuzzle(int num)
    {
        return ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[num];
    }
    public void solvePuzzle(int changepuzzle)
    {
        print("SOLVE: " + changepuzzle);
        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[changepuzzle] = true;
    }
    public void notSolvePuzzle(int num)
    {
        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[num] = false;
    }
    public GameObject getNPC(int tag)
    {
        return objNPC[tag];
    }
    public GameObject getBG(int tag)
    {
        return objSce[tag];
    }

    /// <summary>
    /// Screen height in tiles: 11 on big-grid maps, else 8. gridWidth pairs with this as 15 or 10.
    /// </summary>
    public int gridHeight()
    {
        if (currentMap.bigGrid)
        {
            return 11;
        }
        else
        {
            return 8;
        }
    }
    public int gridWidth()
    {
        if (currentMap.bigGrid)
        {
            return 15;
        }
        else
        {
            return 10;
        }
    }

    /// <summary>
    /// Returns floor indexes holding tileID in the player's current screen, but only when the
    /// instantiated floor object agrees on the ID. When local is false nothing is added.
    /// </summary>
    public List<int> findAllTiles(int tileID, bool local = true)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < currentMap.floor.Length; i++)
        {
            // floor stores IDs one higher than tileData, hence the -1.
            if (currentMap.floor[i] - 1 == tileID)
            {
                if (objFlr[i].GetComponent<tileData>().ID == tileID)
                {
                    int gridY, gridX;
                    if (currentMap.bigGrid)
                    {
                        // Row is i / width and column is i minus the start of that row. Dividing
                        // these by the screen size gives the screen. For example, with width 30
                        // and a small grid, i = 95 gives row 3 and column 5, so the screen is
                        // (0,0).
                        gridY = i / currentMap.width / 11;
                        gridX = (i - (currentMap.width * (i / currentMap.width))) / 15;
                    }
                    else
                    {
                        gridY = i / currentMap.width / 8;
                        gridX = (i - (currentMap.width * (i / currentMap.width))) / 10;
                    }

                    // Only indexes in the same screen as the player are collected.
                    if (local)
                    {
                        if (gridY == player.gridY && gridX == player.gridX)
                        {
                            list.Add(i);
                        }
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Lists tags of NPCs with this ID that stand in the player's current screen. It stops once two
    /// are found, so the list never holds more than two.
    /// </summary>
    public List<int> findMirrorNPC(int npcID)
    {
        List<int> list = new List<int>();
        foreach (GameObject f in objNPC)
        {
            if (f != null)
            {
                NPC npc;
                npc = f.GetComponent<NPC>();
                if (npc.ID == npcID)
                {
                    print("FOUND. LOOKING FOR GRID MATCH.");
                    print("TAG: " + npc.tag);
                    int gridY, gridX;
                    int foundTag = npc.tag;
                    if (currentMap.bigGrid)
                    {
                        // World y is negative going down and 16 units per tile. The cast happens
                        // before the integer divisions, which truncate toward zero. For example, y
                        // = -200 gives -12, then -1, then screen row 1.
                        gridY = (int)f.transform.position.y / 16 / 11 * -1;
                        gridX = (int)f.transform.position.x / 16 / 15;

                    }
                    else
                    {
                        gridY = (int)f.transform.position.y / 16 / 8 * -1;
                        gridX = (int)f.transform.position.x / 16 / 10;

                    }

                    print("LOOKING FOR GRID XY: " + player.gridX + "," + player.gridY + " CURRENTGRID: " + gridX + "," + gridY);
                    if (gridY == player.gridY && gridX == player.gridX)
                    {
                        print("GRID MATCH");
                        list.Add(foundTag);

                        // Returns at the second match, so callers get at most a pair.
                        if (list.Count() > 1)
                        {
                            return list;
                        }

                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Like findMirrorNPC but with no limit. With wholeMap set, every NPC with the ID is listed
    /// regardless of screen.
    /// </summary>
    public List<int> findAllMirrorNPC(int npcID, bool wholeMap = false)
    {
        List<int> list = new List<int>();

        foreach (GameObject f in objNPC)
        {
            if (f != null)
            {
                NPC npc;
                npc = f.GetComponent<NPC>();
                if (npc.ID == npcID)
                {
                    // On big grids the screen comes from world position. On small grids it is
                    // derived from the tag itself, treated as a flat map index.
                    if (!wholeMap)
                    {
                        int gridY, gridX;
                        int foundTag = npc.tag;
                        if (currentMap.bigGrid)
                        {
                            gridY = (int)f.transform.position.y / 16 / 11 * -1;
                            gridX = (int)f.transform.position.x / 16 / 15;

                        }
                        else
                        {
                            gridY = foundTag / currentMap.width / 8;
                            gridX = (foundTag - (currentMap.width * (foundTag / currentMap.width))) / 10;
                        }

                        if (gridY == player.gridY && gridX == player.gridX)
                        {
                            list.Add(foundTag);
                        }
                    }
                    else
                        list.Add(npc.tag);
                }
            }

        }

        return list;

    }

    /// <summary>
    /// Returns the objNPC index of an NPC found by position, or -1. With customDirection it matches
    /// the NPC standing on (coordX, row coordY). Otherwise it matches the NPC one tile from the
    /// player in the given direction.
    /// </summary>
    public int findTag(string direction = "", bool customDirection = false, int coordY = 0, int coordX = 0)
    {
        int yPos, xPos;
        int iter = 0;

        // coordY arrives as a positive row and is negated to compare with the negative tile y.
        if (customDirection == true)
        {
            foreach (GameObject f in objNPC)
            {
                if (f == null)
                {
                    // iter counts null slots too, so the returned value stays the array index,
                    // i.e. the tag.
                    iter++;
                    continue;
                }
                // Position is cast to int before dividing by 16, so negative y truncates toward
                // zero: y = -24 gives -1.
                xPos = (int)f.transform.position.x / 16;
                yPos = (int)f.transform.position.y / 16;
                if (coordY * -1 == yPos && coordX == xPos)
                {
                    return iter;
                }
                iter++;
            }
            return -1;

        }

        foreach (GameObject f in objNPC)
        {
            if (f == null)
            {
                iter++;
                continue;
            }
            xPos = (int)f.transform.position.x / 16;
            yPos = (int)f.transform.position.y / 16;

            // Shifts the NPC's tile back toward the player. For example, "UP" with the NPC at y -5
            // gives -6, which matches a player at ppy -6 directly below it. An empty or unknown
            // direction compares the NPC's own tile.
            switch (direction)
            {
                case "UP":
                    yPos += -1;
                    break;
                case "DOWN":
                    yPos += 1;
                    break;
                case "LEFT":
                    xPos += 1;
                    break;
                case "RIGHT":
                    xPos -= 1;
                    break;
                default:
                    break;


            }

            // The first NPC in array order wins when several match.
            if (player.ppy == yPos && player.ppx == xPos)
            {
                return iter;
            }
            iter++;



        }
        return -1;
    }

    /// <summary>
    /// Returns the overWorld value on the tile the player faces, or the player's own tile if the
    /// orientation matches none of the four cases.
    /// </summary>
    public int autoCheck()
    {
        string direction = "";
        switch (player.playerDirection)
        {
            case PlayerManager.ORIENTATION.UP:
                direction = "UP";
                break;
            case PlayerManager.ORIENTATION.DOWN:
                direction = "DOWN";
                break;
            case PlayerManager.ORIENTATION.LEFT:
                direction = "LEFT";
                break;
            case PlayerManager.ORIENTATION.RIGHT:
                direction = "RIGHT";
                break;
        }

        // ppy is negated to the positive row that coordinateCheck expects.
        return coordinateCheck(1, direction, player.ppy * -1, player.ppx);

    }

    /// <summary>
    /// Reads a map cell at row y, column x, optionally stepped one tile in direction. Dimension 0
    /// gives the zero-based floor ID, dimension 1 gives the overWorld value, and any other
    /// dimension gives 0.
    /// </summary>
    public int coordinateCheck(int dimension, string direction, int y, int x)
    {
        // Negative coordinates return 0, the same as an empty overWorld cell.
        if (x < 0 || y < 0)
        {
            return 0;
        }
        // Row-major index. For example, width 20 at row 3, column 4 gives 64, and "RIGHT" makes it
        // 65. The directional step is applied to this flat index.
        int calc = (y * currentMap.width) + x;
        switch (direction)
        {
            case "UP":
                calc += (-1) * (currentMap.width);
                break;
            case "DOWN":
                calc += currentMap.width;
                break;
            case "LEFT":
                calc += -1;
                break;
            case "RIGHT":
                calc += 1;
                break;
        }
        if (calc < 0)
        {
            return 0;
        }
        if (dimension == 0)
        {
            // Subtracting 1 turns the stored ID zero-based, so a stored 0 comes back as -1.
            return currentMap.floor[calc] - 1;
        }
        else if (dimension == 1)
        {
            // overWorld reads are bounds-checked and return 0 past the end.
            if (calc < currentMap.overWorld.Length)
            {
                return currentMap.overWorld[calc];
            }
            else
            {
                print("CRASH EVADED");
                return 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// Scans from (x, row -y) toward the player's screen edge for the first cell equal to value,
    /// starting cell included. Vertical hits return the row negated, horizontal hits return the
    /// column, and no hit returns -1.
    /// </summary>
    public int coordCheckRow(int dimension, PlayerManager.ORIENTATION direction, int y, int x, int value)
    {
        int height, width;
        if (!currentMap.bigGrid)
        {
            height = 8;
            width = 10;
        }
        else
        {
            height = 11;
            width = 15;
        }


        switch (direction)
        {
            case PlayerManager.ORIENTATION.UP:
                // y arrives negative and is turned into a row; the scan stops before the screen's
                // top row, since the bound is strict.
                for (int i = y * -1; i > player.gridY * height; i--)
                {
                    if (value == coordinateCheck(dimension, "", i, x))
                    {
                        return i * -1;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.DOWN:
                for (int i = y * -1; i < (player.gridY + 1) * height; i++)
                {
                    if (value == coordinateCheck(dimension, "", i, x))
                    {
                        return i * -1;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.LEFT:
                // Horizontal scans pass y * -1 as the row, so y is negative here as well.
                for (int i = x; i > player.gridX * width; i--)
                {
                    if (value == coordinateCheck(dimension, "", y * -1, i))
                    {
                        return i;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.RIGHT:
                for (int i = x; i < (player.gridX + 1) * width; i++)
                {
                    if (value == coordinateCheck(dimension, "", y * -1, i))
                    {
                        return i;
                    }
                }
                return -1;

            default:
                return -1;
        }
    }

    /// <summary>
    /// Tiles between a position and the player's screen edge: 0 up, 1 down, 2 left, 3 right. For
    /// example, a small grid with gridY 1 and yPos 10 gives 10 - 8 = 2 up and 15 - 10 = 5 down.
    /// Other dir values give 0.
    /// </summary>
    public int getBorderLimit(int xPos, int yPos, int dir)
    {
        int borderLimit = 0;
        int height, width;
        if (!currentMap.bigGrid)
        {
            height = 8;
            width = 10;
        }
        else
        {
            height = 11;
            width = 15;
        }
        switch (dir)
        {
            case 0:
                borderLimit = yPos - player.gridY * height;
                break;
            case 1:
                borderLimit = ((player.gridY + 1) * height - 1) - yPos;
                break;
            case 2:
                borderLimit = xPos - player.gridX * width;
                break;
            case 3:
                borderLimit = ((player.gridX + 1) * width - 1) - xPos;
                break;
            default:
                break;
        }
        return borderLimit;
    }

    /// <summary>
    /// True when the limit is 0 or below, meaning the position is already on, or past, the screen
    /// edge in that direction.
    /// </summary>
    public bool passesBorder(int xPos, int yPos, int dir)
    {
        print(getBorderLimit(xPos, yPos, dir) - 1);
        if ((getBorderLimit(xPos, yPos, dir) - 1) < 0)
        {
            return true;
        }
        return false;
    }



    public void icyFloor()
    {
        StartCoroutine(IcyFloor());
    }
    /// <summary>
    /// Slides the player in the facing direction across a run of floor ID 116 tiles, then animates
    /// the move and starts warp. The scan covers offsets 1 through limit-1, so a slide never enters
    /// the screen's edge row or column.
    /// </summary>
    private IEnumerator IcyFloor()
    {
        // A slide already running makes this call do nothing; the flag and movement lock are left
        // to that slide.
        if (ICYFLOOR)
        {
            yield break;
        }
        ICYFLOOR = true;
        player.abletoMove = false;
        // Counts the tiles to move; it stays 0 if the first tile blocks.
        int travelLength = 0;
        int i, yPos, xPos;
        // Works in positive rows for coordinateCheck.
        yPos = player.ppy * -1;
        xPos = player.ppx;
        switch (player.playerDirection)
        {
            case PlayerManager.ORIENTATION.UP:
                int limit = getBorderLimit(xPos, yPos, 0);
                print("Border: " + limit);
                for (i = 1; i < limit; i++)
                {
                    // While the floor is ID 116 and nothing occupies the cell, the slide extends
                    // one tile.
                    if (coordinateCheck(0, "", yPos - i, xPos) != 116)
                    {
                        // The first non-116 tile ends the run. If it is passable and empty, the
                        // player stops on it; otherwise the player stops before it.
                        if (passableTerrain.Contains(coordinateCheck(0, "", yPos - i, xPos)))
                        {
                            print("passabel" + (yPos - 1));
                            if (coordinateCheck(1, "", yPos - i, xPos) != 0)
                            {
                                break;
                            }
                            // The loop has counted i-1 tiles so far, so this equals adding one for
                            // the landing tile.
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            print("asdas2223424676878");
                            break;
                        }
                    }
                    else
                    {
                        // An occupied 116 tile stops the slide in front of it.
                        if (coordinateCheck(1, "", yPos - i, xPos) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                // Each iteration moves 2 units over two frames, so 8 iterations cover one 16-unit
                // tile.
                for (i = 0; i < travelLength * 8; i++)
                {
                    player.transform.position += new Vector3(0, 1);
                    yield return null;
                    player.transform.position += new Vector3(0, 1);
                    yield return null;

                    // At i = 0, 8, 16 and so on, the stored tile switches to the one being entered
                    // and the camera follows.
                    if (i % 8 == 0)
                    {
                        // Moving up from y -80, the first step gives -78, and truncation toward
                        // zero gives -4, the next tile up.
                        player.ppy = (int)player.transform.position.y / 16;
                        player.CameraPositionSetter(false);
                    }
                }
                player.CameraPositionSetter(false);

                break;
            case PlayerManager.ORIENTATION.DOWN:
                limit = getBorderLimit(xPos, yPos, 1);
                print("Border: " + limit);

                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", yPos + i, xPos) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", yPos + i, xPos)))
                        {
                            if (coordinateCheck(1, "", yPos + i, xPos) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", yPos + i, xPos) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    player.transform.position -= new Vector3(0, 1);
                    yield return null;
                    player.transform.position -= new Vector3(0, 1);
                    yield return null;
                    if (i % 8 == 0)
                    {
                        // The float division truncates toward zero, so the -1 lands on the tile
                        // being entered. For example, -82 / 16f is -5.125, cast to -5, then -6.
                        player.ppy = (int)(player.transform.position.y / 16f) - 1;
                        print(player.ppy);
                        player.CameraPositionSetter(false);
                    }
                }
                player.ppy = (int)(player.transform.position.y / 16f) - 1;
                player.CameraPositionSetter(false);

                print("DONE");

                break;
            case PlayerManager.ORIENTATION.LEFT:
                limit = getBorderLimit(xPos, yPos, 2);

                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", yPos, xPos - i) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", yPos, xPos - i)))
                        {
                            if (coordinateCheck(1, "", yPos, xPos - i) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", yPos, xPos - i) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    player.transform.position += new Vector3(-1, 0);
                    yield return null;
                    player.transform.position += new Vector3(-1, 0);
                    yield return null;
                    if (i % 8 == 0)
                    {
                        // Moving left, x rounds down to the column being entered; for example, 78
                        // / 16 gives 4.
                        player.ppx = (int)player.transform.position.x / 16;
                        player.CameraPositionSetter(false);
                    }
                }
                player.CameraPositionSetter(false);

                break;
            case PlayerManager.ORIENTATION.RIGHT:
                limit = getBorderLimit(xPos, yPos, 3);
                print("LIMIT:" + limit);
                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", yPos, xPos + i) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", yPos, xPos + i)))
                        {
                            print("passabel" + (xPos + i));
                            if (coordinateCheck(1, "", yPos, xPos + i) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            print("wewe" + i);
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", yPos, xPos + i) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    player.transform.position += new Vector3(1, 0);
                    yield return null;
                    player.transform.position += new Vector3(1, 0);
                    yield return null;
                    if (i % 8 == 0)
                    {
                        // Moving right, x truncates down to the old column, so +1 gives the one
                        // being entered. For example, 82 / 16f gives 5, then 6.
                        player.ppx = (int)(player.transform.position.x / 16f) + 1;
                        player.CameraPositionSetter(false);
                    }
                }
                player.CameraPositionSetter(false);

                break;
            default:
                break;
        }
        
        // warp is started even when travelLength is 0; only after it starts is movement unlocked
        // and the flag cleared.
        StartCoroutine(warp());
        player.abletoMove = true;
        ICYFLOOR = false;
    }

    void objectIcyFloor(int tag, int dir)
    {
        StartCoroutine(ObjectIcyFloor(tag, dir));


    }
    /// <summary>
    /// Slides the NPC object at tag in dir (0 up, 1 down, 2 left, 3 right) by the same 116-tile
    /// rule as IcyFloor. It shakes the camera if the next tile beyond the landing spot is
    /// impassable or occupied. The player's ppy and ppx are not touched.
    /// </summary>
    private IEnumerator ObjectIcyFloor(int tag, int dir)
    {
        if (ICYFLOOR)
        {
            yield break;
        }
        ICYFLOOR = true;
        player.abletoMove = false;
        int travelLength = 0;
        // The start tile comes from the object's world position: row made positive, column from x.
        int startY = (int)getNPC(tag).transform.position.y / 16 * -1;
        int startX = (int)getNPC(tag).transform.position.x / 16;
        // Called with value 0 at the start cell before scanning; after the move it is called again
        // with the NPC's ID at the landing cell.
        Instance.CoordinateMod(true, startY, (int)getNPC(tag).transform.position.x / 16, 0, 1, false);
        int limit, width, height;
        if (currentMap.bigGrid)
        {
            height = 11;
            width = 15;
        }
        else
        {
            height = 8;
            width = 10;
        }
        int i;
        switch (dir)
        {
            case 0: //UP
                // Same distance as getBorderLimit dir 0, computed inline from the object's start
                // row.
                limit = startY - player.gridY * height;
                print("Border: " + limit);
                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", startY - i, startX) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", startY - i, startX)))
                        {
                            print("passabel" + (startY - 1));
                            if (coordinateCheck(1, "", startY - i, startX) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            print("asdas2223424676878");
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", startY - i, startX) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    getNPC(tag).transform.position += new Vector3(0, 1);
                    yield return null;
                    getNPC(tag).transform.position += new Vector3(0, 1);
                    yield return null;
                }
                // Records the NPC's ID at its landing row; startX is unchanged for vertical
                // slides.
                Instance.CoordinateMod(true, (int)getNPC(tag).transform.position.y / 16 * -1, startX, getNPC(tag).GetComponent<NPC>().ID, 1, false);

                // Looks one tile past the landing spot in the slide direction. A wall or an
                // occupied cell there triggers the shake.
                if (!passableTerrain.Contains(this.coordinateCheck(0, "UP", (int)getNPC(tag).transform.position.y / 16 * -1, startX)))
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                else if (this.coordinateCheck(1, "UP", (int)getNPC(tag).transform.position.y / 16 * -1, startX) != 0)
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                break;
            case 1: //DOWN
                limit = ((player.gridY + 1) * height - 1) - startY;
                print("Border: " + limit);

                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", startY + i, startX) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", startY + i, startX)))
                        {
                            if (coordinateCheck(1, "", startY + i, startX) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", startY + i, startX) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    getNPC(tag).transform.position -= new Vector3(0, 1);
                    yield return null;
                    getNPC(tag).transform.position -= new Vector3(0, 1);
                    yield return null;
                }
                Instance.CoordinateMod(true, (int)getNPC(tag).transform.position.y / 16 * -1, startX, getNPC(tag).GetComponent<NPC>().ID, 1, false);

                if (!passableTerrain.Contains(this.coordinateCheck(0, "DOWN", (int)getNPC(tag).transform.position.y / 16 * -1, startX)))
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                else if (this.coordinateCheck(1, "DOWN", (int)getNPC(tag).transform.position.y / 16 * -1, startX) != 0)
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }

                break;
            case 2: //LEFT
                limit = startX - player.gridX * width;

                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", startY, startX - i) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", startY, startX - i)))
                        {
                            if (coordinateCheck(1, "", startY, startX - i) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", startY, startX - i) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    getNPC(tag).transform.position += new Vector3(-1, 0);
                    yield return null;
                    getNPC(tag).transform.position += new Vector3(-1, 0);
                    yield return null;
                }
                Instance.CoordinateMod(true, startY, (int)getNPC(tag).transform.position.x / 16, getNPC(tag).GetComponent<NPC>().ID, 1, false);

                if (!passableTerrain.Contains(this.coordinateCheck(0, "LEFT", startY, (int)getNPC(tag).transform.position.x / 16)))
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                else if (this.coordinateCheck(1, "LEFT", startY, (int)getNPC(tag).transform.position.x / 16) != 0)
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                break;
            case 3: //RIGHT
                limit = ((player.gridX + 1) * width - 1) - startX;
                print("LIMIT:" + limit);
                for (i = 1; i < limit; i++)
                {
                    if (coordinateCheck(0, "", startY, startX + i) != 116)
                    {
                        if (passableTerrain.Contains(coordinateCheck(0, "", startY, (startX + i))))
                        {
                            print("passabel" + (startX + i));
                            if (coordinateCheck(1, "", startY, (startX + i)) != 0)
                            {
                                break;
                            }
                            travelLength = i;
                            break;
                        }
                        else
                        {
                            print("wewe" + i);
                            break;
                        }
                    }
                    else
                    {
                        if (coordinateCheck(1, "", startY, startX + i) != 0)
                        {
                            break;
                        }
                        travelLength += 1;
                    }
                }
                print(travelLength);
                for (i = 0; i < travelLength * 8; i++)
                {
                    getNPC(tag).transform.position += new Vector3(1, 0);
                    yield return null;
                    getNPC(tag).transform.position += new Vector3(1, 0);
                    yield return null;
                }
                Instance.CoordinateMod(true, startY, (int)getNPC(tag).transform.position.x / 16, getNPC(tag).GetComponent<NPC>().ID, 1, false);
                if (!passableTerrain.Contains(this.coordinateCheck(0, "RIGHT", startY, (int)getNPC(tag).transform.position.x / 16)))
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                else if (this.coordinateCheck(1, "RIGHT", startY, (int)getNPC(tag).transform.position.x / 16) != 0)
                {
                    battleEngine.Instance.textureMNG.cameraShake(1);
                }
                break;
        }
     
        player.abletoMove = true;
        ICYFLOOR = false;
    }

    /// <summary>
    /// True when the overWorld value at column x, row -y is in hookList; y is in the negative ppy
    /// form.
    /// </summary>
    public bool hookedSuccess(int y, int x)
    {
        return hookList.Contains(coordinateCheck(1, "", y * -1, x));

    }
    /// <summary>
    /// Returns how many tiles the hookshot travels from the player's tile, stopping at the first
    /// occupied cell or floor ID not in hookshotTerrain. The player's own tile is checked first, at
    /// i = 0, so a blocked start returns 0.
    /// </summary>
    public int hookshotCheck(PlayerManager.ORIENTATION direction, int ppy, int ppx)
    {
        int height, width;
        int yPos = ppy * -1;
        int xPos = ppx;
        if (currentMap.bigGrid)
        {
            height = 11;
            width = 15;
        }
        else
        {
            height = 8;
            width = 10;
        }

        // Default reach is 5 tiles; it is later capped by the distance to the screen edge.
        int remain = 5;

        switch (direction)
        {
            case PlayerManager.ORIENTATION.UP:
                print((player.gridY * height + 6) * -1);
                // On big grids, reach up drops to 3 when the player's row is within 6 rows of the
                // screen top. For example, gridY 1 gives row ≤ 17.
                if (currentMap.bigGrid)
                {
                    if ((player.gridY * height + 6) * -1 <= player.ppy)
                    {
                        remain = 3;
                    }

                }
                // Distance to the top edge caps the reach. For example, with a small grid, gridY 0
                // and row 3, remain becomes 3.
                int i = yPos - (player.gridY * height);
                if (i < remain) { remain = i; }
                // i is reused as the step count, and the first blocked step is returned.
                for (i = 0; i < remain; i++)
                {
                    if (coordinateCheck(1, "", yPos - i, xPos) != 0)
                    {
                        return i;
                    }
                    if (!hookshotTerrain.Contains(coordinateCheck(0, "", yPos - i, xPos)))
                    {
                        return i;
                    }
                }
                return remain;
            case PlayerManager.ORIENTATION.DOWN:
                // Downward reach is 4 before capping.
                remain = 4;
                i = ((player.gridY + 1) * height - 1) - yPos;
                if (i < remain) { remain = i; }
                for (i = 0; i < remain; i++)
                {
                    if (coordinateCheck(1, "", yPos + i, xPos) != 0)
                    {
                        return i;
                    }
                    if (!hookshotTerrain.Contains(coordinateCheck(0, "", yPos + i, xPos)))
                    {
                        return i;
                    }
                }
                return remain;
            case PlayerManager.ORIENTATION.LEFT:
                i = xPos - player.gridX * width;
                if (i < remain) { remain = i; }

                for (i = 0; i < remain; i++)
                {
                    if (coordinateCheck(1, "", yPos, xPos - i) != 0)
                    {
                        return i;
                    }

                    if (!hookshotTerrain.Contains(coordinateCheck(0, "", yPos, xPos - i)))
                    {
                        return i;
                    }
                }
                return remain;
            case PlayerManager.ORIENTATION.RIGHT:
                i = ((player.gridX + 1) * width - 1) - xPos;
                if (i < remain) { remain = i; }
                for (i = 0; i < remain; i++)
                {
                    if (coordinateCheck(1, "", yPos, xPos + i) != 0)
                    {
                        return i;
                    }
                    if (!hookshotTerrain.Contains(coordinateCheck(0, "", yPos, xPos + i)))
                    {
                        return i;
                    }
                }
                return remain;
            default:
                // Unknown orientations report a reach of 1.
                return 1;

        }

    }

    /// <summary>
    /// Scans from (x, row -y) toward the player's screen edge for the first cell whose value is not
    /// 0, 261, 262, 298, 299 or 300. It returns that cell's distance from the player, or -1 if
    /// none.
    /// </summary>
    public int cycloneCheck(int dimension, PlayerManager.ORIENTATION direction, int y, int x)
    {
        int height, width;
        if (!currentMap.bigGrid)
        {
            height = 8;
            width = 10;
        }
        else
        {
            height = 11;
            width = 15;
        }


        switch (direction)
        {
            case PlayerManager.ORIENTATION.UP:
                print("here");
                print(y);
                // The start cell is included, and the top screen row is excluded by the strict
                // bound.
                for (int i = (y * -1); i > player.gridY * height; i--)
                {
                    print("COORDVALUE: " + coordinateCheck(dimension, "", i, x) + " ITERATOR: " + i);

                    if (!new int[] { 0, 262, 261, 298,299,300 }.Contains(coordinateCheck(dimension, "", i, x)))
                    {
                        // ppy is negative, so i + ppy is the row minus the player's row. For
                        // example, i 7 with ppy -10 gives -3, negated to 3.
                        return (i + player.ppy) * -1;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.DOWN:
                for (int i = y * -1; i < (player.gridY + 1) * height; i++)
                {
                    print("COORDVALUE: " + coordinateCheck(dimension, "", i, x) + " ITERATOR: " + i);
                    if (!new int[] { 0, 262, 261, 298, 299, 300 }.Contains(coordinateCheck(dimension, "", i, x)))
                    {

                        // For example, row 13 with ppy -10 gives 3 tiles below.
                        return i + player.ppy;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.LEFT:
                print("LEFT");
                print("I: " + x + " NUM: " +  (player.gridX * width));

                for (int i = x; i > player.gridX * width; i--)
                {
                    print("COORDVALUE: " + coordinateCheck(dimension, "", y * -1, i) + " ITERATOR: " + i);
                    if (!new int[] { 0, 262, 261, 298, 299, 300 }.Contains(coordinateCheck(dimension, "", y * -1, i)))
                    {
                        print((i - player.ppx) * -1);
                        // Column distance to the left. For example, ppx 10 with a hit at 7 gives
                        // 3.
                        return (i - player.ppx) * -1;
                    }
                }
                return -1;
            case PlayerManager.ORIENTATION.RIGHT:
                print("RIGHT");
                print("I: " + x + " NUM: " + ((player.gridX + 1) * width));
                for (int i = x; i < (player.gridX + 1) * width; i++)
                {
                    print("COORDVALUE: " + coordinateCheck(dimension, "", y * -1, i) + " ITERATOR: " + i);

                    if (!new int[] { 0, 262, 261, 298, 299, 300 }.Contains(coordinateCheck(dimension, "", y * -1, i)))
                    {
                        // Column distance to the right of ppx; it is positive when the scan starts
                        // at the player.
                        return i - player.ppx;
                    }
                }
                return -1;

            default:
                return -1;
        }
    }

    public void fallingBarrel(int tag)
    {
        // Runs FallingBarrel as a coroutine, so this call returns before the barrel sequence
        // finishes.
        StartCoroutine(FallingBarrel(tag));

    }
}
