/*
 * Controls one object placed on the tile map: interaction, state toggles, tile-by-tile walking,
 * and ID-specific props such as spotlights, a cannon, ice blocks, a circling fire block, chests
 * and chasing creatures. Cells come from the transform as column x/16 and row -(y/16). Moves and
 * removals rewrite the occupant layer through mapEngine.CoordinateMod so that other movers see
 * them. A public move call starts a direction coroutine; it checks ableToMove against the ID's
 * terrain list, carries the occupant value to the next cell, and then waits on moveFunction, the
 * tween that owns the moving flag. Chasers plan a route with findPath and plan again whenever the
 * player's cell changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Almost every behaviour branches on ID, so changing ID at runtime changes the terrain rule and
/// what fire, cyclone and specialAction do with the object; meltIce and Cyclone both do this. Awake
/// reads ID once. Unity runs Awake during Instantiate, before the caller can assign fields, so the
/// fire block and chaser coroutines start only if ID is already set on the prefab or scene object.
/// </summary>
public class NPC : MonoBehaviour {
    public string name;
    public int ID;
    /// <summary>
    /// A per-object value passed to specialAction and read by several props. Spotlights and chests
    /// use 1 for lit or opened and 0 otherwise, and fireBlock uses 0 versus any other value to pick
    /// its circling order. statechange can push it to any integer, negative values included.
    /// </summary>
    public int state;
    /// <summary>
    /// 1D map indices from coordinate2Dto1D(row, column), used only by the chasers. playerCoord
    /// holds the player's cell from the last planning. Each step compares it with the live player
    /// cell to decide whether to plan again.
    /// </summary>
    private int playerCoord;
    private int selfCoord;
    /// <summary>
    /// The key passed to specialAction and to mapEngine.getNPC. destroy removes whatever object
    /// getNPC(tag) returns, so a wrong tag destroys a different object.
    /// </summary>
    public int tag;
    public bool destroyAfterchat;
    /// <summary>
    /// statechange is a no-op unless this is true; offon and direct writes to state ignore it.
    /// </summary>
    public bool changeable;
    /// <summary>
    /// moving is true only while a moveFunction tween runs. MOVING covers a whole direction
    /// coroutine, including its per-step delays and the final 0.025 s. Any direction request that
    /// arrives while MOVING is set exits without doing anything.
    /// </summary>
    private bool moving;
    public bool MOVING;
    public bool hidden;
    /// <summary>
    /// Set only by lockMovement and never cleared here. Once set, every direction coroutine exits
    /// at its start, and ableToMove also reports false for ID 273.
    /// </summary>
    private bool cantMoveAgain;
    /// <summary>
    /// Cached in Awake from this object's own SpriteRenderer. Used to hide objects whose IDs are
    /// not in offsetNPC.
    /// </summary>
    private Renderer selfSprite;
    /// <summary>
    /// Seconds one tile step takes in moveFunction for the four direction moves. Chasers use speed
    /// instead.
    /// </summary>
    private float walkSpeed = 0.25f;
    /// <summary>
    /// Re-entry guards for the cannon, Cyclone and fireBlock coroutines. CANNON and FIREBLOCK are
    /// never reset, and CYCLONE is reset before Cyclone returns.
    /// </summary>
    private bool CANNON;
    private bool CYCLONE;
    private bool FIREBLOCK;
    /// <summary>
    /// Layer-0 terrain values that ID 100 may enter, matched with Contains, so order and the
    /// duplicate-free layout carry no meaning. It holds the same values as passableTerrain except
    /// 2.
    /// </summary>
    private int[] boulder_passableTerrain = {
        0,  6,  7,  8, 12,
       16, 17, 22, 23, 24,
       25, 32, 33, 48, 49,
       51, 63, 65, 67, 69,
       71, 83, 97, 98, 99,
      100, 114, 115, 116,
      130, 129, 131, 132,
      147, 164, 232, 233,
      248, 249
    };
    /// <summary>
    /// Terrain list for IDs 265, 266, 283, 284 and 316. It contains every value of passableTerrain
    /// plus several extra values, so these IDs can walk more tiles than the default.
    /// </summary>
    private int[] npc_passableTerrain = {
        0,  2,  6,  7,  8, 12,
       16, 17, 22, 23, 24,
       25, 32, 33, 48, 49,
       51, 58, 63, 65, 67,
       69, 71, 78, 79, 83,
       97, 98, 99, 100,113, 114, 115,116,
      129, 130, 131, 132,
      147, 161, 164,
      184,185,186,188,189,
      200, 202,204,205,
      216, 217,218,
      232, 233,
      248, 249
    };
    /// <summary>
    /// Default terrain list for every ID not named in terrainRule.
    /// </summary>
    private int[] passableTerrain = {
        0,  2,  6,  7,  8, 12,
       16, 17, 22, 23, 24,
       25, 32, 33, 48, 49,
       51, 63, 65, 67, 69,
       71, 83, 97, 98, 99,
      100, 114, 115, 116,
      129, 130, 131, 132,
      147,
      164,
      232, 233,
      248, 249
    };
    /// <summary>
    /// IDs whose Animator and SpriteRenderer are looked up with GetComponentInChildren rather than
    /// read from this object directly. Animation, Cyclone and destroy all branch on this list.
    /// </summary>
    private int[] offsetNPC = {
        265, 268, 269, 270, 271, 272, 278, 281, 283, 284, 288, 291, 305, 307, 308, 309, 310, 311, 314
    };
    /// <summary>
    /// Chaser settings. ticks is the step budget FeralMov spends before the creature leaves. speed
    /// is the seconds per tile passed to moveFunction, so a smaller value is faster. setFeral
    /// overwrites both for some difficulties.
    /// </summary>
    private int ticks = 30;
    private float speed = 0.65f;
    /// <summary>
    /// The route from the chaser's next cell to the target cell. The start cell is excluded.
    /// RetracePath replaces the list whole, and the movers remove entries from the front.
    /// </summary>
    private List<Node> feralPath = new List<Node>();

    /// <summary>
    /// Entry point when the player interacts. For most IDs it hands ID, state and tag to
    /// GameManager.specialAction as a coroutine started on this object, so the coroutine stops if
    /// this object is destroyed or disabled.
    /// </summary>
    public void interact() {
        switch (ID) {
            // ID 275 opens itself as a chest, and only when the player faces DOWN; facing any
            // other way does nothing.
            case 275:
                if (GameManager.Instance.player.playerDirection == PlayerManager.ORIENTATION.DOWN)
                    openChest();
                break;
            // ID 280 has the same DOWN-only gate but runs specialAction instead of opening a
            // chest.
            case 280:
                if (GameManager.Instance.player.playerDirection == PlayerManager.ORIENTATION.DOWN)
                    StartCoroutine(GameManager.Instance.specialAction(ID, state, tag));
                break;
            default:
                StartCoroutine(GameManager.Instance.specialAction(ID, state, tag));
                break;
        }
    }
    public int getTag() {
        return tag;
    }

    /// <summary>
    /// Copies mapEngine.npcTag at the moment of the call. It has to run before anything keyed on
    /// tag, such as destroy or specialAction, if the map engine assigns tags after spawning.
    /// </summary>
    public void setTag() {
        tag = mapEngine.Instance.npcTag;
    }

    /// <summary>
    /// Flips only the SpriteRenderer on this object itself. For offsetNPC IDs the visible sprite
    /// lives on a child, so this toggle may not change what is seen.
    /// </summary>
    public void spriteToggle() {
        if (GetComponent<SpriteRenderer>().enabled)
            GetComponent<SpriteRenderer>().enabled = false;
        else
            GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Any nonzero state, including 2 or -1, becomes 0, and 0 becomes 1.
    /// </summary>
    public void offon() {
        if (state == 0)
            state = 1;
        else
            state = 0;
    }

    /// <summary>
    /// With add false it simply decrements, so state can go below zero. The ID 259 special case
    /// only triggers on an increment.
    /// </summary>
    public void statechange(bool add = true) {
        if (changeable) {
            if (add) {
                state++;
                // For ID 259, an increment that lands on 0 (state was -1) instead sets state to 1.
                // It then sets the orb animation, re-checks map conditions, removes item 19 and
                // plays effect 31. Example: -1 → 0 → forced to 1. From any other state the
                // increment passes through unchanged.
                if(ID == 259 && state == 0) {
                    state = 1;
                    GetComponent<Animator>().SetBool("orb", true);
                    mapEngine.Instance.checkMapCondition();
                    GameManager.Instance.removeItem(19);
                    SoundEngine.Instance.playEffect(31);
                }
            } else
                state--;
        }
    }

    /// <summary>
    /// Turns the sprite back on before running the special action. The only case that keeps a
    /// hidden sprite hidden is ID 123 on a map other than 0. specialAction runs in every case.
    /// </summary>
    public void stepActivator() {
        if (mapEngine.Instance.CURRENTMAP == 0 || ID != 123)
            if (!GetComponent<SpriteRenderer>().enabled)
                GetComponent<SpriteRenderer>().enabled = true;

        StartCoroutine(GameManager.Instance.specialAction(ID, state, tag));
    }

    /// <summary>
    /// Picks the terrain list used by ableToMove. The ID is read on every call, so an ice block
    /// that changes between 315 and 316 switches lists at once.
    /// </summary>
    private int[] terrainRule() {
        switch (ID) {
            case 100: //BOULDER
                return boulder_passableTerrain;
            case 265:
            case 266:
            case 283:
            case 284:
            case 316: // ICE NPC

                return npc_passableTerrain;
            default:
                return passableTerrain;
        }
    }

    /// <summary>
    /// Drives the walk and talk blend parameters. Codes 1–4 set the x/y pair and codes 5 and 6 set
    /// the talking bool. For offsetNPC IDs the Animator found in the children replaces the one on
    /// this object.
    /// </summary>
    public void Animation(int parameter) {
        Animator a = GetComponent<Animator>();
        if (offsetNPC.Contains(ID))
            a = GetComponentInChildren<Animator>();

        // Objects without an Animator ignore every animation request, so movement still works for
        // them.
        if (a == null)
            return;

        // Any parameter other than 1 to 6 changes nothing.
        switch (parameter) {
            //DIRECTIONS
            case 1: //DOWN
                a.SetFloat("y", -1);
                a.SetFloat("x", 0);
                break;
            case 2: //UP
                a.SetFloat("y", 1);
                a.SetFloat("x", 0);
                break;
            case 3: //LEFT
                a.SetFloat("y", 0);
                a.SetFloat("x", -1);
                break;
            case 4: //RIGHT
                a.SetFloat("y", 0);
                a.SetFloat("x", 1);
                break;
            case 5: //TALKING ACTIVE
                a.SetBool("talking", true);
                break;
            case 6: //TALKING DISABLE
                a.SetBool("talking", false);
                break;
        }
    }

    /// <summary>
    /// Gives the NPC the animation code that the opposite-direction move coroutine uses. When the
    /// player faces UP it gets code 2, which movedown plays. When the player faces LEFT it gets
    /// code 4, which moveright plays.
    /// </summary>
    public void facePlayer() {
        switch (GameManager.Instance.player.playerDirection) {
            case PlayerManager.ORIENTATION.UP:
                Animation(2);
                break;
            case PlayerManager.ORIENTATION.DOWN:
                Animation(1);
                break;
            case PlayerManager.ORIENTATION.LEFT:
                Animation(4);
                break;
            case PlayerManager.ORIENTATION.RIGHT:
                Animation(3);
                break;
        }
    }

    /// <summary>
    /// Tweens by a pixel offset without touching the occupant grid. Note the (Y, X) argument order.
    /// The target rebuilds the current position as tileSize times grid position and adds the
    /// offset; with a tileSize of 16, a call with Y = 8 and X = 0 moves the object 8 units up from
    /// where it stands.
    /// </summary>
    public void npcMoveOffset(int Y, int X, float time) {
        float grid_posX = transform.position.x / 16f;
        // The row is made positive here and made negative again in the target, so the y sign
        // round-trips.
        float grid_posY = (transform.position.y / 16f) * -1;
        print(grid_posX + "  " + grid_posY);
        // This goes through moveFunction, so the moving flag is set and a direction coroutine
        // started meanwhile skips its step.
        StartCoroutine(moveFunction(this.transform.position, new Vector3((mapEngine.Instance.tileSize * grid_posX) + X, ((mapEngine.Instance.tileSize * grid_posY) * -1) + Y), time));
    }

    /// <summary>
    /// Clears the occupant at the old cell (sign-flipped row, as elsewhere), then writes this ID at
    /// the target cell. coordY may be given with either sign, as CoordinateMod takes it; the
    /// transform's y is the row times -16, so sprite and grid agree.
    /// </summary>
    public void transportNPC(int coordY, int coordX) {
        int ppx = (int)transform.position.x / 16;
        int ppy = ((int)transform.position.y / 16) * -1;
        mapEngine.Instance.CoordinateMod(true, ppy, ppx, 0, 1);
        transform.position = new Vector3(coordX * 16, Mathf.Abs(coordY) * -16, 0);
        mapEngine.Instance.CoordinateMod(true, coordY, coordX, ID);
    }

    /// <summary>
    /// Each wrapper returns at once. The walk happens in a coroutine on this object, and a call
    /// made while another walk holds MOVING is dropped rather than queued.
    /// </summary>
    public void moveUP(int Count = 1, float delay = 0) {
        StartCoroutine(moveup(Count, delay));
    }
    public void moveDOWN(int Count = 1, float delay = 0) {
        StartCoroutine(movedown(Count, delay));
    }
    public void moveLEFT(int Count = 1, float delay = 0) {
        StartCoroutine(moveleft(Count, delay));
    }
    public void moveRIGHT(int Count = 1, float delay = 0) {
        StartCoroutine(moveright(Count, delay));
    }

    /// <summary>
    /// Walks Count tiles upward, trying one tile per loop pass. The other three direction
    /// coroutines follow the same pattern and differ only in animation code and the axis they
    /// change.
    /// </summary>
    private IEnumerator moveup(int Count = 1, float delay = 0) {
        if (MOVING)
            yield break;

        if (cantMoveAgain)
            yield break;

        // Claimed before the first step and released only after the final 0.025 s wait. Releasing
        // it earlier would let a second walk start while this one's last tween runs.
        MOVING = true;
        int count = Count;
        while (true) {
            Animation(1);
            // A tween already running from npcMoveOffset or a chaser step makes this pass skip the
            // move. The pass still counts against Count.
            if (!moving) {
                int ppx = (int)transform.position.x / 16;
                int ppy = ((int)transform.position.y / 16) * -1;
                if (ableToMove("UP")) {
                    // The occupant value is read before its cell is cleared, so whatever this cell
                    // recorded, usually this object's ID, is carried to the new cell unchanged.
                    int occupant = mapEngine.Instance.coordinateCheck(1, "", ppy, ppx);
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, 0, 1);
                    // Rows grow downward (y = -16 × row), so moving up lowers the row index.
                    ppy--;
                    StartCoroutine(moveFunction(transform.position, new Vector3(mapEngine.Instance.tileSize * ppx, mapEngine.Instance.tileSize * ppy * -1), walkSpeed));
                    // The destination is claimed as soon as the tween starts, not when it ends, so
                    // another mover checking ableToMove during the quarter second already sees the
                    // cell as occupied.
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, occupant, 1, true);
                }
            }
            // Runs once per pass, whether or not a step was taken; revealCast runs it a second
            // time after the tween.
            mapEngine.Instance.checkMapCondition();
            while (moving)
                yield return null;

            // A blocked pass still uses one count, and the loop always runs at least once.
            // Example: Count 3, delay 0.1, path clear gives three steps with two 0.1 s pauses.
            // Count 0 still makes one attempt, because the check comes after the decrement.
            count--;
            revealCast();
            if (count <= 0)
                break;
            // The delay sits between steps only, never after the last one.
            yield return new WaitForSeconds(delay);
        }

        // A short pause before MOVING clears, so a scripted chain of move calls cannot start the
        // next walk on the same frame the tween snaps into place.
        yield return new WaitForSeconds(0.025f);
        MOVING = false;
    }

    /// <summary>
    /// Mirror of moveup: animation code 2 and the row index rises by one per step.
    /// </summary>
    private IEnumerator movedown(int Count = 1, float delay = 0) {
        if (MOVING)
            yield break;

        if (cantMoveAgain)
            yield break;

        MOVING = true;
        int count = Count;
        while (true) {
            Animation(2);
            if (!moving) {
                int ppx = (int)transform.position.x / 16;
                int ppy = ((int)transform.position.y / 16) * -1;
                if (ableToMove("DOWN")) {
                    int occupant = mapEngine.Instance.coordinateCheck(1, "", ppy, ppx);
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, 0, 1);
                    ppy++;
                    StartCoroutine(moveFunction(transform.position, new Vector3(mapEngine.Instance.tileSize * ppx, mapEngine.Instance.tileSize * ppy * -1), walkSpeed));
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, occupant, 1, true);
                }
            }
            mapEngine.Instance.checkMapCondition();
            while (moving)
                yield return null;

            count--;
            revealCast();
            if (count <= 0)
                break;
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(0.025f);
        MOVING = false;
    }

    /// <summary>
    /// Mirror of moveup: animation code 3 and the column index falls by one per step.
    /// </summary>
    private IEnumerator moveleft(int Count = 1, float delay = 0) {
        if (MOVING)
            yield break;

        if (cantMoveAgain)
            yield break;
        MOVING = true;
        int count = Count;
        while (true) {
            Animation(3);
            if (!moving) {
                int ppx = (int)transform.position.x / 16;
                int ppy = ((int)transform.position.y / 16) * -1;
                if (ableToMove("LEFT")) {
                    int occupant = mapEngine.Instance.coordinateCheck(1, "", ppy, ppx);
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, 0, 1);
                    ppx--;
                    StartCoroutine(moveFunction(transform.position, new Vector3(mapEngine.Instance.tileSize * ppx, mapEngine.Instance.tileSize * ppy * -1), walkSpeed));
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, occupant, 1, true);
                }
            }
            mapEngine.Instance.checkMapCondition();
            while (moving)
                yield return null;

            count--;
            revealCast();
            if (count <= 0)
                break;
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(0.025f);
        MOVING = false;
    }

    /// <summary>
    /// Mirror of moveup: animation code 4 and the column index rises by one per step.
    /// </summary>
    private IEnumerator moveright(int Count = 1, float delay = 0) {
        if (MOVING)
            yield break;
        if (cantMoveAgain)
            yield break;

        MOVING = true;
        int count = Count;
        while (true) {
            Animation(4);
            if (!moving) {
                int ppx = (int)transform.position.x / 16;
                int ppy = ((int)transform.position.y / 16) * -1;
                if (ableToMove("RIGHT")) {
                    int occupant = mapEngine.Instance.coordinateCheck(1, "", ppy, ppx);
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, 0, 1);
                    ppx++;
                    StartCoroutine(moveFunction(transform.position, new Vector3(mapEngine.Instance.tileSize * ppx, mapEngine.Instance.tileSize * ppy * -1), walkSpeed));
                    mapEngine.Instance.CoordinateMod(true, ppy, ppx, occupant, 1, true);
                }
            }
            mapEngine.Instance.checkMapCondition();
            while (moving)
                yield return null;

            count--;
            revealCast();
            if (count <= 0)
                break;
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(0.025f);
        MOVING = false;
    }

    /// <summary>
    /// True only when the neighbouring cell in DIRECTION has a layer-0 value in terrainRule's list
    /// and a layer-1 value of 0. Both lookups go through coordinateCheck with the same direction
    /// string, and any string other than the four names returns false.
    /// </summary>
    public bool ableToMove(string DIRECTION) {
        int npcX = (int)transform.position.x / 16;
        // The cast to int happens before the division, and integer division truncates toward zero.
        // At y = -40 mid-tween this gives -40/16 = -2, so row 2, even though the object is heading
        // for row 3.
        int npcY = ((int)transform.position.y / 16) * -1;
        // Only ID 273 treats the lock as a block here. For other IDs the lock stops the move
        // coroutines but not this check.
        if (ID == 273 && cantMoveAgain) //cantmove is for the rotating spotlight npcs, they should never move anyways
            return false;

        switch (DIRECTION) {
            case "UP":
                // The four direction cases are identical. Only the string passed to
                // coordinateCheck selects which neighbour is read.
                if (terrainRule().Contains(mapEngine.Instance.coordinateCheck(0, DIRECTION, npcY, npcX)) && mapEngine.Instance.coordinateCheck(1, DIRECTION, npcY, npcX) == 0)
                    return true;
                break;
            case "DOWN":
                if (terrainRule().Contains(mapEngine.Instance.coordinateCheck(0, DIRECTION, npcY, npcX)) && mapEngine.Instance.coordinateCheck(1, DIRECTION, npcY, npcX) == 0)
                    return true;
                break;
            case "LEFT":
                if (terrainRule().Contains(mapEngine.Instance.coordinateCheck(0, DIRECTION, npcY, npcX)) && mapEngine.Instance.coordinateCheck(1, DIRECTION, npcY, npcX) == 0)
                    return true;
                break;
            case "RIGHT":
                if (terrainRule().Contains(mapEngine.Instance.coordinateCheck(0, DIRECTION, npcY, npcX)) && mapEngine.Instance.coordinateCheck(1, DIRECTION, npcY, npcX) == 0)
                    return true;
                break;
            default:
                return false;
        }
        return false;
    }

    public void lockMovement() {
        cantMoveAgain = true;
    }

    /// <summary>
    /// Spotlights (273, 274) light only once until extinguished: state becomes 1 and the child
    /// named "spotlight" is shown. fromMapBuild true skips revealCast. ID 304 fires the cannon and
    /// ID 316 melts.
    /// </summary>
    public void fire(bool fromMapBuild = false) {
        switch (ID) {
            case 273: //spotlight fire
            case 274:
                Animator a = GetComponent<Animator>();
                if (!a.GetBool("lit")) {
                    state = 1;
                    a.SetBool("lit", true);
                    this.transform.Find("spotlight").gameObject.SetActive(true);

                    // Besides skipping mapEngine.revealCast, this also skips the checkMapCondition
                    // call that revealCast makes, so lighting during map building triggers no map
                    // condition.
                    if (!fromMapBuild)
                        revealCast();
                }
                break;
            case 304: //cannon fire
                StartCoroutine(cannon());
                break;
            case 316:
                meltIce();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns ID 316 into 315 and takes the sprite from mapEngine.NPC[58]. Cyclone reverses this
    /// with NPC[59], and the new ID is written into the occupant layer so grid reads match the
    /// sprite.
    /// </summary>
    private void meltIce() {
        int ppx = (int)transform.position.x / 16;
        // This y is not negated here; the negation is applied inside the CoordinateMod call
        // instead.
        int ppy = (int)transform.position.y / 16;
        ID = 315;
        GetComponent<SpriteRenderer>().sprite = mapEngine.Instance.NPC[58].GetComponent<SpriteRenderer>().sprite;
        mapEngine.Instance.CoordinateMod(true, ppy * -1, ppx, ID);
    }

    /// <summary>
    /// The CANNON flag blocks a second shot while one is playing. It is never cleared, so each
    /// object fires once.
    /// </summary>
    private IEnumerator cannon() {
        if (CANNON)
            yield break;
        CANNON = true;
        int ppx = (int)transform.position.x / 16;
        int ppy = ((int)transform.position.y / 16) * -1;
        GameObject[] obj = new GameObject[5];
        // flipX picks the firing side. The flipped branch aims at columns ppx-4 to ppx-6 and the
        // other branch at ppx+4 to ppx+6.
        if (GetComponent<SpriteRenderer>().flipX) {
            //CAMERA MOVEMENT
            StartCoroutine(GameManager.Instance.player.customCameraScroll(ppx - 3, ppy * -1, 1));
            yield return new WaitForSeconds(1);

            battleEngine.Instance.textureMNG.cameraShake(2);
            // Muzzle effect placed 8 units beside the barrel and 6 up, shown for a quarter second.
            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[28], new Vector3(transform.position.x - 8, transform.position.y + 6), Quaternion.identity);
            yield return new WaitForSeconds(0.25f);
            Destroy(obj[0]);

            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[27], new Vector3(transform.position.x - 10, transform.position.y + 6), Quaternion.identity);
            SoundEngine.Instance.playEffect(27);
            // The shell moves 2 units sideways each frame for 35 frames, 70 units in all. It rises
            // 2 units on frames 0–7 and drops 2 on frames 28–34, so it ends 16 − 14 = 2 units
            // above where it started.
            for (int i = 0; i < 35; i++) {
                obj[0].transform.position += new Vector3(-2, 0);
                if (i < 8)
                    obj[0].transform.position += new Vector3(0, 2);
                if (i > 27)
                    obj[0].transform.position -= new Vector3(0, 2);
                yield return null;
            }

            battleEngine.Instance.textureMNG.cameraShake(2);
            // Clears and rebuilds a 3×3 block, rows ppy-1 to ppy+1 and columns ppx-6 to ppx-4,
            // with floor 164. Value 164 is in all three terrain lists, so the rebuilt cells are
            // passable under every rule here.
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx - 4));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx - 4));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx - 4));

            Destroy(obj[0]);
            // Four debris pieces start in a plus shape around the centre cell (ppx-5, ppy). They
            // spread at -2, -1, +1 and +2 units per frame, and only four of the five array slots
            // are filled.
            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx - 6) * 16, (ppy) * -16), Quaternion.identity);
            obj[1] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx - 5) * 16, (ppy - 1) * -16), Quaternion.identity);
            obj[2] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx - 5) * 16, (ppy + 1) * -16), Quaternion.identity);
            obj[3] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx - 4) * 16, (ppy) * -16), Quaternion.identity);

            SoundEngine.Instance.playEffect(16);
            // For 32 frames the pieces drift, rise 2 units per frame during frames 0–7, and vanish
            // on every frame where i % 4 == 0, which is 8 of the 32, so they flicker.
            for (int i = 0; i < 32; i++) {
                obj[0].transform.position += new Vector3(-2, 0);
                obj[1].transform.position += new Vector3(-1, 0);
                obj[2].transform.position += new Vector3(1, 0);
                obj[3].transform.position += new Vector3(2, 0);
                if (i < 8) {
                    obj[0].transform.position += new Vector3(0, 2);
                    obj[1].transform.position += new Vector3(0, 2);
                    obj[2].transform.position += new Vector3(0, 2);
                    obj[3].transform.position += new Vector3(0, 2);
                }
                if (i % 4 == 0) {
                    obj[0].GetComponent<SpriteRenderer>().enabled = false;
                    obj[1].GetComponent<SpriteRenderer>().enabled = false;
                    obj[2].GetComponent<SpriteRenderer>().enabled = false;
                    obj[3].GetComponent<SpriteRenderer>().enabled = false;
                } else {
                    obj[0].GetComponent<SpriteRenderer>().enabled = true;
                    obj[1].GetComponent<SpriteRenderer>().enabled = true;
                    obj[2].GetComponent<SpriteRenderer>().enabled = true;
                    obj[3].GetComponent<SpriteRenderer>().enabled = true;
                }
                yield return null;
            }

            foreach (GameObject _o in obj) 
                Destroy(_o);

            // Returns the camera to the player's cell after the blast, then waits the same one
            // second the outward scroll took.
            StartCoroutine(GameManager.Instance.player.customCameraScroll(GameManager.Instance.player.ppx, GameManager.Instance.player.ppy, 1));
            yield return new WaitForSeconds(1);


        } else {

            //CAMERA MOVEMENT
            StartCoroutine(GameManager.Instance.player.customCameraScroll(ppx + 3, ppy * -1, 1));
            yield return new WaitForSeconds(1);

            // Same sequence as the flipped branch, mirrored to the right. The debris loop keeps
            // the same sideways signs, and the blast plays effect 27 where the flipped side plays
            // 16.
            battleEngine.Instance.textureMNG.cameraShake(2);
            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[28], new Vector3(transform.position.x + 8, transform.position.y + 6), Quaternion.identity);
            yield return new WaitForSeconds(0.25f);
            Destroy(obj[0]);

            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[27], new Vector3(transform.position.x + 10, transform.position.y + 6), Quaternion.identity);
            SoundEngine.Instance.playEffect(27);
            for (int i = 0; i < 35; i++) {
                obj[0].transform.position += new Vector3(2, 0);
                if (i < 8)
                    obj[0].transform.position += new Vector3(0, 2);
                if (i > 27)
                    obj[0].transform.position -= new Vector3(0, 2);
                yield return null;
            }

            battleEngine.Instance.textureMNG.cameraShake(2);
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy - 1, ppx + 4));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy, ppx + 4));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 6));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 6));

            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 5));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 5));
            mapEngine.Instance.destroyFloor(mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 4));
            mapEngine.Instance.buildFloor(164, mapEngine.Instance.coordinate2Dto1D(ppy + 1, ppx + 4));

            Destroy(obj[0]);
            obj[0] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx + 6) * 16, (ppy) * -16), Quaternion.identity);
            obj[1] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx + 5) * 16, (ppy - 1) * -16), Quaternion.identity);
            obj[2] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx + 5) * 16, (ppy + 1) * -16), Quaternion.identity);
            obj[3] = Instantiate(battleEngine.Instance.textureMNG.battleSpells[29], new Vector3((ppx + 4) * 16, (ppy) * -16), Quaternion.identity);

            SoundEngine.Instance.playEffect(27);
            for (int i = 0; i < 32; i++) {
                obj[0].transform.position += new Vector3(-2, 0);
                obj[1].transform.position += new Vector3(-1, 0);
                obj[2].transform.position += new Vector3(1, 0);
                obj[3].transform.position += new Vector3(2, 0);
                if (i < 8) {
                    obj[0].transform.position += new Vector3(0, 2);
                    obj[1].transform.position += new Vector3(0, 2);
                    obj[2].transform.position += new Vector3(0, 2);
                    obj[3].transform.position += new Vector3(0, 2);
                }
                if (i % 4 == 0) {
                    obj[0].GetComponent<SpriteRenderer>().enabled = false;
                    obj[1].GetComponent<SpriteRenderer>().enabled = false;
                    obj[2].GetComponent<SpriteRenderer>().enabled = false;
                    obj[3].GetComponent<SpriteRenderer>().enabled = false;
                } else {
                    obj[0].GetComponent<SpriteRenderer>().enabled = true;
                    obj[1].GetComponent<SpriteRenderer>().enabled = true;
                    obj[2].GetComponent<SpriteRenderer>().enabled = true;
                    obj[3].GetComponent<SpriteRenderer>().enabled = true;
                }
                yield return null;
            }

            foreach (GameObject _o in obj)
                Destroy(_o);

            StartCoroutine(GameManager.Instance.player.customCameraScroll(GameManager.Instance.player.ppx, GameManager.Instance.player.ppy, 1));
            yield return new WaitForSeconds(1);
        }
        Destroy(obj[0]);
        yield return null;
    }

    /// <summary>
    /// Only IDs 273, 274, 301 and 315 react to a cyclone; any other ID just prints and returns.
    /// </summary>
    public void cyclone(PlayerManager.ORIENTATION dir) {
        print("cyclone");
        print("ID:" + ID);
        if (new int[] { 273, 274, 301, 315 }.Contains(ID))
            StartCoroutine(Cyclone(dir));
    }

    /// <summary>
    /// No yield comes before its end, so the whole body runs inside the StartCoroutine call. The
    /// CYCLONE flag therefore only blocks a nested call made during that same run.
    /// </summary>
    private IEnumerator Cyclone(PlayerManager.ORIENTATION dir) {
        if (CYCLONE)
            yield break;

        print("cyclon1e");
        CYCLONE = true;
        int ppx = (int)transform.position.x / 16;
        // Unlike the move code, this y is not negated, so fireBurstCast receives the negative row,
        // and the CoordinateMod calls below negate it themselves.
        int ppy = (int)transform.position.y / 16;
        switch (ID) {
            case 273: //spotlight fire
            case 274:
                // An unlit spotlight must clear the guard before leaving, or every later cyclone
                // on it would be ignored.
                if (!GetComponent<Animator>().GetBool("lit")) {
                    CYCLONE = false;
                    yield break;
                }

                mapEngine.Instance.fireBurstCast(ppx, ppy, dir);
                break;
            case 301:
                // ID 301 leaves the occupant layer and is hidden, but the object is not destroyed
                // and its ID is unchanged.
                mapEngine.Instance.CoordinateMod(true, ppy * -1, ppx, 0, 1);
                if (offsetNPC.Contains(ID))
                    GetComponentInChildren<SpriteRenderer>().enabled = false;
                else
                    selfSprite.enabled = false;
                break;
            case 315:
                // Turns 315 into 316 and uses the NPC[59] sprite; meltIce performs the reverse.
                ID = 316;
                GetComponent<SpriteRenderer>().sprite = mapEngine.Instance.NPC[59].GetComponent<SpriteRenderer>().sprite;
                mapEngine.Instance.CoordinateMod(true, ppy * -1, ppx, ID);
                break;
            default:
                break;
        }
        mapEngine.Instance.checkMapCondition();
        CYCLONE = false;
        yield break;
    }

    /// <summary>
    /// Opens a chest at most once while state is 1. The reward is chosen by the current map and the
    /// player's grid cell, not by the chest's own position, so each map case tests the player's
    /// gridY and gridX.
    /// </summary>
    public void openChest(bool playerOpened = true) {
        Animator a = GetComponent<Animator>();
        if (state != 1) {
            state = 1;
            a.SetBool("open", true);
            // With playerOpened false the chest is only shown as open, with no sound and no
            // reward, and it stays in state 1.
            if(playerOpened)
                SoundEngine.Instance.playEffect(31);
            else
                return;
        } else
            return;

        // fullCategory stays -1 on success. If the inventory is full it holds the category that
        // lacked room: 0 key item, 1 item, 2 crafting, 3 weapon. A 'break' inside an if leaves the
        // whole map switch.
        int fullCategory = -1;
        // Cells are tested in turn, and a break taken after a reward in some cases (maps 15, 16,
        // 27 and 28) only stops the remaining tests sooner. Money rewards never check capacity.
        switch (mapEngine.Instance.CURRENTMAP) {
            case 5: //HOUSE 5
                // Each item reward follows the same order: check canCarry for its category, solve
                // that puzzle slot, show the message, then add the item. A failed check stops
                // before any of these takes effect.
                if (GameManager.Instance.player.gridY == 6 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 5);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(1).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(1);
                }

                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 6);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(0).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(0);
                }
                break;
            case 6: //HOUSE 6
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19).getName(), GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                }
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 2);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19).getName(), GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                }

                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 2) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 3);
                    battleEngine.Instance.textureMNG.GameMessage("10 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 10;
                }
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 2) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 4);
                    battleEngine.Instance.textureMNG.GameMessage("10 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 10;
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 1) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 5);
                    battleEngine.Instance.textureMNG.GameMessage("5 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 5;
                }
                break;
            case 9: //HOUSE 9
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(0).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(0);
                }
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 3) {
                    if (!GameManager.Instance.canCarry(2)) {
                        fullCategory = 2;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(2).getName(), GameManager.Instance.TEXTDB.getText(315), 0);
                    GameManager.Instance.addItem(2);
                }
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 5) {
                    if (!GameManager.Instance.canCarry(3)) {
                        fullCategory = 3;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 2);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getWeapon(1).getName(), GameManager.Instance.TEXTDB.getText(315), 8);
                    GameManager.Instance.addGear(1);
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 5) {
                    if (!GameManager.Instance.canCarry(3)) {
                        fullCategory = 3;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 3);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getWeapon(3).getName(), GameManager.Instance.TEXTDB.getText(315), 8);
                    GameManager.Instance.addGear(3);
                }
                break;
            case 10: //HOUSE 10
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(3)) {
                        fullCategory = 3;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    GameManager.Instance.addGear(0);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getWeapon(0).getName(), GameManager.Instance.TEXTDB.getText(315), 10);

                }
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(3)) {
                        fullCategory = 3;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    GameManager.Instance.addGear(2);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getWeapon(2).getName(), GameManager.Instance.TEXTDB.getText(315), 5);
                }
                break;
            case 14: //HOUSE 14
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 3) {
                    // A chest here starts battle 10000 and then falls through to the remaining
                    // cell tests, which do not match this cell.
                    GameManager.Instance.player.callBattle(10000);
                }

                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 10);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19).getName(), GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                }
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(2)) {
                        fullCategory = 2;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 13);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(2).getName(), GameManager.Instance.TEXTDB.getText(315), 0);
                    GameManager.Instance.addItem(2);
                }

                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 8);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19).getName(), GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 7);
                    // This is the only spell grant that checks equippedSpell 1 and calls
                    // pendantOff before switching. Across the grants, equippedSpell is always set
                    // to the keySpells index plus one (2 → 3 here, 1 → 2 on map 18, 3 → 4 on map
                    // 25).
                    if (GameManager.Instance.player.equippedSpell == 1)
                        GameManager.Instance.pendantOff();

                    GameManager.Instance.player.keySpells[2] = true;
                    GameManager.Instance.player.equippedSpell = 3;
                    GameManager.Instance.addItem(36);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(36).getName(), GameManager.Instance.TEXTDB.getText(530), 9);
                }

                if (GameManager.Instance.player.gridY == 4 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    GameManager.Instance.addItem(3);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(3).getName(), GameManager.Instance.TEXTDB.getText(315), 2);
                }

                if (GameManager.Instance.player.gridY == 6 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 6);
                    GameManager.Instance.addItem(3);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(3).getName(), GameManager.Instance.TEXTDB.getText(315), 2);

                }
                break;
            case 15: //HOUSE 15
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 2);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(1).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(1);
                    break;
                }

                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(0).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(0);
                }
                break;
            case 16: //HOUSE 16
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(38).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(38);
                    break;
                }
                if (GameManager.Instance.player.gridY == 5 && GameManager.Instance.player.gridX == 2) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 2);
                    battleEngine.Instance.textureMNG.GameMessage("10 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 10;
                }
                break;
            case 17: //HOUSE 17
                if (GameManager.Instance.player.gridY == 4 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 3);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(38).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(38);
                }
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 4) {
                    if (!GameManager.Instance.canCarry(2)) {
                        fullCategory = 2;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 4);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(8).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(8);
                }
                break;
            case 18: //HOUSE 18
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 6);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(39).getName(), GameManager.Instance.TEXTDB.getText(315), 2);
                    GameManager.Instance.addItem(39);
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 0) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 9);
                    battleEngine.Instance.textureMNG.GameMessage("15 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 15;
                }

                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 3) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 7);
                    GameManager.Instance.player.keySpells[1] = true;
                    GameManager.Instance.player.equippedSpell = 2;
                    GameManager.Instance.addItem(40);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.TEXTDB.getText(261) + " " + GameManager.Instance.TEXTDB.getText(262), GameManager.Instance.TEXTDB.getText(530), 11);
                }
                break;
            case 19: //HOUSE 19
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(38).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(38);
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(38).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(38);
                }
                break;
            case 20:
                // On map 20 every chest runs the same special action (ID 314, state 3, tag 8) and
                // marks puzzle slot 0, whatever the player's cell.
                StartCoroutine(GameManager.Instance.specialAction(314, 3, 8));
                mapEngine.Instance.solvePuzzle(changepuzzle: 0); //SOLVE
                break;
            case 23: //FALSE HOUSE 23
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 2) {
                    battleEngine.Instance.textureMNG.GameMessage("1 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 1;
                }
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 2) {
                    // Takes 25 and clamps at 0; with 10 gold the balance goes to -15 and is then
                    // set to 0. This chest solves no puzzle slot.
                    GameManager.Instance.setandtype("GOLD STARTS VANISHING FROM YOUR BAG.", false);
                    GameManager.Instance.player.money -= 25;
                    if (GameManager.Instance.player.money < 0)
                        GameManager.Instance.player.money = 0;
                }
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 2) {
                    GameManager.Instance.player.callBattle(10001);
                }
                break;
            case 24: //HOUSE 24
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 1) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    battleEngine.Instance.textureMNG.GameMessage("15 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 15;
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 0) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage("15 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 15;
                }
                if (GameManager.Instance.player.gridY == 3 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(2)) {
                        fullCategory = 2;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 2);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(2).getName(), GameManager.Instance.TEXTDB.getText(315), 0);
                    GameManager.Instance.addItem(2);
                }
                break;
            case 25: //HOUSE 25
                if (GameManager.Instance.player.gridY == 4 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 6);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(43).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(43);
                }
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 3) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    GameManager.Instance.player.keySpells[3] = true;
                    GameManager.Instance.player.equippedSpell = 4;
                    GameManager.Instance.addItem(44);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.TEXTDB.getText(267), GameManager.Instance.TEXTDB.getText(530), 3);
                }
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 2) {
                    if (!GameManager.Instance.canCarry(3)) {
                        fullCategory = 3;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 5);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getWeapon(16).getName(), GameManager.Instance.TEXTDB.getText(315), 8);
                    GameManager.Instance.addGear(16);
                }
                break;
            case 27:
                // Starts battle 10001 and breaks, so nothing else on this map runs for that cell.
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 3) {
                    GameManager.Instance.player.callBattle(10001);
                    break;
                }
                if (GameManager.Instance.player.gridY == 0 && GameManager.Instance.player.gridX == 0) {
                    mapEngine.Instance.solvePuzzle(changepuzzle: 0);
                    battleEngine.Instance.textureMNG.GameMessage("50 " + GameManager.Instance.TEXTDB.getText(529), "", -1);
                    GameManager.Instance.player.money += 50;
                    break;
                }
                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 1) {
                    if (!GameManager.Instance.canCarry(1)) {
                        fullCategory = 1;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(changepuzzle: 1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(38).getName(), GameManager.Instance.TEXTDB.getText(315), 3);
                    GameManager.Instance.addItem(38);
                }
                break;
            case 28:
                if (GameManager.Instance.player.gridY == 1 && GameManager.Instance.player.gridX == 0) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(
                        1);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19)
                        .getName(),
                        GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                    break;
                }

                if (GameManager.Instance.player.gridY == 2 && GameManager.Instance.player.gridX == 5) {
                    if (!GameManager.Instance.canCarry(0)) {
                        fullCategory = 0;
                        break;
                    }
                    mapEngine.Instance.solvePuzzle(
                        3);
                    battleEngine.Instance.textureMNG.GameMessage(GameManager.Instance.getItem(19)
                        .getName(),
                        GameManager.Instance.TEXTDB.getText(315), 7);
                    GameManager.Instance.addItem(19);
                }
                break;
            default:
                break;
        }
        // Reached with fullCategory >= 0 only when a capacity check failed.
        if (fullCategory == -1)
            return;

        // Any fullCategory other than 0, 1 or 2 is shown as WEAPON; only 3 is ever set.
        string categoryName;
        if (fullCategory == 0)
            categoryName = "KEY ITEM";
        else if (fullCategory == 1)
            categoryName = "ITEM";
        else if (fullCategory == 2)
            categoryName = "CRAFTING";
        else
            categoryName= "WEAPON";
        GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(532) + " " + categoryName + " " + GameManager.Instance.TEXTDB.getText(533), false);
        // Closing the chest again puts it back in state 0, so the player can return with room and
        // open it once more.
        state = 0;
        a.SetBool("open", false);
    }
    /// <summary>
    /// Turns off a lit spotlight: state 0, animator off and child hidden. It does not call
    /// revealCast or checkMapCondition, and unlit spotlights and other IDs are left untouched.
    /// </summary>
    public void extinguish() {
        switch (ID) {
            case 273: //spotlight fire
            case 274:
                Animator a = GetComponent<Animator>();
                if (a.GetBool("lit")) {
                    state = 0;
                    a.SetBool("lit", false);
                    this.transform.Find("spotlight").gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Acts only on a hidden object. It clears the flag first, so a second call does nothing, then
    /// removes the object through destroy. The sound still plays, because Unity defers Destroy to
    /// the end of the frame.
    /// </summary>
    public void reveal() {
        if (hidden) {
            hidden = false;
            if (tag == 263)
                Debug.Log("DESTROY");

            destroy();
            SoundEngine.Instance.playEffect(41);
        }
    }

    /// <summary>
    /// Only a lit ID 273 casts light into the map; checkMapCondition runs for every ID. The move
    /// coroutines call this after each step, so a lit 273 reveals again from each new cell.
    /// </summary>
    public void revealCast() {
        if (ID == 273 && state == 1) { 
            int ppx = (int)transform.position.x / 16;
            // The y is not negated, so mapEngine.revealCast receives x and the negative row.
            int ppy = (int)transform.position.y / 16;
            mapEngine.Instance.revealCast(ppx, ppy);
            print("ddsd");
        }
        mapEngine.Instance.checkMapCondition();
    }
    /// <summary>
    /// Frees this cell in the occupant layer and hides the sprite (the child's for offsetNPC IDs)
    /// before destroying. Hiding first keeps the object from showing for the rest of the frame.
    /// </summary>
    public void destroy() {
        int ppx = (int)transform.position.x / 16;
        int ppy = ((int)transform.position.y / 16);
        mapEngine.Instance.CoordinateMod(true, ppy*-1, ppx, 0, 1);
        if (offsetNPC.Contains(ID))
            GetComponentInChildren<SpriteRenderer>().enabled = false;
        else
            selfSprite.enabled = false;
        print("DESTRITEE");
        // The object destroyed is whatever getNPC(tag) returns, which ties removal to a correct
        // tag.
        Destroy(mapEngine.Instance.getNPC(tag));
    }

    /// <summary>
    /// Moves from startpos to endpos over lerpTime seconds in 16 discrete steps, one update per
    /// physics tick. It sets moving for its whole run, and every mover here waits on that flag.
    /// </summary>
    private IEnumerator moveFunction(Vector3 startpos, Vector3 endpos, float lerpTime) {
        moving = true;
        float startTime = Time.time;
        float endTime = startTime + lerpTime;
        while (Time.time < endTime) {
            // Progress is floored to sixteenths. With lerpTime 0.25 and 0.1 s elapsed: 0.1 / 0.25
            // × 16 = 6.4, floored to 6, giving 0.375, so a 16-unit step is drawn 6 units along.
            float progress = (float)System.Math.Floor((Time.time - startTime) / lerpTime * 16f) / 16f;
            transform.position = Vector3.Lerp(startpos, endpos, progress);
            yield return new WaitForFixedUpdate();
        }

        // Snaps to the exact target after the loop, because the floored progress never reaches 1
        // inside it.
        transform.position = endpos;
        moving = false;
    }

    /// <summary>
    /// Runs forever for ID 313. It moves three children 0.5, 1 and 1.5 units per frame for 32
    /// frames, which is 16, 32 and 48 units, the same spacing as the reset positions. The local
    /// 'direction' is the current segment's direction code (1 up, 2 down, 3 right, 4 left).
    /// </summary>
    private IEnumerator fireBlock() {
        if (FIREBLOCK)
            yield break;

        FIREBLOCK = true;
        // The circling starts with code 4. When state is 0 that moves the children toward -x.
        int direction = 4;
        while (true) {
            // state is read only between 32-frame passes, so a change takes effect at the next
            // pass. Code 3 and code 4 swap their x direction between the two branches.
            if (state == 0) {
                if (direction == 1) {
                    for (int i = 0; i < 32; i++) {
                        // Freezes mid-pass while the game is paused, in battle or in a transition;
                        // the frame counter does not advance during the wait.
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position += new Vector3(0, 0.5f);
                        this.transform.GetChild(1).transform.position += new Vector3(0, 1);
                        this.transform.GetChild(2).transform.position += new Vector3(0, 1.5f);
                        yield return null;
                    }

                    // A segment ends only when child 0 reaches ±16 on the moving axis. Starting
                    // from (16, 16) and moving 0.5 per frame, one pass reaches x = 0 and a second
                    // reaches -16, so each segment lasts two passes, 64 frames.
                    if (this.transform.GetChild(0).transform.localPosition.y >= 16) {
                        direction = 4;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(16, 16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(32, 32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(48, 48);
                    }
                } else if (direction == 2) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position -= new Vector3(0, 0.5f);
                        this.transform.GetChild(1).transform.position -= new Vector3(0, 1);
                        this.transform.GetChild(2).transform.position -= new Vector3(0, 1.5f);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.y <= -16) {
                        direction = 3;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(-16, -16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(-32, -32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(-48, -48);
                    }
                } else if (direction == 4) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position -= new Vector3(0.5f, 0);
                        this.transform.GetChild(1).transform.position -= new Vector3(1, 0);
                        this.transform.GetChild(2).transform.position -= new Vector3(1.5f, 0);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.x <= -16) {
                        direction = 2;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(-16, 16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(-32, 32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(-48, 48);
                    }
                } else if (direction == 3) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position += new Vector3(0.5f, 0);
                        this.transform.GetChild(1).transform.position += new Vector3(1, 0);
                        this.transform.GetChild(2).transform.position += new Vector3(1.5f, 0);
                        yield return null;
                    }
                    if (this.transform.GetChild(0).transform.localPosition.x >= 16) {
                        direction = 1;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(16, -16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(32, -32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(48, -48);
                    }
                }
            } else {
                // With a nonzero state the order is 1 → 4 → 2 → 3 → 1, and code 4 moves toward +x.
                // The state-0 order is 4 → 2 → 3 → 1 → 4, with code 4 moving toward -x.
                if (direction == 1) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position += new Vector3(0, 0.5f);
                        this.transform.GetChild(1).transform.position += new Vector3(0, 1);
                        this.transform.GetChild(2).transform.position += new Vector3(0, 1.5f);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.y >= 16) {
                        direction = 4;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(-16, 16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(-32, 32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(-48, 48);
                    }
                } else if (direction == 2) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position -= new Vector3(0, 0.5f);
                        this.transform.GetChild(1).transform.position -= new Vector3(0, 1);
                        this.transform.GetChild(2).transform.position -= new Vector3(0, 1.5f);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.y <= -16) {
                        direction = 3;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(16, -16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(32, -32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(48, -48);
                    }
                } else if (direction == 3) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position -= new Vector3(0.5f, 0);
                        this.transform.GetChild(1).transform.position -= new Vector3(1, 0);
                        this.transform.GetChild(2).transform.position -= new Vector3(1.5f, 0);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.x <= -16) {
                        direction = 1;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(-16, -16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(-32, -32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(-48, -48);
                    }
                } else if (direction == 4) {
                    for (int i = 0; i < 32; i++) {
                        while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                            yield return null;
                        this.transform.GetChild(0).transform.position += new Vector3(0.5f, 0);
                        this.transform.GetChild(1).transform.position += new Vector3(1, 0);
                        this.transform.GetChild(2).transform.position += new Vector3(1.5f, 0);
                        yield return null;
                    }

                    if (this.transform.GetChild(0).transform.localPosition.x >= 16) {
                        direction = 2;
                        this.transform.GetChild(0).transform.localPosition = new Vector3(16, 16);
                        this.transform.GetChild(1).transform.localPosition = new Vector3(32, 32);
                        this.transform.GetChild(2).transform.localPosition = new Vector3(48, 48);
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Maps the player's feral difficulty to a step budget and tween time. Harder levels give more
    /// ticks and a shorter time per tile, for example 60 ticks at 0.15 s versus 30 at 0.6 s.
    /// RANDOM, SIMPLE and any other value keep the current fields, initially 30 and 0.65.
    /// </summary>
    public void setFeral() {
        switch ((feralDifficult)GameManager.Instance.player.feralDiff) {
            case feralDifficult.RANDOM:
                break;
            case feralDifficult.SIMPLE:
                break;
            case feralDifficult.AMATEUR:
                ticks = 30;
                speed = 0.6f;
                break;
            case feralDifficult.VETERN:
                ticks = 40;
                speed = 0.45f;
                break;
            case feralDifficult.PROFESSIONAL:
                ticks = 50;
                speed = 0.3f;
                break;
            case feralDifficult.ARCHAEOLOGY:
                ticks = 60;
                speed = 0.15f;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Chaser for ID 269, started by a caller rather than Awake. It follows the player while the
    /// current map is 2 and destroys itself once the map changes. speed is fixed at 0.4 after
    /// setFeral, so only ticks depends on difficulty, and this loop never reads ticks.
    /// </summary>
    public IEnumerator dogMov() {
        if (ID != 269)
            yield break;

        setFeral();
        speed = 0.4f;
        // Dividing y by -16 gives the positive row directly. The player's ppy is negated for the
        // same reason, since it holds the negative row.
        selfCoord = mapEngine.Instance.coordinate2Dto1D((int)transform.position.y / -16, (int)transform.position.x / 16);
        playerCoord = mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx);
        findPath(selfCoord, playerCoord);
        int ppx = (int)transform.position.x / 16;
        int ppy = (int)transform.position.y / 16;
        // Removes itself from the occupant layer at the start and never writes back, so it neither
        // blocks other movers nor shows up as an occupant while it follows the player.
        mapEngine.Instance.CoordinateMod(true, ppy * -1, ppx, 0, 1);
        yield return new WaitForSeconds(0.25f);
        while (mapEngine.Instance.CURRENTMAP == 2) {
            while (!GameManager.Instance.player.abletoMove || GameManager.Instance.textDisplay || battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                yield return null;
            // Steps only while more than one node remains. The last node is the player's cell, so
            // it stops one tile short and plays the talking animation instead of walking onto the
            // player.
            if (feralPath.Count > 1) {
                StartCoroutine(moveFunction(transform.position, new Vector3(feralPath[0].posX * 16, feralPath[0].posY * -16, 1), speed));
                // The sprite is flipped when the next node lies to the left, and unflipped for
                // right or vertical steps.
                if (transform.position.x > feralPath[0].posX * 16)
                    GetComponentInChildren<SpriteRenderer>().flipX = true;
                else
                    GetComponentInChildren<SpriteRenderer>().flipX = false;

                while (moving)
                    yield return null;

                selfCoord = feralPath[0].coord;
                // If the player has moved, it plans a new path from the cell just reached.
                // Otherwise it drops the node just reached and continues at once, without the
                // 0.125 s pause, so stepping along an unchanged path runs back to back.
                if (playerCoord != mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx)) {
                    playerCoord = mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx);
                    findPath(selfCoord, playerCoord);
                } else {
                    feralPath.RemoveAt(0);
                    continue;
                }
            } else {
                // With one or zero nodes left it plans again and plays the talk animation. If
                // findPath fails, for example by hitting its iteration cap, the old path is kept.
                playerCoord = mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx);
                findPath(selfCoord, playerCoord);
                Animation(5); // TALKING INSTIGATION
                yield return new WaitForSeconds(0.25f);
            }
            yield return new WaitForSeconds(0.125f);
            Animation(6); // END OF TALKING INSTIGATION
        }
        Destroy(transform.gameObject);
    }

    /// <summary>
    /// Chaser for IDs 400 and above, started from Awake. It plays a spawn effect with its sprite
    /// hidden, then walks until its ticks run out or the player stands in a safe space, and finally
    /// lowers the player's feral count and destroys itself.
    /// </summary>
    private IEnumerator FeralMov() {
        if (ID < 400)
            yield break;

        GetComponentInChildren<SpriteRenderer>().enabled = false;
        GameObject spawnEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[53], new Vector3(transform.position.x, transform.position.y, 1), Quaternion.identity);
        SoundEngine.Instance.playEffect(8);
        yield return new WaitForSeconds(0.3f);
        SoundEngine.Instance.stopEffect();
        yield return new WaitForSeconds(0.175f);
        Destroy(spawnEffect);
        GetComponentInChildren<SpriteRenderer>().enabled = true;
        // Unlike the ID 269 chaser, this one walks while even one node remains, so it can reach
        // the player's own cell.
        while (ticks > 0 && !mapEngine.Instance.safeSpace()) {
            while (!GameManager.Instance.player.abletoMove || GameManager.Instance.textDisplay || battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                yield return null;
            if (feralPath.Count > 0) {
                StartCoroutine(moveFunction(transform.position, new Vector3(feralPath[0].posX * 16, feralPath[0].posY * -16, 1), speed));
                while (moving)
                    yield return null;

                // When the player has moved, a step costs two ticks, this one and the one after
                // planning. When the player stands still it costs one, because continue skips the
                // second. Example: with 30 ticks and a moving player, it gets about 15 steps.
                ticks--;
                selfCoord = feralPath[0].coord;
                if (playerCoord != mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx)) {
                    playerCoord = mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx);
                    findPath(selfCoord, playerCoord);
                } else {
                    feralPath.RemoveAt(0);
                    continue;
                }
            }
            print("ticking");
            ticks--;
            yield return new WaitForSeconds(0.125f);
        }
        // Reached only by running out of ticks or by safeSpace. Leaving the map does not end this
        // loop.
        GameManager.Instance.player.feralCount--;
        Destroy(transform.gameObject);
    }

    /// <summary>
    /// A* from startCoord to targetCoord over 1D map indices. On success RetracePath replaces
    /// feralPath. If the open set empties or the cap is hit, it returns and leaves feralPath as it
    /// was.
    /// </summary>
    private void findPath(int startCoord, int targetCoord) {
        List<Node> openSet = new List<Node>();
        HashSet<Node> closedSet = new HashSet<Node>();
        Node startNode = new Node(startCoord);
        Node targetNode = new Node(targetCoord);

        openSet.Add(startNode);
        // The decrement comes before the test, so at most 99 nodes are expanded before giving up.
        int iterationsLeft = 100;
        while (openSet.Count > 0) {
            iterationsLeft--;
            if (iterationsLeft == 0)
                return;

            Node currentNode = openSet[0];
            for (int i = 1; i < openSet.Count; i++) {
                // Takes a node with a lower f, or with an equal f and a strictly lower h. Among
                // nodes tied on both, the first in list order is kept.
                if (openSet[i].fCost < currentNode.fCost || openSet[i].fCost == currentNode.fCost) {
                    if (openSet[i].fCost < currentNode.fCost || openSet[i].hCost < currentNode.hCost)
                        currentNode = openSet[i];
                }
            }

            openSet.Remove(currentNode);
            closedSet.Add(currentNode);


            if (currentNode.coord == targetNode.coord) {
                targetNode = currentNode;
                RetracePath(startNode, targetNode);
                return;
            }

            foreach (Node neighbour in getNeighbours(currentNode)) {
                // Neighbours are newly built Node objects, so Contains on both sets and the later
                // openSet checks depend on how Node defines equality. walkable is decided by Node
                // itself.
                if (!neighbour.walkable || closedSet.Contains(neighbour))
                    continue;

                int newCostToNeighbour = currentNode.gCost + GetDistance(currentNode, neighbour);
                // A neighbour gets new costs and a parent when it is not yet open or the new route
                // is cheaper; it is added to the open set only once.
                if (newCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour)) {
                    neighbour.gCost = newCostToNeighbour;
                    neighbour.hCost = GetDistance(neighbour, targetNode);
                    neighbour.parent = currentNode;

                    if (!openSet.Contains(neighbour))
                        openSet.Add(neighbour);
                }
            }
        }
    }
    /// <summary>
    /// Walks parent links back from the target and stops before the start, so the path excludes the
    /// cell the chaser stands on. It is reversed so index 0 is the first step.
    /// </summary>
    private void RetracePath(Node startNode, Node endNode) {
        List<Node> path = new List<Node>();
        Node currentNode = endNode;

        while (currentNode != startNode) {
            path.Add(currentNode);
            currentNode = currentNode.parent;
        }
        path.Reverse();
        feralPath = path;
    }

    /// <summary>
    /// Octile distance with 10 per straight step and 14 per diagonal. Example: dx 3 and dy 1 gives
    /// 14 × 1 + 10 × 2 = 34. getNeighbours only links the four straight cells, so each step costs
    /// 10.
    /// </summary>
    private int GetDistance(Node nodeA, Node nodeB) {
        int dstX = Mathf.Abs(nodeA.posX - nodeB.posX);
        int dstY = Mathf.Abs(nodeA.posY - nodeB.posY);
        if (dstX > dstY)
            return 14 * dstY + 10 * (dstX - dstY);
        return 14 * dstX + 10 * (dstY - dstX);
    }

    /// <summary>
    /// Builds the four straight neighbours by index arithmetic: ±1 for left and right, and ± the
    /// map width from getMapDimensions()[0] for up and down.
    /// </summary>
    public List<Node> getNeighbours(Node node) {
        List<Node> childList = new List<Node>();
        childList.Add(new Node(node.coord - mapEngine.Instance.getMapDimensions()[0]));
        childList.Add(new Node(node.coord - 1));
        childList.Add(new Node(node.coord + 1));
        childList.Add(new Node(node.coord + mapEngine.Instance.getMapDimensions()[0]));

        return childList;
    }
    /// <summary>
    /// Caches the sprite and starts ID-driven behaviour. ID 313 starts circling. IDs 400 and above
    /// get difficulty settings and a first path before FeralMov starts, because FeralMov reads
    /// feralPath on its first step.
    /// </summary>
    private void Awake() {
        moving = false;
        selfSprite = gameObject.GetComponent<SpriteRenderer>();
        if (ID == 313)
            StartCoroutine(fireBlock());
        if (ID >= 400) {
            setFeral();
            // Builds selfCoord and playerCoord the same way dogMov does. FeralMov compares them on
            // each step, so they must be set before it runs.
            selfCoord = mapEngine.Instance.coordinate2Dto1D((int)transform.position.y / -16, (int)transform.position.x / 16);
            playerCoord = mapEngine.Instance.coordinate2Dto1D(GameManager.Instance.player.ppy * -1, GameManager.Instance.player.ppx);
            findPath(selfCoord, playerCoord);
            StartCoroutine(FeralMov());
        }
    }
}
