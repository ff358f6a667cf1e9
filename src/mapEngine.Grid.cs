/*
 * Keeps the live map grid in step with the scene. Tile and object IDs sit in the flat, row-major
 * floor and overWorld arrays of currentMap, and the matching GameObjects sit in the objFlr, objNPC
 * and objSce slot arrays. buildFloor and buildNPC turn a 1D cell index into a row and a column,
 * place the prefab at column * tileSize and -row * tileSize, and record the ID through
 * CoordinateMod. checkMapCondition is polled per map and, when fixed cells or NPC states match,
 * swaps floor tiles, spawns objects and sets puzzle flags. The gridGetter methods map a cell to
 * its screen section, which gridResetCheck and resetGrid use to destroy a section's objects and
 * respawn them from stored overWorld data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using System.Linq;

public partial class mapEngine : MonoBehaviour
{
    /// <summary>
    /// Drops a barrel onto the cell tag over about half a second plus 40 frames, then replaces that
    /// floor tile with tile 70. The FALLINGBARREL flag makes a second call return at once while one
    /// drop is still running.
    /// </summary>
    IEnumerator FallingBarrel(int tag)
    {
        // FALLINGBARREL is cleared only at the very end, after the tile swap and the last wait, so
        // a second drop can start only once the whole sequence has finished.
        if (FALLINGBARREL)
        {
            yield break;
        }
        FALLINGBARREL = true;
        SoundEngine.Instance.playEffect(30);
        yield return new WaitForSeconds(.5f);
        // coordinate1Dto2D gives the row as a positive number. Subtracting 5 before multiplying by
        // -16 spawns the barrel five rows, or 80 units, above the target. Example: for row 10, the
        // barrel starts at y = (10 - 5) * -16 = -80, while the cell itself is at -160.
        GameObject barrel = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29],
        new Vector3(coordinate1Dto2D(tag).x * 16, (coordinate1Dto2D(tag).y - 5) * -16), Quaternion.identity);
        // Sorting order 3 draws the barrel over sprites with lower orders while it falls.
        barrel.GetComponent<SpriteRenderer>().sortingOrder = 3;
        // 40 steps of 2 units move it down 80 units, exactly the five 16-unit rows it started
        // above, so it lands on the target cell. Each step waits one frame, so the fall lasts 40
        // frames whatever the frame rate.
        for (int i = 0; i < 40; i++)
        {
            barrel.transform.position += new Vector3(0, -2);
            yield return null;
        }
        // After landing, the barrel drops behind every sprite with an order above -1.
        barrel.GetComponent<SpriteRenderer>().sortingOrder = -1;
        SoundEngine.Instance.playEffect(27);
        battleEngine.Instance.textureMNG.cameraShake(1);
        yield return new WaitForSeconds(.25f);

        // The old floor object must be destroyed before buildFloor overwrites objFlr[tag], or the
        // old tile would stay in the scene with no reference to it.
        destroyFloor(tag);
        buildFloor(70, tag);
        yield return new WaitForSeconds(.125f);
        FALLINGBARREL = false;
    }

    /// <summary>
    /// Writes mod into one cell of floor (dimension 0) or overWorld (dimension 1); any other
    /// dimension writes nothing. With notpush false, the y and x arguments are replaced by the cell
    /// directly in front of the player. With checkmap true, the puzzle rules run after the write.
    /// </summary>
    public void CoordinateMod(bool notpush, int y = 0, int x = 0, int mod = 0, int dimension = 1, bool checkmap = false)
    {
        if (!notpush)
        {
            // The row is formed by negating player.ppy. UP then gives the row one index lower and
            // DOWN one index higher. Example: ppx 5 and ppy -3 facing LEFT gives x 4 and y 3.
            switch (player.playerDirection)
            {
                case (PlayerManager.ORIENTATION.UP):
                    x = player.ppx;
                    y = (player.ppy * -1) - 1;
                    break;
                case (PlayerManager.ORIENTATION.DOWN):
                    x = player.ppx;
                    y = (player.ppy * -1) + 1;
                    break;
                case (PlayerManager.ORIENTATION.LEFT):
                    x = (player.ppx) - 1;
                    y = player.ppy * -1;
                    break;
                case (PlayerManager.ORIENTATION.RIGHT):
                    x = (player.ppx) + 1;
                    y = player.ppy * -1;
                    break;

            }
        }
        // The row may arrive in either sign, since world coordinates use negative y; -7 and 7
        // address the same row.
        if (y < 0)
        {
            y *= -1;
        }
        int num = coordinate2Dto1D(y, x);
        if (dimension == 0)
        {
            currentMap.floor[num] = mod;
        }
        else if (dimension == 1)
        {
            currentMap.overWorld[num] = mod;
        }
        // checkmap defaults to false, so the writes made by buildFloor, buildNPC and resetGrid
        // never trigger the puzzle rules.
        if (checkmap)
        {
            checkMapCondition();
        }
    }

    /// <summary>
    /// Runs the puzzle rules for the current map. Each rule compares fixed cells, read through
    /// coordinateCheck, or NPC animator and sprite states. On a match it swaps floor tiles, spawns
    /// or changes objects, plays effects, and sets flags in ALL_MAPS[CURRENTMAP].mapPuzzlesSolved,
    /// either directly or through solvePuzzle. Maps without a case do nothing.
    /// </summary>
    public void checkMapCondition()
    {
        switch (CURRENTMAP)
        {

            case 6:
                // This rule is checked before every other map-6 rule and returns on a match, so a
                // call that matches here evaluates nothing below it. It applies only while the
                // player is in section gridX 0, gridY 1.
                if (player.gridX == 0 && player.gridY == 1 && (coordinateCheck(1, "", 18, 3) == 273))
                {
                    objNPC[24].GetComponent<NPC>().destroy();
                    SoundEngine.Instance.playEffect(41);
                    return;
                }
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] == false)
                {
                    // Both cells must hold 258 in the same call. Flag 0 then keeps this branch
                    // from running again, and the return skips the remaining rules for this call.
                    if ((coordinateCheck(1, "", 24, 9) == 258 && coordinateCheck(1, "", 25, 11) == 258))
                    {
                        objNPC[26].GetComponent<NPC>().destroy();
                        destroyFloor(952);
                        buildFloor(67, 952);
                        destroyFloor(997);
                        buildFloor(67, 997);
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] = true;
                        SoundEngine.Instance.playEffect(31);
                        SoundEngine.Instance.playEffect(41);
                        return;
                    }
                }
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] == false)
                {
                    if (coordinateCheck(1, "", 4, 10) == 257 && coordinateCheck(1, "", 5, 10) == 257
                    && coordinateCheck(1, "", 6, 10) == 257 && coordinateCheck(1, "", 5, 9) == 257
                    && coordinateCheck(1, "", 5, 11) == 257)
                    {
                        // Writing 275 into overWorld 232 here, and into 262 in the next puzzle,
                        // pairs with resetGrid. Its map-6 exclusions skip cells 232 and 262 and
                        // NPC tags 3 and 6, so a section reset does not respawn those cells or
                        // destroy those NPCs.
                        objNPC[3].GetComponent<NPC>().spriteToggle();
                        currentMap.overWorld[232] = 275;
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] = true;
                        SoundEngine.Instance.playEffect(31);
                        SoundEngine.Instance.playEffect(41);
                    }
                }
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] == false)
                {
                    // The pattern is mixed: 257 at three cells and 258 at the other two, so
                    // swapping any 257/258 pair leaves the puzzle unsolved.
                    if (coordinateCheck(1, "", 4, 32) == 257 && coordinateCheck(1, "", 4, 34) == 258
                    && coordinateCheck(1, "", 5, 33) == 257 && coordinateCheck(1, "", 6, 32) == 258
                    && coordinateCheck(1, "", 6, 34) == 257)
                    {
                        objNPC[6].GetComponent<NPC>().spriteToggle();
                        currentMap.overWorld[262] = 275;
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] = true;
                        SoundEngine.Instance.playEffect(31);
                        SoundEngine.Instance.playEffect(41);
                    }
                }
                // No flag is set in this block, so while both orbs report true, tiles 472 and 517
                // are destroyed and rebuilt on each call.
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[6] == false)
                {
                    Animator leftOrb = objNPC[13].GetComponent<Animator>();
                    Animator rightOrb = objNPC[14].GetComponent<Animator>();
                    if (leftOrb.GetBool("orb") == true && rightOrb.GetBool("orb") == true)
                    {
                        destroyFloor(472);
                        destroyFloor(517);
                        buildFloor(67, 472);
                        buildFloor(67, 517);
                    }
                }
                break;
            // On a match, specialAction(2, 0, 0) is started as a coroutine on this component, so
            // it runs over later frames while this method returns at once.
            case (10):
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] == false)
                {
                    if (coordinateCheck(1, "", 26, 11) == 257)
                    {
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] = true;
                        StartCoroutine(GameManager.Instance.specialAction(2, 0, 0));
                        SoundEngine.Instance.playEffect(41);
                    }
                }
                break;
            case (14):
                // Map-14 rules are split by the player's section, so only the rules for the
                // section the player stands in are evaluated.
                if (player.gridY == 2 && player.gridX == 0)
                {

                    if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[9] == false)
                    {
                        bool[] orbsLit = new bool[]
                        {
                            getNPC(8).GetComponent<Animator>().GetBool("lit"),
                            getNPC(9).GetComponent<Animator>().GetBool("lit"),
                            getNPC(10).GetComponent<Animator>().GetBool("lit"),
                            getNPC(11).GetComponent<Animator>().GetBool("lit"),
                            getNPC(18).GetComponent<Animator>().GetBool("lit"),
                            getNPC(19).GetComponent<Animator>().GetBool("lit"),
                            getNPC(20).GetComponent<Animator>().GetBool("lit"),
                            getNPC(23).GetComponent<Animator>().GetBool("lit"),
                        };
                        // Any unlit entry returns before solvePuzzle(9), so all eight must be lit
                        // in the same call.
                        for (int i = 0; i < orbsLit.Length; i++)
                        {
                            if (orbsLit[i] == false)
                            {
                                return;
                            }
                        }
                        //ALL TOGETHER NOW
                        solvePuzzle(9);
                        // With no tag, buildNPC takes the first free objNPC slot and stores 275 in
                        // overWorld at cell 1747.
                        mapEngine.Instance.buildNPC(275, 1747);
                        SoundEngine.Instance.playEffect(41);
                    }

                }
                else if (player.gridY == 3 && player.gridX == 0)
                {

                    if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[11] == false)
                    {
                        // Target visibility for NPCs 32, 33, 34, 35, 37, 38, 39 and 40, in that
                        // order. Current must match it at every position; for example, NPC 32 must
                        // be shown and NPC 33 hidden.
                        bool[] state = new bool[]
                        {
                            true,
                            false,
                            false,
                            true,
                            false,
                            true,
                            true,
                            false
                        };

                        bool[] Current = new bool[]
                        {
                            getNPC(32).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(33).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(34).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(35).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(37).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(38).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(39).GetComponent<SpriteRenderer>().enabled ,
                            getNPC(40).GetComponent<SpriteRenderer>().enabled
                        };
                        for (int i = 0; i < state.Length; i++)
                        {
                            if (state[i] != Current[i])
                            {
                                return;
                            }
                        }
                        //ALL TOGETHER NOW
                        solvePuzzle(11);
                        // The cell is computed from row 39, column 7 through coordinate2Dto1D, so
                        // its index depends on the current map width.
                        mapEngine.Instance.buildNPC(275, mapEngine.Instance.coordinate2Dto1D(39, 7));
                        SoundEngine.Instance.playEffect(41);
                    }

                }
                else if (player.gridY == 5 && player.gridX == 0)
                {

                    if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[12] == false)
                    {
                        // Flags 12 and 15 are set independently and may be set on different calls;
                        // the floor change below needs both.
                        if (objNPC[89].GetComponent<Animator>().GetBool("orb") == true)
                        {
                            solvePuzzle(12);
                            SoundEngine.Instance.playEffect(31);
                        }

                    }

                    if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[15] == false)
                    {
                        if (objNPC[90].GetComponent<Animator>().GetBool("orb") == true)
                        {
                            solvePuzzle(15);
                            SoundEngine.Instance.playEffect(31);
                        }

                    }
                    // This block has no flag of its own, so it runs on each call once flags 12 and
                    // 15 are both set.
                    if (getPuzzle(12) && getPuzzle(15))
                    {
                        destroyFloor(3187);
                        destroyFloor(3247);
                        destroyFloor(3307);
                        buildFloor(67, 3187);
                        buildFloor(67, 3247);
                        buildFloor(67, 3307);
                        SoundEngine.Instance.playEffect(41);
                    }

                }



                break;

            case (17):
                // Each of the first two matches returns, so at most one of flags 0, 1 and 2 is set
                // per call, and later rules wait for a later call.
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] == false)
                {
                    if (coordinateCheck(1, "", 12, 33) == 258 && coordinateCheck(1, "", 12, 35) == 258)
                    {
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] = true;
                        SoundEngine.Instance.playEffect(41);
                        return;
                    }

                }
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] == false)
                {
                    if (coordinateCheck(1, "", 27, 54) == 258 && coordinateCheck(1, "", 27, 56) == 258)
                    {
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] = true;
                        SoundEngine.Instance.playEffect(41);
                        return;
                    }

                }
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] == false)
                {
                    if (coordinateCheck(1, "", 36, 23) == 258 && coordinateCheck(1, "", 35, 25) == 258)
                    {
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] = true;
                        SoundEngine.Instance.playEffect(41);
                    }

                }
                break;
            case (18):
                if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[8] == false)
                {
                    if (coordinateCheck(1, "", 59, 78) == 302 && coordinateCheck(1, "", 62, 78) == 302
                    && coordinateCheck(1, "", 60, 77) == 258 && coordinateCheck(1, "", 61, 79) == 258)
                    {
                        ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[8] = true;
                        // Pairs with resetGrid, which calls moveRIGHT(1, 0) on a rebuilt tag 104
                        // only while flag 8 is false. Once flag 8 is set here, that move is
                        // skipped on later resets.
                        getNPC(104).GetComponent<NPC>().moveLEFT(1,0);
                        SoundEngine.Instance.playEffect(31);
                    }

                }
                break;
            case (22):
                // No flag guards this rule, so it rebuilds tiles 711 to 713 with tile 187 on each
                // call while all four cells match.
                if (coordinateCheck(1, "", 4, 35) == 302 && coordinateCheck(1, "", 5, 40) == 302
                && coordinateCheck(1, "", 3, 37) == 258 && coordinateCheck(1, "", 3, 40) == 258)
                {
                    destroyFloor(711);
                    destroyFloor(712);
                    destroyFloor(713);
                    buildFloor(187, 711);
                    buildFloor(187, 712);
                    buildFloor(187, 713);
                    SoundEngine.Instance.playEffect(41);
                }
                break;
            case (25):
                // Each map-25 rule has its own getPuzzle guard, so a matched rule swaps its two
                // tiles only once. None of them returns, so several rules can fire in one call.
                if (coordinateCheck(1, "", 18, 15) == 273)
                {
                    if (getPuzzle(1) == false)
                    {
                        destroyFloor(900);
                        destroyFloor(848);
                        buildFloor(132, 848);
                        buildFloor(132, 900);
                        solvePuzzle(1);
                    }

                }
                // This rule reads an NPC's "lit" animator parameter instead of a cell value.
                if (getNPC(26).GetComponent<Animator>().GetBool("lit") == true)
                {
                    if (getPuzzle(2) == false)
                    {

                        destroyFloor(1261);
                        destroyFloor(1313);
                        buildFloor(132, 1261);
                        buildFloor(132, 1313);
                        solvePuzzle(2);
                        SoundEngine.Instance.playEffect(31);
                    }

                }
                if (coordinateCheck(1, "", 11, 7) == 302)
                {
                    if (getPuzzle(3) == false)
                    {
                        destroyFloor(423);
                        destroyFloor(475);
                        buildFloor(132, 423);
                        buildFloor(132, 475);
                        solvePuzzle(3);
                        SoundEngine.Instance.playEffect(31);
                    }

                }
                if (coordinateCheck(1, "", 20, 24) == 273)
                {
                    if (getPuzzle(4) == false)
                    {
                        destroyFloor(857);
                        destroyFloor(909);
                        buildFloor(132, 857);
                        buildFloor(132, 909);
                        solvePuzzle(4);
                        SoundEngine.Instance.playEffect(31);
                    }
                }
                break;
            case (26):
                if (coordinateCheck(1, "", 5, 8) == 302)
                {
                    if (getPuzzle(0) == false)
                    {
                        destroyFloor(38);
                        buildFloor(33, 38);
                        solvePuzzle(0);
                        SoundEngine.Instance.playEffect(41);
                    }
                }
                break;
            case (28):
                // Neither this block nor the one checking row 36 sets a flag, so each rebuilds its
                // two tiles with tile 115 on every call while its cells hold 316.
                if (coordinateCheck(1, "", 37, 1) == 316 && coordinateCheck(1, "", 37, 2) == 316
                && coordinateCheck(1, "", 37, 3) == 316 && coordinateCheck(1, "", 37, 4) == 316)
                {
                    destroyFloor(2973);
                    destroyFloor(3063);
                    buildFloor(115, 2973);
                    buildFloor(115, 3063);
                    SoundEngine.Instance.playEffect(41);
                }
                // Flags 0 and 2 each spawn one 275 object into the first free objNPC slot, only
                // once per flag.
                if (coordinateCheck(1, "", 16, 10) == 316)
                {
                    if (getPuzzle(0) == false)
                    {
                        buildNPC(275, 1722);
                        solvePuzzle(0);
                        SoundEngine.Instance.playEffect(31);
                    }
                }
                if (coordinateCheck(1, "", 26, 77) == 316)
                {
                    if (getPuzzle(2) == false)
                    {
                        buildNPC(275, 2689);
                        solvePuzzle(2);
                        SoundEngine.Instance.playEffect(31);
                    }
                }
                if (coordinateCheck(1, "", 36, 17) == 316 && coordinateCheck(1, "", 36, 27) == 316)
                {
                    destroyFloor(2992);
                    destroyFloor(3082);
                    buildFloor(115, 2992);
                    buildFloor(115, 3082);
                    SoundEngine.Instance.playEffect(41);
                }
                if (getPuzzle(4) == false)
                {
                    if (objNPC[9].GetComponent<Animator>().GetBool("orb") == true)
                    {
                        solvePuzzle(4);
                        SoundEngine.Instance.playEffect(31);
                    }
                }
                if (getPuzzle(5) == false)
                {
                    if (objNPC[10].GetComponent<Animator>().GetBool("orb") == true)
                    {
                        solvePuzzle(5);
                        SoundEngine.Instance.playEffect(31);
                    }
                }
                // Flag 6 is set from flags 4 and 5. This block does not check flag 6, so the tiles
                // at 1027 and 1117 are rebuilt on each call once both flags are set.
                if (getPuzzle(4) && getPuzzle(5))
                {
                    destroyFloor(1027);
                    destroyFloor(1117);
                    buildFloor(67, 1027);
                    buildFloor(67, 1117);
                    solvePuzzle(6);
                    SoundEngine.Instance.playEffect(41);
                }
                break;
        }
    }

    /// <summary>
    /// Instantiates Scene[ID] at pos into objSce. A given tag overwrites that slot; with -1 the
    /// first null slot is used, and if every slot is taken, nothing is created.
    /// </summary>
    public void buildBG(int ID, Vector3 pos, int tag = -1)
    {
        if (tag != -1)
        {
            objSce[tag] = Instantiate(Scene[ID], pos, Quaternion.identity);
            print("SCENE: " + objSce[tag].name + " " + tag);
        }
        else
        {
            for (int i = 0; i < objSce.Count(); i++)
            {
                if (objSce[i] == null)
                {
                    objSce[i] = Instantiate(Scene[ID], pos, Quaternion.identity);
                    print("SCENE: " + objSce[i].name + " " + i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame. Nulling the slot at once lets
    /// buildBG's free-slot search reuse it in the same frame.
    /// </summary>
    public void destroyBG(int tag)
    {
        Destroy(objSce[tag]);
        objSce[tag] = null;
    }



    /// <summary>
    /// tag is a row-major cell index. Example with a width of 45: tag 952 gives y 21 and x 7,
    /// placing the tile at (7 * tileSize, -21 * tileSize).
    /// </summary>
    public void buildFloor(int ID, int tag)
    {
        int y = tag / currentMap.width;
        int x = tag % currentMap.width;
        Vector3 pos = new Vector3((x) * tileSize, (y) * tileSize * -1);
        objFlr[tag] = Instantiate(Tiles[ID], pos, Quaternion.identity);

        // floor stores ID + 1, and newTile.ID reads it back minus one, so tileData gets the ID
        // passed in; tile 0 is stored as 1.
        CoordinateMod(true, y, x, ID + 1, 0);
        tileData newTile = objFlr[tag].GetComponent<tileData>();
        newTile.ID = (currentMap.floor[tag] - 1);
        newTile.tag = tag;


    }



    /// <summary>
    /// Returns true only for the listed (gY, gX) sections of maps 6, 14, 15, 18, 22, 23, 25 and 28.
    /// Every other section, and every other map, gives false. The map-28 tests name gX first but
    /// are the same kind of pair check.
    /// </summary>
    public bool gridResetCheck(int gY, int gX)
    {
        switch (CURRENTMAP)
        {
            case (6):
                if (gY == 0 && gX == 0)
                {
                    return true;
                }
                else if (gY == 0 && gX == 2)
                {
                    return true;
                }
                else if (gY == 1 && gX == 0)
                {
                    return true;
                }
                else if (gY == 1 && gX == 2)
                {
                    return true;
                }else if (gY == 4 && gX == 1)
                {
                    return true;
                }
                break;

            case 14:
                if (gY == 2 && gX == 0)
                {
                    return true;
                }
                else if (gY == 3 && gX == 0)
                {
                    return true;
                }
                else if (gY == 4 && gX == 1)
                {
                    return true;
                }
                break;

            case 15:
                if (gY == 0 && gX == 2)
                {
                    return true;
                }
                break;
            case 18:
                if (gY == 1 && gX == 2)
                {
                    return true;
                }
                else if (gY == 2 && gX == 1)
                {
                    return true;
                }
                else if (gY == 2 && gX == 2)
                {
                    return true;
                }
                else if (gY == 4 && gX == 4)
                {
                    return true;
                }
                else if (gY == 5 && gX == 1)
                {
                    return true;
                }
                else if (gY == 5 && gX == 5)
                {
                    return true;
                }
                break;
            case 22:
                if (gY == 0 && gX == 2)
                {
                    return true;
                }
                else if (gY == 1 && gX == 3)
                {
                    return true;
                }
                break;
            case 23:
                if (gY == 0 && gX == 2)
                {
                    return true;
                }
                else if (gY == 1 && gX == 2)
                {
                    return true;
                }
                else if (gY == 2 && gX == 2)
                {
                    return true;
                }
                else if (gY == 0 && gX == 3)
                {
                    return true;
                }
                else if (gY == 1 && gX == 3)
                {
                    return true;
                }
                else if (gY == 2 && gX == 3)
                {
                    return true;
                }
                break;
            case 25:
                if (gY == 1 && gX == 0)
                {
                    return true;
                }
                else if (gY == 2 && gX == 1)
                {
                    return true;
                }
                else if (gY == 2 && gX == 2)
                {
                    return true;
                }
                else if (gY == 1 && gX == 3)
                {
                    return true;
                }
                break;
            case 28:
                if (gX == 0 && gY == 3)
                {
                    return true;
                }
                else if (gX == 0 && gY == 2)
                {
                    return true;
                }
                else if (gX == 0 && gY == 1)
                {
                    return true;
                }
                else if (gX == 1 && gY == 0)
                {
                    return true;
                }
                else if (gX == 2 && gY == 3)
                {
                    return true;
                }
                else if (gX == 5 && gY == 2)
                {
                    return true;
                }
                break;
            default:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Clears and respawns the objects of section (gX, gY) in two passes. First it destroys each
    /// NPC in the section unless excluded, and saves its tag. Then it rebuilds each nonzero cell of
    /// ALL_MAPS[CURRENTMAP].overWorld in that section into the saved slots, in order.
    /// </summary>
    public IEnumerator resetGrid(int gY, int gX)
    {
        bool addTag = true;
        // Waits an eighth of a second before touching any object.
        yield return new WaitForSeconds(.125f);
        List<int> freedTags = new List<int>();
        int tag = 0;
        int y=0, x=0;

        foreach (GameObject item in objNPC)
        {
            if (item == null)
                continue;
            NPC currentNPC = item.GetComponent<NPC>();
            tag = currentNPC.tag;
            if (currentMap.bigGrid)
            {
                // Converts a world position back to a section. Example: at (500, -200), -200 / 16
                // = -12 because integer division truncates toward zero, -12 / 11 = -1, and * -1
                // gives y 1; 500 / 16 = 31 and 31 / 15 = 2 gives x 2. Only bigGrid maps recompute
                // these, using the same 15 by 11 section size as gridGetter_from2D.
                y = (int)(item.transform.position.y) / 16 / 11 * -1;
                x = (int)(item.transform.position.x) / 16 / 15;
            }
            if (y == gY && x == gX)
            {
          
                // Exclusions go by tag on maps 6 and 18 and by ID 275 on maps 14, 18, 25 and 28.
                // An excluded object keeps its slot and is neither destroyed nor rebuilt.
                switch (CURRENTMAP)
                {
                    case 6:
                        switch (tag)
                        {
                            case 3:
                                addTag = false;
                                break;
                            case 6:
                                addTag = false;
                                break;
                            case 19:
                                addTag = false;
                                break;
                            case 24:
                                addTag = false;
                                break;
                            case 35:
                                addTag = false;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 14:
                        switch (currentNPC.ID)
                        {
                            case 275:
                                addTag = false;
                                break;
                        }
                        break;
                    case 18:
                        switch (tag)
                        {
                            case 123:
                                addTag = false;
                                break;
                            case 124:
                                addTag = false;
                                break;
                            case 125:
                                addTag = false;
                                break;
                            
                        }
                        switch (currentNPC.ID)
                        {
                            case 275:
                                addTag = false;
                                break;
                            
                        }
                        break;
                    case 25:
                        switch (currentNPC.ID)
                        {
                            case 275:
                                addTag = false;
                                break;
                        }
                        break;
                    case 28:
                        switch (currentNPC.ID)
                        {
                            case 275:
                                addTag = false;
                                break;
                        }
                        break;
                }
                
                // Tags enter freedTags in objNPC order, and the rebuild loop hands them out in
                // that same order.
                if (addTag)
                {
                    freedTags.Add(tag);

                    currentNPC.destroy();
                }
                // Reset for each object, so an exclusion applies only to the NPC that matched it.
                addTag = true;
        }
    }
    //CHECK NPC'S THAT WILL RESET AND PLACE THEIR TAGS IN TEMPORARY STORAGE
    //DESTROY THEM AND MAKE SURE THEY GRID RESET ON THEIR DEATH
    Vector2 grid = new Vector2(gX, gY);
        // The rebuild reads stored map data, not the live objects. Each nonzero cell whose section
        // equals grid is a candidate; gridGetter_from1D returns (section x, section y), the same
        // order as grid.
        for (int j =0; j< ALL_MAPS[CURRENTMAP].overWorld.Count();j++)
        {
            if (ALL_MAPS[CURRENTMAP].overWorld[j] != 0)
                {
                    if (gridGetter_from1D(j) == grid)
                    {

                        // Cell-index exclusions exist only on maps 6 and 22. Map 6's list includes
                        // 232 and 262, the cells checkMapCondition sets to 275.
                        switch (CURRENTMAP)
                        {
                            case 6:
                                switch (j)
                                {
                                    case 232:
                                        addTag = false;
                                        break;
                                    case 262:
                                        addTag = false;
                                        break;
                                    case 708:
                                        addTag = false;
                                        break;
                                    case 815:
                                        addTag = false;
                                        break;
                                    case 1637:
                                        addTag = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 22:
                                switch (j)
                                {
                                    case 263:
                                        addTag = false;
                                        break;
                                }
                                break;
                        }
                        if (addTag)
                        {
                            // The prefab index is the stored ID minus 257, as in buildNPC. The ID
                            // is then written into the live overWorld through CoordinateMod with
                            // its default dimension 1, and the object takes the oldest saved tag.
                            objNPC[freedTags[0]] = Instantiate(NPC[ALL_MAPS[CURRENTMAP].overWorld[j] - 257],
                             coordinateToPosition(coordinate1Dto2D(j)), Quaternion.identity);
                            CoordinateMod(true, (int)coordinate1Dto2D(j).y, (int)coordinate1Dto2D(j).x,
                             ALL_MAPS[CURRENTMAP].overWorld[j]);
                            NPC rebuild = objNPC[freedTags[0]].GetComponent<NPC>();
                            rebuild.tag = freedTags[0];
                            freedTags.RemoveAt(0);

                            // Reapplies per-map setup to the rebuilt object. The keys are IDs 273
                            // and 274 on map 6 and fixed tags on maps 14, 18 and 22.
                            if (CURRENTMAP == 6)
                            {
                                if (rebuild.ID == 273 || rebuild.ID == 274)
                                {
                                    rebuild.fire(true);
                                }
                            }
                            else if (CURRENTMAP == 14)
                            {
                                if (rebuild.tag == 23)
                                {
                                    rebuild.fire(true);
                                }
                                else if (rebuild.tag == 68)
                                {
                                    rebuild.GetComponent<Animator>().SetInteger("state", 1);
                                }
                            }
                            else if (CURRENTMAP == 18)
                            {
                                if (rebuild.tag == 65)
                                {
                                    rebuild.fire(true);
                                }
                                if (rebuild.tag == 72)
                                {
                                    // Tag 72 is moved by transportNPC(-30, 42) and given state 1
                                    // only once flag 3 is set.
                                    if (getPuzzle(3))
                                    {
                                        rebuild.transportNPC(-30, 42);
                                        rebuild.state = 1;
                                    }
                                }
                                if (rebuild.tag == 9)
                                {
                                    rebuild.GetComponent<Animator>().SetInteger("state", 1);
                                }
                                if (rebuild.tag == 92)
                                {
                                    rebuild.moveLEFT(1, 0);
                                }
                                if (rebuild.tag == 104)
                                {
                                    if (getPuzzle(8) == false)
                                    {
                                        rebuild.moveRIGHT(1, 0);
                                    }
                                }

                            }
                            else if (CURRENTMAP == 22)
                            {
                                if (rebuild.tag == 0 || rebuild.tag == 1)
                                {
                                    rebuild.fire(true);
                                }
                            }



                            // Stop once every freed tag is used. Objects without a free tag are
                            // not rebuilt, and if no tag was freed, freedTags[0] would throw.
                            if (freedTags.Count() == 0)
                            {
                                break;
                            }
                        }
                        // Reset for each cell, as in the NPC pass.
                        addTag = true;
                    }
                   
                }
            

        }
    }

    /// <summary>
    /// Example with a width of 45: num 130 gives column 40 and row 2. from2D receives y -2 and x
    /// 40, so on a bigGrid map section y is -2 / 11 = 0 and section x is 40 / 15 = 2, giving (2,
    /// 0).
    /// </summary>
    public Vector2 gridGetter_from1D(int num)
    {
        Vector2 twoDee = coordinate1Dto2D(num);
        return gridGetter_from2D((int)twoDee.y * -1, (int)twoDee.x);
    }
    /// <summary>
    /// y comes in as a non-positive, world-style row (from1D negates it), and the final * -1 makes
    /// the section positive. Sections are 15 columns by 11 rows on bigGrid maps and 10 by 8
    /// otherwise. Example on a small grid: y -17 and x 23 give -17 / 8 = -2, then 2, and 23 / 10 =
    /// 2, so (2, 2).
    /// </summary>
    public Vector2 gridGetter_from2D(int y, int x)
    {
        int sectionX;
        int sectionY;
        if (currentMap.bigGrid)
        {
            sectionY = y / 11 * -1;
            sectionX = x / 15;

        }
        else
        {
            sectionY = y / 8 * -1;
            sectionX = x / 10;
        }
        return new Vector2(sectionX, sectionY);
    }

    /// <summary>
    /// Row-major index, row * width + column; it is the inverse of coordinate1Dto2D for columns
    /// from 0 to width - 1.
    /// </summary>
    public int coordinate2Dto1D(int y, int x)
    {
        return (y * currentMap.width + x);
    }
    /// <summary>
    /// Returns (column, row) with the row growing downward. Example: width 45 and num 952 give (7,
    /// 21).
    /// </summary>
    public Vector2 coordinate1Dto2D(int num)
    {
        int ypos = num / currentMap.width;
        return (new Vector2((num - (ypos * currentMap.width)), ypos));
    }

    /// <summary>
    /// Negates the row so that lower rows sit lower in world space, matching buildFloor and
    /// buildNPC.
    /// </summary>
    public Vector3 coordinateToPosition(Vector2 twoDee)
    {
        return (new Vector3(twoDee.x * tileSize, twoDee.y * tileSize * -1));
    }

    /// <summary>
    /// ID is an overWorld value of 257 or more, and its prefab is NPC[ID - 257]. The ID is stored
    /// before the free-slot search, so with tag -1 and no null slot, overWorld still changes but no
    /// object is created.
    /// </summary>
    public void buildNPC(int ID, int pos, int tag = -1)
    {
        int y = pos / currentMap.width;
        int x = pos % currentMap.width;
        Vector3 worldPos = new Vector3((x) * tileSize, (y) * tileSize * -1);
        CoordinateMod(true, y, x, ID, 1);
        if (tag != -1)
        {
            objNPC[tag] = Instantiate(NPC[ID - 257], worldPos, Quaternion.identity);
            objNPC[tag].GetComponent<NPC>().tag = tag;
        }
        else
        {
            for (int i = 0; i < objNPC.Count(); i++)
            {
                if (objNPC[i] == null)
                {
                    objNPC[i] = Instantiate(NPC[ID - 257], worldPos, Quaternion.identity);
                    objNPC[i].GetComponent<NPC>().tag = i;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Enables the player's first child and the camera's SpriteLightKitImageEffect, and records the
    /// state in light for toggleLight.
    /// </summary>
    public void lightsOn()
    {
        light = true;
        GameManager.Instance.player.GetComponent<Transform>().GetChild(0).gameObject.SetActive(true);
        GameManager.Instance.player.playerCam.GetComponent<SpriteLightKitImageEffect>().enabled = true;
    }

    /// <summary>
    /// Undoes lightsOn: clears light and disables the same child and camera effect.
    /// </summary>
    public void lightsOff()
    {
        light = false;
        GameManager.Instance.player.GetComponent<Transform>().GetChild(0).gameObject.SetActive(false);
        GameManager.Instance.player.playerCam.GetComponent<SpriteLightKitImageEffect>().enabled = false;
    }

    public void toggleLight()
    {

        if (light == false)
        {
            lightsOn();
        }
        else
        {
            lightsOff();
        }
    }

    /// <summary>
    /// True only when four flags are all set: 6 on map 6, 14 on map 14, 0 on map 23 and 7 on map
    /// 28.
    /// </summary>
    public bool defeatedALL()
    {
        if (ALL_MAPS[6].mapPuzzlesSolved[6] && ALL_MAPS[14].mapPuzzlesSolved[14] &&
        ALL_MAPS[23].mapPuzzlesSolved[0] && ALL_MAPS[28].mapPuzzlesSolved[7])
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
