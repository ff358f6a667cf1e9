/*
 * Tears down the current map and resolves the field effects of spells on the tile grid around the
 * player. destroyMap saves a few puzzle flags for map 6 from live NPC and orb state before it
 * destroys the map, background and NPC objects, so that state must be read first. The spell
 * handlers map the player's world position to grid coordinates as row = -y and column = x. They
 * ask coordinateCheck whether a neighbouring tile is occupied, then resolve the object there
 * through findTag and act on it. Fire burst and push run over several frames through coroutines,
 * while the reveal acts at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public partial class mapEngine : MonoBehaviour
{
    #region Maps
    /// <summary>
    /// Destroys the floor object at index tag in objFlr; Unity's Destroy removes it at the end of
    /// the frame, so it still exists for the rest of the current one.
    /// </summary>
    public void destroyFloor(int tag)
    {
        Destroy(objFlr[tag]);
    }


    //Safely destroys each map object
    public void destroyMap(bool portalWarp = false)
    {

        // Puzzle progress is copied into ALL_MAPS here, before the NPCs are destroyed below,
        // because it is read from the live NPC components and animators; only map 6 has such a
        // step.
        switch (CURRENTMAP)
        {
            // Setting Puzzle
            case 6:
                // An NPC still in state 0 marks its puzzle unsolved; any other state leaves the
                // saved flag as it was.
                if (objNPC[3].GetComponent<NPC>().state == 0)
                { ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] = false;
                }
                if (objNPC[6].GetComponent<NPC>().state == 0)
                {
                    ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] = false;
                }
                // The orb flags are only ever set to true here, so leaving the map with an orb off
                // does not clear a flag saved on an earlier visit.
                Animator leftOrb = objNPC[13].GetComponent<Animator>();
                Animator rightOrb = objNPC[14].GetComponent<Animator>();
                if (leftOrb.GetBool("orb"))
                {
                    ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[7] = true;
                }
                if (rightOrb.GetBool("orb"))
                {
                    ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[8] = true;
                }
                break;
        }


        clearFeral();
        battleEngine.Instance.textureMNG.clearSpells();

        //I know this can be consoldiated, I simply gave each its own function
        foreach (GameObject map in GameObject.FindGameObjectsWithTag("MAP"))
        {
            Destroy(map);
        }

        foreach (GameObject map in GameObject.FindGameObjectsWithTag("BACKGROUND"))
        {
            Destroy(map);
        }

        // NPC-tagged objects without an NPC component are left in place. Of those with one, ID 262
        // survives only a portal warp, where it is moved to world (-16, 16, 0), which is one tile
        // left and one tile up from the origin at the 16-units-per-tile scale used below.
        foreach (GameObject npc in GameObject.FindGameObjectsWithTag("NPC"))
        {
            if (npc.GetComponent<NPC>() != null)
            {
                if (npc.GetComponent<NPC>().ID != 262)
                {
                    Destroy(npc);
                }
                else
                {
                    if (portalWarp)
                    {
                        npc.transform.position = new Vector3(-16 * 1, 16 * 1, 0);
                    }
                    else
                    {
                        Destroy(npc);
                    }
                }

            }

        }
    }
    #endregion

    #region Interaction Spell Mechanics
    //When Flame SPell Cast, Activates Dusk Lamps
    public void fireBurstCast(int x, int y, PlayerManager.ORIENTATION dir)
    {
        // Wraps the coroutine so callers can cast with a plain call; the flames then play out over
        // about 0.4 seconds.
        StartCoroutine(FireBurstCast(x, y, dir));
    }
    IEnumerator FireBurstCast(int x, int y, PlayerManager.ORIENTATION dir)
    {
        // FIREBURST is shared across calls: a cast made while one is running is dropped rather
        // than queued, and the flag is cleared only at the end of the coroutine.
        if (FIREBURST)
        { yield break; }

        FIREBURST = true;
        // Each tile is 16 world units. Flames appear 0.1 s apart at one, two and three tiles out,
        // and each lasts about 0.2 s. For x=2, y=-4 facing UP they appear at world y -48, -32 and
        // -16.
        float wait = .1f;
        bool[] occupied = new bool[3];
        GameObject[] flames = new GameObject[3];
        switch(dir)
        {
            case PlayerManager.ORIENTATION.UP:
                // All three occupancy flags are taken before any flame is shown, so an object that
                // moves into the path during the burst is not lit. Grid rows run opposite to world
                // y, so a step UP subtracts one from the row -y while the flame's world y grows.
                occupied[0] = coordinateCheck(1, "UP", y * -1, x) != 0;
                occupied[1] = coordinateCheck(1, "UP", (y * -1) - 1, x) != 0;
                occupied[2] = coordinateCheck(1, "UP", (y * -1) - 2, x) != 0;
                print(occupied[2]);
                flames[0] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y + 1) * 16, 1), Quaternion.identity);
                if (occupied[0])
                {
                    // The flag in occupied[0] came from the check made from the player's own row, but
                    // the NPC lit here sits one row further, in the flame's tile.
                    getNPC(findTag("", true, (y * -1) - 1, x)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                flames[1] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y + 2) * 16, 1), Quaternion.identity);
                if (occupied[1])
                {
                    getNPC(findTag("", true, (y * -1) - 2, x)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                // The first flame is removed as the third appears, so at most two flames are on
                // screen at any moment.
                Destroy(flames[0]);
                flames[2] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y + 3) * 16, 1), Quaternion.identity);
                if (occupied[2])
                {
                    getNPC(findTag("", true, (y * -1) - 3, x)).GetComponent<NPC>().fire(false);
                }
                break;
            case PlayerManager.ORIENTATION.DOWN:
                // Mirrors the UP case: the row grows by one per step while world y shrinks, and
                // each NPC lit sits one row beyond the tile its flag was checked from.
                occupied[0] = coordinateCheck(1, "DOWN", y * -1, x) != 0;
                occupied[1] = coordinateCheck(1, "DOWN", (y * -1) + 1, x) != 0;
                occupied[2] = coordinateCheck(1, "DOWN", (y * -1) + 2, x) != 0;
                print(occupied[2]);
                flames[0] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y - 1) * 16, 1), Quaternion.identity);
                if (occupied[0])
                {
                    getNPC(findTag("", true, (y * -1) + 1, x)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                flames[1] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y - 2) * 16, 1), Quaternion.identity);
                if (occupied[1])
                {
                    getNPC(findTag("", true, (y * -1) + 2, x)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                Destroy(flames[0]);
                flames[2] = Instantiate(player.keySpellObj[0], new Vector3(x * 16, (y - 3) * 16, 1), Quaternion.identity);
                if (occupied[2])
                {
                    getNPC(findTag("", true, (y * -1) + 3, x)).GetComponent<NPC>().fire(false);
                }
                
                break;
            case PlayerManager.ORIENTATION.LEFT:
                // The horizontal cases keep the row and step the column, which moves the same way
                // as world x.
                occupied[0] = coordinateCheck(1, "LEFT", y * -1, x) != 0;
                occupied[1] = coordinateCheck(1, "LEFT", y * -1, x - 1 ) != 0;
                occupied[2] = coordinateCheck(1, "LEFT", y * -1, x - 2) != 0;
                print(occupied[2]);
                flames[0] = Instantiate(player.keySpellObj[0], new Vector3((x - 1) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[0])
                {
                    getNPC(findTag("", true, (y * -1), x - 1)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                flames[1] = Instantiate(player.keySpellObj[0], new Vector3((x - 2) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[1])
                {
                    getNPC(findTag("", true, (y * -1), x - 2)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                Destroy(flames[0]);
                flames[2] = Instantiate(player.keySpellObj[0], new Vector3((x - 3) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[2])
                {
                    getNPC(findTag("", true, (y * -1), x - 3)).GetComponent<NPC>().fire(false);
                }
                
                break;
            case PlayerManager.ORIENTATION.RIGHT:
                occupied[0] = coordinateCheck(1, "RIGHT", y * -1, x) != 0;
                occupied[1] = coordinateCheck(1, "RIGHT", y * -1, x+1) != 0;
                occupied[2] = coordinateCheck(1, "RIGHT", y * -1, x+2) != 0;
                print(occupied[2]);
                flames[0] = Instantiate(player.keySpellObj[0], new Vector3((x + 1) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[0])
                {
                    getNPC(findTag("", true, (y * -1), x + 1)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                flames[1] = Instantiate(player.keySpellObj[0], new Vector3((x + 2) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[1])
                {
                    getNPC(findTag("", true, (y * -1), x + 2)).GetComponent<NPC>().fire(false);
                }
                yield return new WaitForSeconds(wait);
                Destroy(flames[0]);
                flames[2] = Instantiate(player.keySpellObj[0], new Vector3((x + 3) * 16, y * 16, 1), Quaternion.identity);
                if (occupied[2])
                {
                    getNPC(findTag("", true, (y * -1), x + 3)).GetComponent<NPC>().fire(false);
                }
                
                break;
        }
        // The shared tail removes the second and third flames in turn, then frees FIREBURST so a
        // new cast can start.
        yield return new WaitForSeconds(wait);
        Destroy(flames[1]);
        yield return new WaitForSeconds(wait);
        Destroy(flames[2]);
        FIREBURST = false;
    }

    /// <summary>
    /// Checks the 13 tiles within two straight steps of the player's tile, including that tile, and
    /// calls objInteract with 10 on the object at each occupied one. For example, at x=5, y=-3 the
    /// player's tile is row 3, column 5, and case 4 acts on row 3, column 3.
    /// </summary>
    public void revealCast(int x, int y)
    {
        bool[] occupied = new bool[13];
        // Each check looks one step in the given direction from a neighbouring position, so the
        // tile acted on in the switch below sits one step past the coordinates passed here; for
        // example occupied[0] checks UP from row -y-1 and index 0 acts on row -y-2.
        occupied[0] = coordinateCheck(1, "UP", (y * -1) - 1, x) != 0;
        occupied[1] = coordinateCheck(1, "LEFT", (y * -1) - 1, x) != 0;
        occupied[2] = coordinateCheck(1, "UP", (y * -1) - 0, x) != 0;
        occupied[3] = coordinateCheck(1, "RIGHT", (y * -1) - 1, x) != 0;
        occupied[4] = coordinateCheck(1, "LEFT", (y * -1), x - 1) != 0;
        occupied[5] = coordinateCheck(1, "LEFT", (y * -1), x) != 0;
        occupied[6] = coordinateCheck(1, "RIGHT", (y * -1), x) != 0;
        occupied[7] = coordinateCheck(1, "RIGHT", (y * -1), x + 1) != 0;
        occupied[8] = coordinateCheck(1, "LEFT", (y * -1) + 1, x) != 0;
        occupied[9] = coordinateCheck(1, "DOWN", (y * -1) - 0, x) != 0;
        occupied[10] = coordinateCheck(1, "RIGHT", (y * -1) + 1, x) != 0;
        occupied[11] = coordinateCheck(1, "DOWN", (y * -1) + 1, x) != 0;
        // The empty direction here pairs with case 12, which acts on the player's own tile at the
        // unchanged coordinates.
        occupied[12] = coordinateCheck(1, "", (y * -1) + 0, x) != 0;
        // Tiles are handled in index order, not by distance, and several objects may be acted on
        // in one cast.
        for(int i = 0; i < 13; i++)
        {
            print("Field NUmber: " + i + " "+ occupied[i].ToString());
            if (occupied[i])
            {
                print("Object " + i);
                // The case number must match the occupied index above; reordering the checks without
                // changing the cases would act on the wrong tile.
                switch (i)
                {
                    case 0:
                        objInteract(findTag("",true, (y * -1) - 2, x),10);
                        break;
                    case 1:
                        objInteract(findTag("", true, (y * -1) - 1, x - 1), 10);
                        break;
                    case 2:
                        objInteract(findTag("", true, (y * -1) - 1, x), 10);
                        break;
                    case 3:
                        objInteract(findTag("", true, (y * -1) - 1, x + 1), 10);
                        break;
                    case 4:
                        objInteract(findTag("", true, (y * -1), x - 2), 10);
                        break;
                    case 5:
                        objInteract(findTag("", true, (y * -1), x - 1), 10);
                        break;
                    case 6:
                        print("YX: " + (y * -1) + " " + (x + 1));
                        objInteract(findTag("", true, (y * -1), x + 1), 10);
                        break;
                    case 7:
                        objInteract(findTag("", true, (y * -1), x + 2), 10);
                        break;
                    case 8:
                        objInteract(findTag("", true, (y * -1) + 1, x - 1), 10);
                        break;
                    case 9:
                        objInteract(findTag("", true, (y * -1) + 1, x), 10);
                        break;
                    case 10:
                        objInteract(findTag("", true, (y * -1) + 1, x + 1), 10);
                        break;
                    case 11:
                        objInteract(findTag("", true, (y * -1) + 2, x), 10);
                        break;
                    case 12:
                        objInteract(findTag("", true, (y * -1) + 0, x), 10);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns true whenever the auto-checked object's ID is in the pushable list, whether or not a
    /// push happens, so the caller sees the interaction as handled. Any other ID returns false and
    /// nothing is done.
    /// </summary>
    public bool pushCheck()
    {
        // The IDs are boxed into an ArrayList; Contains compares with Equals, so the boxed int
        // from autoCheck matches by value.
        ArrayList pushableIDs = new ArrayList();
        pushableIDs.Add(257);
        pushableIDs.Add(258);
        pushableIDs.Add(273);
        pushableIDs.Add(302);
        pushableIDs.Add(316);
        if (pushableIDs.Contains(mapEngine.Instance.autoCheck()))
        {
            // Pushing needs equipped spell 1; otherwise text 604 from the text database is shown.
            // autoCheck is called a second time for the ID, and the push is always passed UP along
            // with the tag found in that direction.
            if (player.equippedSpell == 1)
            {
                pushMechanics(mapEngine.Instance.autoCheck(), mapEngine.Instance.findTag("UP", false, 0, 0), PlayerManager.ORIENTATION.UP);
            }
            else
            {
                GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(604), false);
            }
            return true;
        }

        return false;
    }
    public void pushMechanics(int ID, int tag, PlayerManager.ORIENTATION direction)
    {
        // Runs PushMechanics as a coroutine so the push can span frames; this call returns before
        // the push finishes.
        StartCoroutine(PushMechanics(ID, tag, direction)); 
    }
    #endregion
}
