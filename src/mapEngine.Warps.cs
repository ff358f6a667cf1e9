/*
 * Moves the player between tiles and maps and runs a few scripted actions, all keyed by hard-coded
 * map numbers and tile coordinates. objInteract turns a numeric action code into a call on one
 * NPC. warp is a coroutine that matches the player's current tile against per-map teleport tables,
 * then disables input, fades out, moves the player, fades back in and releases input, with the
 * WARP and WARPING flags marking the sequence. portalCheck takes a tile and a direction of
 * movement and, on a match, starts portalEngine for a map change, opens a shop or smith, shows
 * text, or starts shipExit, which waits on a yes/no answer. The indoors flag that portalCheck sets
 * on map 2 is read by particleCheck, which chooses particles and the camera's cone light for each
 * map.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using static PlayerManager;

public partial class mapEngine : MonoBehaviour
{
    /// <summary>
    /// Runs one scripted action on the NPC stored under tag in objNPC, chosen by parameter; with no
    /// parameter the default of 1 makes it a plain interact.
    /// </summary>
    public void objInteract(int tag, int parameter = 1)
    {
        // The tag must address an entry that carries an NPC component, because the component is
        // used below without a check.
        NPC objectNPC = objNPC[tag].GetComponent<NPC>();
        // Code 3 has no case, so it lands in default with every other unlisted value and calls
        // interact, the same as code 1.
        switch (parameter)
        {
            case 1:
                objectNPC.interact();
                break;
            case 2:
                objectNPC.statechange(true);
                break;

            // Codes 4 to 7 each call one directional move method with the same arguments (1, 0),
            // so only the direction changes between them.
            case 4:
               objectNPC.moveUP(1, 0);
                break;
            case 5:
                objectNPC.moveDOWN(1, 0);
                break;
            case 6:
                objectNPC.moveLEFT(1, 0);
                break;
            case 7:
                objectNPC.moveRIGHT(1, 0);
                break;
            case 8:
                objectNPC.destroy();
                break;
            case 9:
                objectNPC.fire(false);
                break;
            case 10:
                objectNPC.reveal();
                break;
            default:
                objectNPC.interact();
                break;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Reads CURRENTMAP and indoors as they stand at call time, so its result reflects them only as
    /// of that call.
    /// </summary>
    private void particleCheck()
    {
        // Maps 2, 3 and 11 set particles; every other map removes them and returns before the cone
        // light is looked up, leaving the light as it was.
        if (new int[] {2,3,11}.Contains(CURRENTMAP))
        {
            battleEngine.Instance.textureMNG.setParticle();
        }
        else
        {
            battleEngine.Instance.textureMNG.removeParticle();
            return;
        }
        // Takes the third child, index 2, of the player camera's transform, so this depends on the
        // child order under that camera; GetChild throws if the camera has fewer than three
        // children.
        var coneLight = GameManager.Instance.player.playerCam.transform.GetChild(2).gameObject;
        // Only map 2 toggles the light: off when indoors, on when outside. On maps 3 and 11 it
        // keeps whatever state an earlier call left.
        if (indoors && CURRENTMAP == 2)
        {
            coneLight.SetActive(false);
        }
        else if (!indoors && CURRENTMAP == 2)
        {
            coneLight.SetActive(true);
        }
    }

    /// <summary>
    /// Same-map teleport coroutine. It compares the player's tile, ppy and ppx, with a table for
    /// the current map; ppy holds the row as a negative number while the chosen destination row y
    /// is positive. When nothing matches it restores input and flags and ends at once. A match
    /// either hands off to portalEngine for a map change or runs the fade and teleport sequence at
    /// the bottom. All tables except map 23's link tiles in two-way pairs, each sending to the
    /// other.
    /// </summary>
    public IEnumerator warp()
    {
        // WARP and disabled input are set before any lookup, so each branch that ends early must
        // undo them: no-match exits clear both, while the portalEngine hand-offs clear only WARP
        // and leave disableInput true.
        WARP = true;
        Input_Manager.Instance.disableInput = true;
        // y and x start unassigned; C# definite assignment requires every path that reaches the
        // fade sequence to set both, and every other path leaves through yield break.
        int y;
        int x;
        // Reads CURRENTMAP through mapEngine.Instance; the resetGrid checks after the teleport
        // read this object's own CURRENTMAP.
        switch (mapEngine.Instance.CURRENTMAP)
        {
            // Worked example: standing at ppy -41, ppx 16 gives y = 19, x = 16, so warpPlayer(19,
            // 16) runs; the partner branch below, ppy -19, ppx 16, sends back to y = 41, x = 16.
            // The other two pairs in this map follow the same pattern.
            case 5://Tower1-DirectionalWarp
                {

                    //First Tower Warp Points
                    if (player.ppy == -41 && player.ppx == 16)
                    {

                        y = 19;
                        x = 16;

                    }
                    else if (player.ppy == -19 && player.ppx == 16)
                    {

                        y = 41;
                        x = 16;

                    }
                    else if (player.ppy == -30 && player.ppx == 13)
                    {


                        y = 74;
                        x = 13;



                    }
                    else if (player.ppy == -74 && player.ppx == 13)
                    {


                        y = 30;
                        x = 13;

                    }
                    else if (player.ppy == -57 && player.ppx == 1)
                    {

                        // This pair changes column as well as row: row 57, column 1 goes to row 7,
                        // column 11, and row 7, column 11 returns to row 57, column 1.
                        y = 7;
                        x = 11;

                    }
                    else if (player.ppy == -7 && player.ppx == 11)
                    {

                        y = 57;
                        x = 1;

                    }
                    else
                    {
                        // No tile in this map's table matched, so input and WARP are restored and
                        // the coroutine ends without fading or moving; WARPING was never set.
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Map 6 has two two-way pairs, each within one column: column 5 links rows 18 and 41,
            // column 42 links rows 48 and 26.
            case 6:
                {
                    if (player.ppy == -18 && player.ppx == 5)
                    {

                        y = 41;
                        x = 5;

                    }
                    else if (player.ppy == -41 && player.ppx == 5)
                    {

                        y = 18;
                        x = 5;

                    }
                    else if (player.ppy == -48 && player.ppx == 42)
                    {


                        y = 26;
                        x = 42;



                    }
                    else if (player.ppy == -26 && player.ppx == 42)
                    {


                        y = 48;
                        x = 42;

                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Map 10 holds a single two-way pair that changes both row and column: row 9, column
            // 14 and row 25, column 4.
            case 10: //Pyramid Float
                {


                    if (player.ppy == -9 && player.ppx == 14)
                    {

                        y = 25;
                        x = 4;

                    }
                    else if (player.ppy == -25 && player.ppx == 4)
                    {

                        y = 9;
                        x = 14;

                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            case 17: //castle to docks
                {

                    // The same lookup written as a switch on ppy with when guards on ppx; the
                    // guard must hold as well as the row, so ppy -43 at any column other than 35
                    // falls to default. Row 43, column 35 and row 19, column 65 send to each
                    // other.
                    switch (player.ppy)
                    {
                        case -43 when player.ppx == 35:
                            {
                                x = 65;
                                y = 19;
                                break;
                            }
                        case -19 when player.ppx == 65:
                            {
                                x = 35;
                                y = 43;
                                break;

                            }

                        default:
                            Input_Manager.Instance.disableInput = false;
                            WARP = false;
                            yield break;
                    }
                    break;
                }
            // Map 18 has nine two-way pairs. Two of them also start a resetGrid call after the
            // move, because the code after the switch checks the destination: column 22, row 59
            // and column 78, row 58.
            case 18: //Boat
                {
                    if (player.ppy == -5 && player.ppx == 37)
                    {

                        y = 27;
                        x = 67;

                    }
                    else if (player.ppy == -27 && player.ppx == 67)
                    {

                        y = 5;
                        x = 37;

                    }
                    else if (player.ppy == -17 && player.ppx == 2)
                    {

                        y = 27;
                        x = 2;

                    }
                    else if (player.ppy == -27 && player.ppx == 2)
                    {

                        y = 17;
                        x = 2;

                    }
                    else if (player.ppy == -15 && player.ppx == 19)
                    {

                        y = 37;
                        x = 19;

                    }
                    else if (player.ppy == -37 && player.ppx == 19)
                    {

                        y = 15;
                        x = 19;

                    }
                    else if (player.ppy == -17 && player.ppx == 25)
                    {

                        y = 39;
                        x = 25;

                    }
                    else if (player.ppy == -39 && player.ppx == 25)
                    {

                        y = 17;
                        x = 25;

                    }
                    else if (player.ppy == -48 && player.ppx == 7)
                    {

                        y = 59;
                        x = 7;

                    }
                    else if (player.ppy == -59 && player.ppx == 7)
                    {

                        y = 48;
                        x = 7;

                    }
                    else if (player.ppy == -59 && player.ppx == 22)
                    {

                        // This destination, column 78 and row 58, is one the post-teleport code
                        // matches to start resetGrid(5, 3).
                        y = 58;
                        x = 78;


                    }
                    else if (player.ppy == -58 && player.ppx == 78)
                    {

                        // Arriving at column 22, row 59 starts resetGrid(5, 1) after the move,
                        // while the reverse branch above leads to resetGrid(5, 3).
                        y = 59;
                        x = 22;

                    }
                    else if (player.ppy == -59 && player.ppx == 37)
                    {

                        // Both tiles sit on row 59, so only the column changes: 37 and 52 swap.
                        y = 59;
                        x = 52;

                    }
                    else if (player.ppy == -59 && player.ppx == 52)
                    {

                        y = 59;
                        x = 37;

                    }
                    else if (player.ppy == -58 && player.ppx == 86)
                    {

                        // Column 78 appears as a source twice in this table, at rows 40 and 58, so
                        // the row in each check is what separates this pair from the resetGrid
                        // pair.
                        y = 40;
                        x = 78;


                    }
                    else if (player.ppy == -40 && player.ppx == 78)
                    {

                        y = 58;
                        x = 86;

                    }
                    else if (player.ppy == -47 && player.ppx == 82)
                    {

                        y = 41;
                        x = 83;


                    }
                    else if (player.ppy == -41 && player.ppx == 83)
                    {

                        y = 47;
                        x = 82;

                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Map 23 is mostly one-way. The first seven branches each send to a fixed tile with no
            // branch leading back; only column 72, row 2 and column 78, row 27 form a pair.
            // Several landing tiles in column 52 are themselves sources of the branch that sends
            // to row 1, column 3.
            case 23: //Treasure Ship
                {



                    if (player.ppy == -26 && player.ppx == 1)
                    {

                        y = 7;
                        x = 22;

                    }
                    else if (player.ppy == -30 && player.ppx == 7)
                    {

                        y = 29;
                        x = 37;



                    }
                    else if (player.ppy == -24 && player.ppx == 37)
                    {

                        y = 18;
                        x = 37;


                    }
                    else if (player.ppy == -13 && player.ppx == 37)
                    {

                        y = 8;
                        x = 37;

                    }
                    else if (player.ppy == -26 && player.ppx == 13)
                    {

                        y = 29;
                        x = 52;


                    }
                    else if (player.ppy == -24 && player.ppx == 52)
                    {

                        y = 18;
                        x = 52;


                    }
                    else if (player.ppy == -13 && player.ppx == 52)
                    {

                        y = 7;
                        x = 52;


                    }
                    else if (player.ppy == -29 && player.ppx == 52 || player.ppy == -18 && player.ppx == 52 || player.ppy == -7 && player.ppx == 52)
                    {

                        // One branch covers three tiles in column 52, rows 29, 18 and 7, which are
                        // exactly where the branches from column 13 row 26, column 52 row 24 and
                        // column 52 row 13 land; all three send to row 1, column 3.
                        y = 1;
                        x = 3;


                    }
                    else if (player.ppy == -2 && player.ppx == 72)
                    {

                        y = 27;
                        x = 78;


                    }
                    else if (player.ppy == -27 && player.ppx == 78)
                    {

                        y = 2;
                        x = 72;

                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Map 24 has no same-map teleports; its one tile, row 25, column 17, hands off to
            // portalEngine, and anything else restores input and ends.
            case 24:
                {
                    if (player.ppy == -25 && player.ppx == 17)
                    {
                        // As map 25's branch for row 38, column 1 shows with portalEngine(24, 17,
                        // 25, 1), the numbers after the map are column then positive row, so these
                        // two tiles send to each other. portalEngine is started, not awaited, so
                        // this coroutine ends straight away with WARP cleared and input still
                        // disabled.
                        StartCoroutine(portalEngine(25, 1, 38, 1));
                        WARP = false;
                        yield break;
                    }
                    Input_Manager.Instance.disableInput = false;
                    WARP = false;
                    yield break;
                }
            // Map 25 mixes three same-map pairs with four hand-offs to maps 24, 26 and 27. Two
            // cases share ppy -28 and are told apart only by their when guards: column 37 warps
            // within the map, column 32 hands off to map 26.
            case 25: //Dungeon
                {

                    switch (player.ppy)
                    {
                        case -38 when player.ppx == 1:
                            StartCoroutine(portalEngine(24, 17, 25, 1));
                            WARP = false;
                            yield break;
                        case -22 when player.ppx == 1:
                            y = 10;
                            x = 1;

                            break;
                        case -10 when player.ppx == 1:
                            y = 22;
                            x = 1;

                            break;
                        case -5 when player.ppx == 11:
                            y = 37;
                            x = 11;

                            break;
                        case -37 when player.ppx == 11:
                            y = 5;
                            x = 11;

                            break;
                        // Row 28, column 37 lands on row 20, column 32, and the next case returns
                        // from there; row 28, column 32 is a different tile, the hand-off further
                        // down.
                        case -28 when player.ppx == 37:
                            y = 20;
                            x = 32;


                            break;
                        case -20 when player.ppx == 32:
                            y = 28;
                            x = 37;

                            break;
                        // Two tiles lead into map 26; this one, row 13, column 12, pairs with map
                        // 26's row 14, column 2, which calls portalEngine(25, 12, 13, 2) back to
                        // it.
                        case -13 when player.ppx == 12:
                            StartCoroutine(portalEngine(26, 2, 14, 3));
                            WARP = false;
                            yield break;
                        case -28 when player.ppx == 32:
                            StartCoroutine(portalEngine(26, 8, 2, 3));
                            WARP = false;
                            yield break;
                        case -35 when player.ppx == 37:
                            StartCoroutine(portalEngine(27, 7, 30, 0));
                            WARP = false;
                            yield break;
                        default:
                            Input_Manager.Instance.disableInput = false;
                            WARP = false;
                            yield break;
                    }
                    break;

                }
            // Map 26 has two same-map pairs, a hand-off back to map 25, and a hand-off gated by
            // getPuzzle(0). Because && evaluates left to right, getPuzzle(0) runs on every call
            // that gets past the earlier branches, and the tile is compared only if it returns
            // true.
            case 26: //Mine
                {


                    if (player.ppy == -14 && player.ppx == 2)
                    {
                        StartCoroutine(portalEngine(25, 12, 13, 2));
                        WARP = false;
                        yield break;
                    }

                    else if (player.ppy == -9 && player.ppx == 3)
                    {
                        y = 19;
                        x = 2;

                    }
                    else if (player.ppy == -19 && player.ppx == 2)
                    {

                        y = 9;
                        x = 3;

                    }
                    else if (player.ppy == -1 && player.ppx == 13)
                    {
                        y = 14;
                        x = 12;

                    }
                    else if (player.ppy == -14 && player.ppx == 12)
                    {
                        y = 1;
                        x = 13;

                    }
                    else if (getPuzzle(0) && player.ppy == -2 && player.ppx == 8)
                    {
                        // Row 2, column 8 sends to map 25 at column 32, row 28, the tile whose own
                        // hand-off in map 25 leads into map 26 at column 8, row 2.
                        StartCoroutine(portalEngine(25, 32, 28, -1));
                        WARP = false;
                        yield break;
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Map 27 assigns x before y, which does not affect the result. It has four same-map
            // pairs plus this hand-off, which returns to map 25's row 35, column 37, the tile
            // whose hand-off leads here.
            case 27: //Tower1-Mario
                {
                    if (player.ppy == -30 && player.ppx == 7)
                    {
                        StartCoroutine(portalEngine(25, 37, 35, 0));
                        WARP = false;
                        yield break;
                    }
                    else if (player.ppy == -14 && player.ppx == 1)
                    {
                        x = 21;
                        y = 14;


                    }
                    else if (player.ppy == -14 && player.ppx == 21)
                    {
                        x = 1;
                        y = 14;

                    }
                    else if (player.ppy == -30 && player.ppx == 21)
                    {
                        x = 11;
                        y = 30;

                    }
                    else if (player.ppy == -30 && player.ppx == 11)
                    {
                        x = 21;
                        y = 30;

                    }
                    else if (player.ppy == -14 && player.ppx == 35)
                    {
                        x = 31;
                        y = 18;
                    }
                    else if (player.ppy == -18 && player.ppx == 31)
                    {
                        x = 35;
                        y = 14;
                    }
                    else if (player.ppy == -22 && player.ppx == 38)
                    {
                        x = 44;
                        y = 28;
                    }
                    else if (player.ppy == -28 && player.ppx == 44)
                    {
                        x = 38;
                        y = 22;
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }

            // Map 28 holds six two-way pairs. One, row 5 between columns 22 and 64, matters beyond
            // the move: arriving at column 64, row 5 starts resetGrid(0, 1) after the teleport,
            // and the reverse trip does not.
            case 28: //Library
                {
                    if (player.ppy == -3 && player.ppx == 2)
                    {
                        x = 52;
                        y = 3;
                    }
                    else if (player.ppy == -3 && player.ppx == 52)
                    {
                        x = 2;
                        y = 3;
                    }
                    else if (player.ppy == -28 && player.ppx == 10)
                    {
                        x = 46;
                        y = 31;


                    }
                    else if (player.ppy == -31 && player.ppx == 46)
                    {
                        x = 10;
                        y = 28;
                    }
                    else if (player.ppy == -5 && player.ppx == 22)
                    {
                        x = 64;
                        y = 5;
                    }
                    else if (player.ppy == -5 && player.ppx == 64)
                    {
                        x = 22;
                        y = 5;
                    }
                    else if (player.ppy == -14 && player.ppx == 17)
                    {
                        x = 66;
                        y = 16;
                    }
                    else if (player.ppy == -16 && player.ppx == 66)
                    {
                        x = 17;
                        y = 14;
                    }
                    else if (player.ppy == -13 && player.ppx == 43)
                    {
                        x = 84;
                        y = 20;

                    }
                    else if (player.ppy == -20 && player.ppx == 84)
                    {
                        x = 43;
                        y = 13;
                    }
                    else if (player.ppy == -39 && player.ppx == 41)
                    {
                        x = 80;
                        y = 34;



                    }
                    else if (player.ppy == -34 && player.ppx == 80)
                    {
                        x = 41;
                        y = 39;
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                        WARP = false;
                        yield break;
                    }
                    break;
                }
            // Maps with no table here end at once with input and WARP restored.
            default:
                {
                    Input_Manager.Instance.disableInput = false;
                    WARP = false;
                    yield break;
                }

        }
        // From here a destination is fixed. WARPING is raised only for this visible sequence,
        // while WARP has been set since the coroutine began.
        WARPING = true;
        SoundEngine.Instance.playEffect(31);
        // StartCoroutine runs screenFade up to its first yield before returning; this loop then
        // polls screenFadeRunning once per frame until the fade-out is reported done, and only
        // then does the player move.
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.25f));
        while (battleEngine.Instance.textureMNG.screenFadeRunning)
        {
            yield return null;
        }
        // The sprite is hidden before the move and shown again only after the fade-in, so it stays
        // hidden while position and camera change.
        GameManager.Instance.playersprite.enabled = false;
        // The positive destination row goes first, then the column; the portalEngine calls in this
        // file pass column before row.
        player.warpPlayer(y, x);
        // These checks test the destination, not the source, so only warps that arrive on these
        // tiles reset a grid. Among all tables only maps 18 and 28 have such tiles: map 18 column
        // 22 row 59 gives resetGrid(5, 1), column 78 row 58 gives resetGrid(5, 3), and map 28
        // column 64 row 5 gives resetGrid(0, 1). Each call is started, not awaited.
        if (CURRENTMAP == 18 && x==22&&y==59)
        {
            StartCoroutine(resetGrid(5, 1));
        }
        else if (CURRENTMAP == 18 && x == 78 && y == 58)
        {
            StartCoroutine(resetGrid(5, 3));
        }
        else if (CURRENTMAP == 28 && x == 64 && y == 5)
        {
            StartCoroutine(resetGrid(0, 1));
        }
        // The camera is placed after the move and any resetGrid start, and before the fade-in, so
        // the view is already on the new spot when the screen clears.
        player.CameraPositionSetter(true, false);
        SoundEngine.Instance.playEffect(39);
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false,0.25f));
        while (battleEngine.Instance.textureMNG.screenFadeRunning)
        {
            yield return null;
        }
        // Sound 39 plays again once the fade-in has finished, the first play having started with
        // it.
        SoundEngine.Instance.playEffect(39);
        GameManager.Instance.playersprite.enabled = true;
        // Release follows the fade-in in this order: input back on, then WARPING and WARP cleared,
        // so both flags stay set for the whole visible sequence.
        Input_Manager.Instance.disableInput = false;
        WARPING = false;
        WARP = false;
    }

    /// <summary>
    /// Checks whether moving in direction movingTO from tile row y, column x on CURRENTMAP triggers
    /// something. y is negative, as ppy is, and both tile and direction must match, so the same
    /// tile with another direction falls through. Matches start portalEngine, open a shop or smith,
    /// show text, or start shipExit; false is returned when no branch claims the move.
    /// </summary>
    public bool portalCheck(int y, int x, ORIENTATION movingTO)
    {
        // Maps 14, 25, 26 and 27, and any number above 29, have no case here and always return
        // false.
        switch (CURRENTMAP)
        {
            // Map 0 loops within itself: moving down from row 21 in column 7 or 8 lands on row 27
            // of the same column, and moving up from row 27 lands back on row 21.
            case 0:
                if (y == -21 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(0, 7, 27, -1));
                    return true;
                }
                else if (y == -21 && x == 8 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(0, 8, 27, -1));
                    return true;
                }
                else if (y == -27 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(0, 7, 21, -1));
                    return true;
                }
                else if (y == -27 && x == 8 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(0, 8, 21, -1));
                    return true;
                }
                break;
            case 1:
                if (y == -45 && x == 27 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(GameManager.Instance.openShop(CURRENTMAP));
                    return true;
                }
                break;
            case 2:
                // Moving up from row 12, column 3 shows text 605 when equippedSpell is 1 and opens
                // the smith otherwise; true is returned either way, so the move is claimed even
                // when only text appears.
                if (y == -12 && x == 3 && movingTO == ORIENTATION.UP)
                {
                    if (player.equippedSpell == 1)
                    {
                        GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(605), false);
                    }
                    else
                    {
                        StartCoroutine(GameManager.Instance.openSmith());
                    }
                    return true;
                }
                else if (y == -5 && x == 23 && movingTO == ORIENTATION.UP)
                {
                    // Map 2's door pairs set indoors as they go: the upward door sets it true and
                    // the matching downward exit sets it false. Row 5, column 23 sends to column
                    // 34, row 15, and moving down from row 15, column 34 sends back to column 23,
                    // row 5.
                    StartCoroutine(portalEngine(CURRENTMAP, 34, 15, -1));
                    indoors = true;
                    return true;
                }
                else if (y == -15 && x == 34 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 23, 5, -1));
                    indoors = false;
                    return true;
                }
                else if (y == -20 && x == 24 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 37, 31, -1));
                    indoors = true;
                    return true;
                }
                else if (y == -31 && x == 37 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 24, 20, -1));
                    indoors = false;
                    return true;
                }
                else if (y == -30 && x == 17 && movingTO == ORIENTATION.UP)
                {
                    // This tile depends on element 2 of getPuzzleArray(5): when false, text 606 is
                    // shown; when true, the equippedSpell test chooses between text 605 and the
                    // shop. Every outcome returns true.
                    if (getPuzzleArray(5)[2])
                    {
                        if (player.equippedSpell == 1)
                        {
                            GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(605), false);
                        }
                        else
                        {
                            StartCoroutine(GameManager.Instance.openShop(CURRENTMAP));
                        }
                    }
                    else
                    {
                        GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(606), false);
                    }

                    return true;
                }
                else if (y == -22 && x == 45 && movingTO == ORIENTATION.DOWN)
                {
                    // Moving down from row 22, column 45 leads to column 17, row 30, the tile of
                    // the shop check above, and clears indoors.
                    StartCoroutine(portalEngine(CURRENTMAP, 17, 30, -1));
                    indoors = false;
                    return true;
                }
                else if (y == -4 && x == 26 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 34, 7, -1));
                    indoors = true;
                    return true;
                }
                else if (y == -7 && x == 34 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 26, 4, -1));
                    indoors = false;
                    return true;
                }
                else if (y == 0 && x == 14 && movingTO == ORIENTATION.UP)
                {
                    // The top edge of map 2 is two tiles wide; columns 14 and 15 each reach the
                    // same column of map 3 at row 31, and moving down from row 31 on map 2 reaches
                    // map 3 at row 40.
                    StartCoroutine(portalEngine(3, 14, 31, -1));
                    return true;
                }
                else if (y == 0 && x == 15 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(3, 15, 31, -1));
                    return true;
                }
                else if (y == -31 && x == 14 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 14, 40, -1));
                    return true;
                }
                else if (y == -31 && x == 15 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 15, 40, -1));
                    return true;
                }
                else if (y == -13 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    // Moving left off column 0 at rows 13 and 14 reaches map 11 at column 14, rows
                    // 28 and 29, keeping the one-row offset between the two source tiles.
                    StartCoroutine(portalEngine(11, 14, 28, -1));
                    return true;
                }
                else if (y == -14 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(11, 14, 29, -1));
                    return true;
                }
                else if (y == -20 && x == 5 && movingTO == ORIENTATION.UP)
                {
                    // The same equippedSpell test as the smith: with spell 1 only text 605 appears
                    // and indoors stays as it was; otherwise the door leads to column 34, row 23
                    // and sets indoors.
                    if (player.equippedSpell == 1)
                    {
                        GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(605), false);
                    }
                    else
                    {
                        StartCoroutine(portalEngine(CURRENTMAP, 34, 23, -1));
                        indoors = true;
                    } 
                    return true;
                }
                else if (y == -23 && x == 34 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(CURRENTMAP, 5, 20, -1));
                    indoors = false;
                    return true;
                }
                break;
            case 3:
                // Map 3 links back to map 2 and out to maps 9, 10 and 24. Moving down from row 31
                // reaches map 2's top edge, row 0, while moving up from row 40 reaches map 2 at
                // row 31, matching map 2's own edge branches.
                if (y == -31 && x == 14 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(2, 14, 0, -1));
                    return true;
                }
                else if (y == -31 && x == 15 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(2, 15, 0, -1));
                    return true;
                }
                else if (y == -40 && x == 14 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(2, 14, 31, -1));
                    return true;
                }
                else if (y == -40 && x == 15 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(2, 15, 31, -1));
                    return true;
                }
                else if (y == -2 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(9, 59, 10, -1));
                    return true;
                }
                else if (y == -3 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(9, 59, 11, -1));
                    return true;
                }
                else if (y == -62 && x == 25 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(10, 25, 31, -1));
                    return true;
                }
                else if (y == -94 && x == 23 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(10, 16, 39, -1));
                    return true;
                }
                else if (y == 0 && x == 24 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(24, 2, 31, -1));
                    return true;
                }
                else if (y == 0 && x == 25 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(24, 3, 31, -1));
                    return true;
                }
                break;
            case 4:
                if (y == -10 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(9, 44, 0, -1));
                    return true;
                }
                else if (y == -7 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(5, 7, 54, -1));
                    return true;
                }
                break;
            case 5:
                if (y == -54 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(4, 7, 7, -1));
                    return true;
                }
                else if (y == -57 && x == 29 && movingTO == ORIENTATION.RIGHT)
                {
                    // Moving right from row 57, column 29 goes to column 18, row 4 on the same map
                    // and calls setEncounter(false); the reverse tile, moving left from row 4,
                    // column 18, comes back and calls setEncounter(true). Both calls run as soon
                    // as StartCoroutine returns, without waiting for portalEngine.
                    StartCoroutine(portalEngine(5, 18, 4, -1));
                    GameManager.Instance.player.setEncounter(false);
                    return true;
                }
                else if (y == -4 && x == 18 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(5, 29, 57, -1));
                    GameManager.Instance.player.setEncounter(true);
                    return true;
                }
                break;
            case 6:
                if (y == -32 && x == 22 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(7, 7, 4, -1));
                    return true;
                }
                break;
            case 7:
                if (y == -4 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(6, 22, 32, -1));
                    return true;
                }
                else if (y == -9 && x == 4 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(GameManager.Instance.openShop(CURRENTMAP));
                }
                break;
            case 8:
                if (y == -4 && x == 8 && movingTO == ORIENTATION.RIGHT)
                {
                    // Moving right from row 4, column 8 reaches map 3 at column 14, row 52, and
                    // passes 2 as the fourth argument instead of the -1 used by the next call.
                    StartCoroutine(portalEngine(3, 14, 52, 2));
                    return true;
                }
                else if (y == -7 && x == 4 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 6, 58, -1));
                    return true;
                }
                break;
            case 9:
                if (y == -10 && x == 59 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(3, 0, 2, -1));
                    return true;

                }
                else if (y == -11 && x == 59 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(3, 0, 3, -1));
                    return true;

                }
                else if (y == 0 && x == 44 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(4, 7, 10, -1));
                    return true;
                }
                else if (y == -35 && x == 20 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(13, 74, 28, -1));
                    return true;
                }
                else if (y == -36 && x == 20 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(13, 74, 29, -1));
                    return true;
                }
                else if(y==-10 && x == 16 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(15, 22, 31, -1));
                    return true;
                }
                break;
            case 10:
                if (y == -31 && x == 25 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 25,62, -1));
                    return true;

                }
                break;
            case 11:
                if (y == -28 && x == 14 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(2, 0, 13, -1));
                    return true;

                }
                else if (y == -29 && x == 14 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(2, 0, 14, -1));
                    return true;

                }
                else if (y == -7 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    // Moving up from row 7, column 7 shows text 607 when equippedSpell is 1,
                    // otherwise leads to map 12 at column 7, row 32; map 12's downward branch from
                    // that tile returns here. True is returned either way.
                    if (player.equippedSpell == 1)
                    {
                        GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(607), false);
                    }
                    else
                    {
                        StartCoroutine(portalEngine(12, 7, 32, -1));
                    }
                    return true;

                }
                break;
            case 12:
                if (y == -32 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(11, 7, 7, -1));
                    return true;

                }
                break;
            case 13:
                if (y == -28 && x == 74 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(9, 20, 35, -1));
                    return true;

                }
                else if (y == -29 && x == 74 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(9, 20, 36, -1));
                    return true;

                }
                break;
            case 15:
                if (y == -20 && x == 4 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 34, 61, -1));
                    return true;

                }
                else if (y == -31 && x == 22 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(9, 16, 10, -1));
                    return true;

                }
                break;
            // Map 16 reaches map 17 through seven upward tiles, each paired with a downward tile
            // in map 17's case that returns to it; the last tile here, row 2, column 15, boards
            // map 18 at column 22, row 4.
            case 16:
                if (y == -61 && x == 34 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(15, 4, 20, -1));
                    return true;

                }
                else if (y == -44 && x == 32 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 66, 38, -1));
                    return true;

                }
                else if (y == -53 && x == 24 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 46, 46, -1));
                    return true;

                }
                else if (y == -61 && x == 6 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 2, 13, -1));
                    return true;

                }
                else if (y == -43 && x == 8 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 14, 47, -1));
                    return true;

                }
                else if (y == -36 && x == 15 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 26, 4, -1));
                    return true;

                }
                else if (y == -35 && x == 32 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 67, 4, -1));
                    return true;

                }
                else if (y == -27 && x == 31 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(17, 56, 4, -1));
                    return true;

                }
                else if (y == -2 && x == 15 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(18, 22, 4, -1));
                    return true;

                }
                break;
            case 17:
                if (y == -38 && x == 66 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 32, 44, -1));
                    return true;

                }
                else if (y == -46 && x == 46 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 24, 53, -1));
                    return true;
                }
                else if (y == -13 && x == 2 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 6, 61, -1));
                    return true;
                }
                else if (y == -47 && x == 14 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 8, 43, -1));
                    return true;
                }
                else if (y == -4 && x == 26 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 15, 36, -1));
                    return true;
                }
                else if (y == -4 && x == 67 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 32, 35, -1));
                    return true;
                }
                else if (y == -4 && x == 56 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(16, 31, 27, -1));
                    return true;
                }
                break;
            case 18:
                if (y == -5 && x == 22 && movingTO == ORIENTATION.UP)
                {
                    // The ship tile does not change map directly: shipExit asks first, and true is
                    // returned at once while the question is still open.
                    StartCoroutine(shipExit());
                    return true;

                }
                break;
            case 19:
                if (y == -38 && x == 12 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(20, 27, 4, -1));
                    return true;

                }
                else if (y == -8 && x == 22 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(20, 7, 3, -1));
                    return true;

                }
                else if (y == -52 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    // Map 19's left edge, rows 52 and 53, meets map 24's right edge at rows 2 and
                    // 3; map 24's matching branches send back to column 0, rows 52 and 53.
                    StartCoroutine(portalEngine(24, 69, 2, -1));
                    return true;

                }
                else if (y == -53 && x == 0 && movingTO == ORIENTATION.LEFT)
                {
                    StartCoroutine(portalEngine(24, 69, 3, -1));
                    return true;

                }
                break;
            case 20:
                if (y == -4 && x == 27 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(19, 12, 38, -1));
                    return true;
                }
                else if (y == -4 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(19, 22, 8, -1));
                    return true;

                }
                break;
            case 21:
                if (y == -4 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(22, 7, 32, -1));
                    return true;
                }
                else if (y == -9 && x == 4 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(GameManager.Instance.openShop(CURRENTMAP));
                }
                break;
            case 22:
                if (y == -32 && x == 7 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(21, 7, 4, -1));
                    return true;
                }
                else if (y == -3 && x == 70 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 3, 1, -1));
                    return true;
                }
                else if (y == -14 && x == 70 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 62, 27, -1));
                    return true;
                }
                break;
            case 23:
                // The three upward tiles on row 3, at columns 22, 37 and 52, all send to the same
                // tile of map 23 itself, column 72, row 27, and moving up from that tile leaves
                // for map 22.
                if (y == -2 && x == 3 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(22, 70, 3, -1));
                    return true;
                }
                else if (y == -3 && x == 22 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 72, 27, 2));
                    return true;
                }
                else if (y == -3 && x == 37 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 72, 27, 2));
                    return true;
                }
                else if (y == -3 && x == 52 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 72, 27, 2));
                    return true;
                }
                else if (y == -27 && x == 72 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(22, 70, 3, 2));
                    return true;
                }
                else if (y == -27 && x == 62 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(22, 70, 14, 2));
                    return true;
                }
                else if (y == -32 && x == 87 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(23, 82, 4, 2));
                    return true;
                }
                else if (y == -4 && x == 82 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(23, 87, 32, 1));
                    return true;
                }
                break;
            case 24:
                if (y == -31 && x == 2 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 24, 0, -1));
                    return true;
                }
                else if (y == -31 && x == 3 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(3, 25, 0, -1));
                    return true;
                }
                else if (y == -2 && x == 69 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(19, 0, 52, -1));
                    return true;
                }
                else if (y == -3 && x == 69 && movingTO == ORIENTATION.RIGHT)
                {
                    StartCoroutine(portalEngine(19, 0, 53, -1));
                    return true;
                }
                break;
            case 28:
                if (y == -43 && x == 22 && movingTO == ORIENTATION.DOWN)
                {
                    StartCoroutine(portalEngine(29, 7, 4, -1));
                    return true;
                }
                break;
            case 29:
                if (y == -4 && x == 7 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(portalEngine(28, 22, 43, -1));
                    return true;
                }
                else if (y == -9 && x == 4 && movingTO == ORIENTATION.UP)
                {
                    StartCoroutine(GameManager.Instance.openShop(CURRENTMAP));
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Asks text 608 as a yes/no question and waits across frames, first for GameManager to show it
    /// and then for an answer. An ANSWER of -1 means no answer yet; 0 leaves the ship for map 16,
    /// and any other value runs the else branch.
    /// </summary>
    IEnumerator shipExit()
    {
        GameManager.Instance.setQuestion(GameManager.Instance.TEXTDB.getText(608));
        // Polls once per frame until ynDisplay turns true, so abletoMove changes only once the
        // question is on screen.
        while (!GameManager.Instance.ynDisplay)
        {
            yield return null;
        }
        // abletoMove is true while the answer is pending and is set false again as soon as an
        // answer arrives, before either branch runs.
        player.abletoMove = true;
        // There is no timeout: while ANSWER stays -1 this loop keeps yielding every frame.
        while (GameManager.Instance.ANSWER == -1)
        {
            yield return null;
        }
        player.abletoMove = false;
        if (GameManager.Instance.ANSWER == 0)
        {
            // Answer 0 lands on map 16 at column 15, row 2, the tile whose upward move boards map
            // 18; abletoMove is left false at this point.
            StartCoroutine(portalEngine(16, 15, 2, -1));
        }
        else
        {
            // Any answer other than 0 calls MovePlayer(1), waits a quarter of a second, and only
            // then sets abletoMove back to true.
            Input_Manager.Instance.MovePlayer(1);
            yield return new WaitForSeconds(.25f);
            player.abletoMove = true;

        }
    }
}
