/*
 * Turns on-screen button presses into game actions by sending a button name through a dispatcher
 * keyed on the global game state and, within that, on each screen's menu sub-state. Held arrow
 * flags are polled every frame in Update, while CONFIRM, BACK, START and SELECT arrive as single
 * calls, and every path ends in inputHandler. The dispatcher draws nothing. It moves shared cursor
 * values (GameManager.menuOption, battleEngine.menuOption and the SelectX, SelectY and SelectZ
 * indices on textureMNG) and calls into GameManager, mapEngine, SoundEngine and the player.
 * axisInUse limits directions to one step per press, except while the player walks freely on the
 * map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs as one scene component. Its public references (player, textureMNG, mainMenu) must be filled
/// before Awake, because Awake writes player.abletoMove. Nearly everything it changes lives on
/// other objects: cursor indices on GameManager, battleEngine and textureMNG, flags and bags on the
/// player, and volumes on SoundEngine. Its own state is limited to the input flags declared here,
/// so a menu's position survives only in those shared fields.
/// </summary>
public class Input_Manager : MonoBehaviour
{
    /// <summary>
    /// Static handle that Awake fills. If several of these components wake, the last one to run
    /// Awake is the one Instance returns.
    /// </summary>
    private static Input_Manager _instance;

    public mapEngine MapEngine;

    /// <summary>
    /// Carries SelectX, SelectY and SelectZ, the extra cursor indices that every menu here uses
    /// besides menuOption. Their meaning changes per screen: a step, panel or tab in SelectX, a
    /// scroll offset in SelectY, and an action submenu in SelectZ, each traced where a branch reads
    /// it. Scrolled lists select entry menuOption + SelectY, so the two values are reset together
    /// whenever a list changes.
    /// </summary>
    public textureManagement textureMNG;

    /// <summary>
    /// Source of the grid position ppx/ppy, the facing, the movement flags, the bags and the party
    /// used by the map and battle branches. Awake writes its abletoMove field, so it must be
    /// assigned rather than left null.
    /// </summary>
    public PlayerManager player;

    /// <summary>
    /// Its gamePause flag decides whether map input drives the pause menu or the walking player.
    /// Its menuState picks which pause submenu receives the button.
    /// </summary>
    public mainMenu mainMenu;

    /// <summary>
    /// When true, Update stops polling the held arrows, and RETURN, START and SELECT do nothing.
    /// The A button path through Command_A reaches inputHandler without looking at this flag.
    /// </summary>
    public bool disableInput;

    /// <summary>
    /// Direction lock. inputHandler sets it on the first accepted direction, then rejects every
    /// later direction until Update clears it. Update clears it once all four arrow flags are
    /// false, so a menu cursor moves one step per press. It is also cleared on every frame where
    /// the map player stands idle and free, which turns a held arrow into continuous walking.
    /// </summary>
    public bool axisInUse;

    /// <summary>
    /// These four flags mirror the on-screen arrows. Pointer-down sets one and pointer-up clears
    /// it, and Update sends that direction again on every frame while it stays true.
    /// </summary>
    public bool upPressed;

    public bool downPressed;

    public bool leftPressed;

    public bool rightPressed;

    /// <summary>
    /// True from the moment the A button fires CONFIRM until the pointer lifts. Command_A refuses
    /// to fire while it is set, so holding A produces a single CONFIRM.
    /// </summary>
    public bool A_PRESSED;

    /// <summary>
    /// Set for 0.25 seconds after each CONFIRM from the A button. A release followed by a new press
    /// inside that window is dropped.
    /// </summary>
    private bool COMMAND_A;

    /// <summary>
    /// Lazy accessor. When no component exists yet, it creates a GameObject and adds one. It only
    /// returns a value because Unity runs Awake inside AddComponent on an active object, and Awake
    /// stores the new component in _instance before the getter reads it.
    /// </summary>
    public static Input_Manager Instance
    {
        get
        {
            if (_instance == null)
            {
                new GameObject("Input_Manager").AddComponent<Input_Manager>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Unity calls Start after Awake and before the first Update, so the lock always begins
    /// cleared.
    /// </summary>
    private void Start()
    {
        axisInUse = false;
    }

    /// <summary>
    /// Flips disableInput instead of setting a value, so callers must pair their calls. Two toggles
    /// restore the previous state. One unpaired toggle leaves the arrow polling and the RETURN,
    /// START and SELECT buttons in the opposite state.
    /// </summary>
    public void toggleInput()
    {
        if (disableInput)
        {
            disableInput = false;
        }
        else
        {
            disableInput = true;
        }
    }

    /// <summary>
    /// Uses the same passability test and target calculation as MovePlayer, but without the camera
    /// update that MovePlayer adds. direction runs 0 UP, 1 DOWN, 2 LEFT, 3 RIGHT, and setDirection
    /// receives direction + 1. Any other value falls through the switch and changes nothing.
    /// </summary>
    public void gmPlayerMove(int direction)
    {
        switch (direction)
        {
            case 0:
                // A step is allowed only when the target tile passes on both layers:
                // coordinateCheck on layer 0 must give a value in passableTerrain, and on layer 1
                // a value in passableObjects. The row argument is ppy negated, because ppy grows
                // upward: UP adds one to ppy, and the tile above is addressed elsewhere as (ppy +
                // 1) * -1. With ppy = -5 the player stands on row 5 and UP tests row 4.
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "UP",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1,
                    "UP", player.ppy * -1, player.ppx)))
                {
                    // The facing changes only inside the passability test, so a blocked step
                    // leaves the facing as it was.
                    player.setDirection(1);
                    // The grid coordinate changes before endPoint is computed, because endPoint is
                    // the target tile, while startPoint is the current transform position.
                    // endPoint scales the grid by tileSize and adds offset to y only; the
                    // two-argument Vector3 leaves z at 0. With tileSize 16, ppx 3, new ppy -4 and
                    // offset 8, the target is (48, -56, 0).
                    player.ppy++;

                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx,
                        mapEngine.Instance.tileSize * player.ppy + player.offset);
                    // movePAUSE runs as a coroutine owned by this component, not by the player.
                    // Unity therefore stops it if this component is disabled or destroyed in the
                    // middle of a step.
                    StartCoroutine(player.movePAUSE());
                }

                break;
            case 1:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "DOWN",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1,
                    "DOWN", player.ppy * -1, player.ppx)))
                {
                    player.setDirection(2);
                    // DOWN mirrors UP: ppy drops by one, so the map row (-ppy) rises by one, for
                    // example from row 5 to row 6.
                    player.ppy--;


                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx,
                        mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                }

                break;
            case 2:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "LEFT",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1,
                    "LEFT", player.ppy * -1, player.ppx)))
                {
                    player.setDirection(3);
                    // Horizontal steps change ppx directly, because columns are not negated: LEFT
                    // subtracts one and RIGHT adds one.
                    player.ppx--;

                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx,
                        mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                }

                break;
            case 3:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "RIGHT",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1,
                    "RIGHT", player.ppy * -1, player.ppx)))
                {
                    player.setDirection(4);
                    player.ppx++;

                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx,
                        mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                }

                break;
        }
    }

    /// <summary>
    /// Walking path used by the map branch of inputHandler after it has ruled out portals and
    /// pushable objects. It shares gmPlayerMove's tile test and target calculation. When a step is
    /// accepted, it also calls player.CameraPositionSetter(false, true). A blocked step changes
    /// nothing, not even the facing.
    /// </summary>
    public void MovePlayer(int direction)
    {
        switch (direction)
        {
            case 0:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "UP", player.ppy * -1,
                    player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "UP", player.ppy * -1,
                    player.ppx)))
                {
                    player.setDirection(1);
                    player.ppy++;
                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx, mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                    // Called last, when ppx/ppy, startPoint and endPoint already hold the new tile
                    // and the movement coroutine has started.
                    player.CameraPositionSetter(false, true);
                }

                break;
            case 1:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "DOWN", player.ppy * -1,
                    player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "DOWN", player.ppy * -1,
                    player.ppx)))
                {
                    // As in every case, setDirection and the ppx/ppy change run only after both
                    // layers have passed for the target tile.
                    player.setDirection(2);
                    player.ppy--;
                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx, mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                    player.CameraPositionSetter(false, true);
                }

                break;
            case 2:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "LEFT",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "LEFT", player.ppy * -1,
                    player.ppx)))
                {
                    player.setDirection(3);
                    player.ppx--;
                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx, mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                    player.CameraPositionSetter(false, true);
                }

                break;
            case 3:
                if (mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "RIGHT",
                    player.ppy * -1, player.ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "RIGHT",
                    player.ppy * -1, player.ppx)))
                {
                    player.setDirection(4);
                    player.ppx++;
                    player.startPoint = player.transform.position;
                    player.endPoint = new Vector3(mapEngine.Instance.tileSize * player.ppx, mapEngine.Instance.tileSize * player.ppy + player.offset);
                    StartCoroutine(player.movePAUSE());
                    player.CameraPositionSetter(false, true);
                }

                break;
        }
    }

    /// <summary>
    /// Central dispatcher for one logical button: UP, DOWN, LEFT, RIGHT, CONFIRM, BACK, START or
    /// SELECT. It first filters by global flags and applies the direction lock. A yes/no prompt can
    /// then capture its keys; otherwise it switches on GameManager.gameState and on that screen's
    /// sub-state. Unknown names match no case and do nothing, except in PRETITLE, where any call
    /// ends the intro. Its whole effect is on shared cursor fields and on calls into the other
    /// managers.
    /// </summary>
    public void inputHandler(string button)
    {
        // Battle transitions drop every button before the direction lock is examined, so no press
        // made during a transition sets the lock.
        if (battleEngine.Instance.inTransition == true)
        {
            return;
        }

        // Blocks input while the player cannot move. Battle and an open pause menu are exempt:
        // those two screens still receive buttons when abletoMove is false.
        if (player.abletoMove == false && GameManager.Instance.gameState != GAMESTATE.BATTLE && mainMenu.gamePause == false)
        {
            return;
        }

        // The lock is taken before any screen logic runs. A direction that ends up doing nothing,
        // such as UP at the top of a list, still uses up the press. CONFIRM, BACK, START and
        // SELECT never touch the lock.
        if (axisInUse == false)
        {
            if (button == "UP" || button == "DOWN" || button == "LEFT" || button == "RIGHT")
            {
                axisInUse = true;
            }
        }
        else
        {
            if (button == "UP" || button == "DOWN" || button == "LEFT" || button == "RIGHT")
            {
                return;
            }
        }


        // While a yes/no prompt shows, only UP, DOWN, BACK and CONFIRM are taken here. LEFT,
        // RIGHT, START and SELECT still reach the normal screen handling below. menuOption 0 is
        // the first choice and 1 the second. UP from 1 picks 0, DOWN from 0 picks 1, and BACK also
        // moves to 1 instead of closing the prompt.
        if (GameManager.Instance.ynDisplay &&
            (button == "UP" || button == "DOWN" || button == "BACK" || button == "CONFIRM"))
        {
            switch (button)
            {
                case "UP":
                    if (GameManager.Instance.ynDisplay)
                    {
                        if (GameManager.Instance.menuOption > 0)
                        {
                            GameManager.Instance.menuOption = 0;
                            return;
                        }
                    }

                    break;
                case "DOWN":
                    if (GameManager.Instance.ynDisplay)
                    {
                        if (GameManager.Instance.menuOption == 0)
                        {
                            GameManager.Instance.menuOption = 1;
                            return;
                        }
                    }

                    break;
                case "BACK":
                    if (GameManager.Instance.ynDisplay)
                    {
                        if (GameManager.Instance.menuOption == 0)
                        {
                            GameManager.Instance.menuOption = 1;
                            return;
                        }
                    }

                    break;
                case "CONFIRM":

                    break;
            }
        }
        else
        {
            switch (GameManager.Instance.gameState)
            {
                // Any button ends the intro, including a direction or an unknown name. introCo is
                // stopped through GameManager, and specialAction(-1, 0, 0) is started as a
                // coroutine on this component.
                case GAMESTATE.PRETITLE:
                    print("PRESSED");
                    GameManager.Instance.StopCoroutine(GameManager.Instance.introCo);
                    StartCoroutine(GameManager.Instance.specialAction(-1, 0, 0));

                    break;
                // Title screen. textureMNG.SelectX names the panel: 0 is the main list, 2 the
                // options list, and 1 a panel that only BACK leaves, entered through
                // specialAction(3) or quitPrompt. menuOption -1 means the main list is not yet
                // active. The first CONFIRM or START sets it to 0 without choosing an entry.
                case GAMESTATE.TITLE_MENU:


                    switch (button)
                    {
                        case "UP":
                        {
                            // SelectX values other than 0 and 2 ignore UP.
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 2)
                                {
                                    break;
                                }

                                // On the options list UP steps back through rows 0 to 7 and stops
                                // at 0. Row 8 is reached only by RIGHT from row 7. UP from row 8
                                // goes to 6, the same row UP reaches from 7.
                                if (GameManager.Instance.menuOption <= 7)
                                {
                                    if (GameManager.Instance.menuOption <= 0)
                                    {
                                        break;
                                    }

                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption--;
                                    break;
                                }

                                SoundEngine.Instance.playEffect(20);
                                GameManager.Instance.menuOption = 6;

                                break;
                            }
                            else
                            {
                                // On the main list UP stops at 0 and leaves -1 untouched, so UP
                                // cannot activate the list.
                                if (GameManager.Instance.menuOption == -1 || GameManager.Instance.menuOption <= 0)
                                {
                                    break;
                                }

                                SoundEngine.Instance.playEffect(20);
                                GameManager.Instance.menuOption--;
                                break;
                            }
                        }
                        case "DOWN":
                        {
                            // DOWN stops at row 7 on the options list and never enters row 8.
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 2)
                                {
                                    break;
                                }

                                if (GameManager.Instance.menuOption >= 7)
                                {
                                    break;
                                }

                                SoundEngine.Instance.playEffect(20);
                                GameManager.Instance.menuOption++;
                                break;
                            }
                            else
                            {
                                // On the main list DOWN never leaves -1.
                                if (GameManager.Instance.menuOption == -1)
                                {
                                    break;
                                }

                                // The lower bound of the main list depends on gameData(): 2 when
                                // it returns true, 1 when false. The list therefore has one more
                                // entry in the first case; CONFIRM below numbers the entries the
                                // same way.
                                if (GameManager.Instance.gameData())
                                {
                                    if (GameManager.Instance.menuOption >= 2)
                                    {
                                        break;
                                    }

                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption++;
                                    break;
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption >= 1)
                                    {
                                        break;
                                    }

                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption++;
                                    break;
                                }
                            }
                        }
                        case "LEFT":
                        {
                            // Only SelectX 2, the options list, passes this test.
                            if (textureMNG.SelectX == 0 || textureMNG.SelectX != 2)
                            {
                                break;
                            }

                            // Option rows and their LEFT effect: 0 lowers music volume and 1 sound
                            // volume by 10, down to 0. Rows 2 and 3 do nothing. Row 4 lowers text
                            // speed to a floor of 1. Row 5 turns animations off. Row 6 cycles the
                            // language. Row 7 does nothing, and row 8 moves to 7.
                            switch (GameManager.Instance.menuOption)
                            {
                                case 0:
                                    // Steps of 10 stay within 0 to 100 only when the volume starts
                                    // on a multiple of 10. setMusicVolume or setSFXVolume pushes
                                    // the new value to SoundEngine right after the change, so the
                                    // level is heard at once.
                                    if (SoundEngine.Instance.music_volume > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        SoundEngine.Instance.music_volume -= 10;
                                        SoundEngine.Instance.setMusicVolume();
                                        break;
                                    }

                                    break;
                                case 1:
                                    if (SoundEngine.Instance.sound_volume > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        SoundEngine.Instance.sound_volume -= 10;
                                        SoundEngine.Instance.setSFXVolume();
                                        break;
                                    }

                                    break;
                                case 2:
                                case 3:
                                    break;
                                case 4:
                                    // gameTextSpeed stays in 1 to 3, held by this floor and by the
                                    // ceiling of 3 that RIGHT uses.
                                    if (GameManager.Instance.gameTextSpeed > 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.gameTextSpeed -= 1;
                                        break;
                                    }

                                    break;
                                case 5:
                                    // LEFT sets gameAnimationsOff to true and RIGHT sets it to
                                    // false. Each plays a sound only when the value actually
                                    // changes.
                                    if (!GameManager.Instance.gameAnimationsOff)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.gameAnimationsOff = true;
                                        break;
                                    }

                                    break;
                                case 6:
                                    // LEFT cycles ENG to BRA to SPA and back to ENG, and leaves
                                    // any other stored value as it is. Language changes play no
                                    // sound, unlike the other rows.
                                    if (GameManager.Instance.gameLanguage == "ENG")
                                    {
                                        GameManager.Instance.gameLanguage = "BRA";
                                        break;
                                    }
                                    else
                                    {
                                        if (GameManager.Instance.gameLanguage == "BRA")
                                        {
                                            GameManager.Instance.gameLanguage = "SPA";
                                            break;
                                        }
                                        else
                                        {
                                            if (GameManager.Instance.gameLanguage == "SPA")
                                            {
                                                GameManager.Instance.gameLanguage = "ENG";
                                                break;
                                            }

                                            break;
                                        }
                                    }
                                case 7:
                                    break;
                                case 8:
                                    // Rows 7 and 8 sit side by side: LEFT moves 8 to 7 and RIGHT
                                    // moves 7 to 8, while UP and DOWN treat them as one row.
                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption--;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        }
                        case "RIGHT":
                        {
                            if (textureMNG.SelectX == 0 || textureMNG.SelectX != 2)
                            {
                                break;
                            }

                            // RIGHT mirrors LEFT. Volumes rise by 10 to a ceiling of 100, text
                            // speed rises to 3, animations come back on, the language cycle runs
                            // in reverse, and row 7 moves to 8.
                            switch (GameManager.Instance.menuOption)
                            {
                                case 0:
                                    if (SoundEngine.Instance.music_volume < 100)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        SoundEngine.Instance.music_volume += 10;
                                        SoundEngine.Instance.setMusicVolume();
                                        break;
                                    }

                                    break;
                                case 1:
                                    if (SoundEngine.Instance.sound_volume < 100)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        SoundEngine.Instance.sound_volume += 10;
                                        SoundEngine.Instance.setSFXVolume();
                                        break;
                                    }

                                    break;
                                case 2:
                                case 3:
                                    break;
                                case 4:
                                    if (GameManager.Instance.gameTextSpeed < 3)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.gameTextSpeed += 1;
                                        break;
                                    }

                                    break;
                                case 5:
                                    if (GameManager.Instance.gameAnimationsOff)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.gameAnimationsOff = false;
                                        break;
                                    }

                                    break;
                                case 6:
                                    // RIGHT cycles the other way, ENG to SPA to BRA. Any value
                                    // other than ENG or SPA becomes ENG.
                                    if (GameManager.Instance.gameLanguage == "ENG")
                                    {
                                        GameManager.Instance.gameLanguage = "SPA";
                                        break;
                                    }
                                    else
                                    {
                                        if (GameManager.Instance.gameLanguage == "SPA")
                                        {
                                            GameManager.Instance.gameLanguage = "BRA";
                                            break;
                                        }
                                        else
                                        {
                                            GameManager.Instance.gameLanguage = "ENG";
                                            break;
                                        }
                                    }
                                case 7:
                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption++;
                                    break;
                                case 8:
                                    break;
                                default:
                                    break;
                            }

                            break;
                        }
                        // CONFIRM first hides any shown text and plays effect 21. It does this
                        // whatever panel is active and whether or not an entry is then taken.
                        case "CONFIRM":
                            if (GameManager.Instance.textDisplay)
                            {
                                GameManager.Instance.textDisplay = false;
                            }

                            SoundEngine.Instance.playEffect(21);
                            switch (textureMNG.SelectX)
                            {
                                case 0:
                                    // The first CONFIRM on an inactive list only activates it at
                                    // entry 0.
                                    if (GameManager.Instance.menuOption == -1)
                                    {
                                        GameManager.Instance.menuOption = 0;
                                        break;
                                    }

                                    // Main-list entries depend on gameData(). When it returns
                                    // true, 0 loads, 1 starts specialAction(3) with SelectX 1, and
                                    // 2 opens options. When it returns false, 0 starts character
                                    // creation, 1 opens options, and 2 calls quitPrompt. Entry 3
                                    // calls quitPrompt in both cases.
                                    switch (GameManager.Instance.menuOption)
                                    {
                                        case 0:
                                        {
                                            // The loading sequence is: Load, remove the title
                                            // background with destroyBG(0), buildMap, place the
                                            // player with getStartingPoint, then switch to MAP,
                                            // show the player sprite and clear gameMSG.
                                            if (GameManager.Instance.gameData())
                                            {
                                                GameManager.Instance.Load();
                                                print("DATA LOADED");
                                                mapEngine.Instance.destroyBG(0);
                                                mapEngine.Instance.buildMap();
                                                player.getStartingPoint();
                                                GameManager.Instance.gameState = GAMESTATE.MAP;
                                                GameManager.Instance.playersprite.enabled = true;
                                                GameManager.Instance.gameMSG = "";
                                                break;
                                            }

                                            // Without save data, entry 0 enters CREATION at grid
                                            // cell 0 and removes the title background.
                                            GameManager.Instance.gameState = GAMESTATE.CREATION;
                                            mapEngine.Instance.destroyBG(0);
                                            GameManager.Instance.menuOption = 0;
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (GameManager.Instance.gameData())
                                            {
                                                // Panel 1 is set before specialAction(3, 0, 0)
                                                // starts, so a later BACK on that panel brings back
                                                // the main list.
                                                textureMNG.SelectX = 1;
                                                StartCoroutine(GameManager.Instance.specialAction(3, 0, 0));
                                                break;
                                            }

                                            // Options open at row 0 with the title background
                                            // removed. Leaving options rebuilds the background
                                            // with buildBG.
                                            GameManager.Instance.menuOption = 0;
                                            textureMNG.SelectX = 2;
                                            mapEngine.Instance.destroyBG(0);
                                            break;
                                        }
                                        case 2:
                                            if (GameManager.Instance.gameData())
                                            {
                                                GameManager.Instance.menuOption = 0;
                                                textureMNG.SelectX = 2;
                                                mapEngine.Instance.destroyBG(0);
                                                break;
                                            }

                                            // With SelectX 1 set here, BACK after the quit prompt
                                            // returns to the main list through the panel-1 branch
                                            // of BACK.
                                            textureMNG.SelectX = 1;
                                            GameManager.Instance.quitPrompt();
                                            break;
                                        case 3:
                                            textureMNG.SelectX = 1;
                                            GameManager.Instance.quitPrompt();
                                            break;
                                        default:
                                            return;
                                    }

                                    break;
                                case 1:
                                    break;
                                case 2:
                                    // Rows 0 to 6 ignore CONFIRM; only rows 7 and 8 act. Row 7
                                    // calls loadOptionsData and reapplies both volumes to
                                    // SoundEngine. Row 8 calls saveOptionsData. Either way the
                                    // panel closes to the main list, with the cursor on the entry
                                    // that opened options: 2 when gameData() is true, 1 when
                                    // false, matching the CONFIRM numbering.
                                    if (GameManager.Instance.menuOption <= 6)
                                    {
                                        return;
                                    }

                                    if (GameManager.Instance.menuOption == 7)
                                    {
                                        GameManager.Instance.loadOptionsData();
                                        SoundEngine.Instance.setMusicVolume();
                                        SoundEngine.Instance.setSFXVolume();
                                    }
                                    else
                                    {
                                        if (GameManager.Instance.menuOption == 8)
                                        {
                                            GameManager.Instance.saveOptionsData();
                                        }
                                    }

                                    if (GameManager.Instance.gameData())
                                    {
                                        GameManager.Instance.menuOption = 2;
                                    }
                                    else
                                    {
                                        GameManager.Instance.menuOption = 1;
                                    }

                                    textureMNG.SelectX = 0;
                                    // The title background is rebuilt here because opening options
                                    // removed it with destroyBG(0).
                                    mapEngine.Instance.buildBG(5, new Vector3(72f, -48f, 1f));
                                    break;
                            }

                            break;
                        case "BACK":
                        {
                            // BACK acts only on panel 1. It returns to the main list with the
                            // cursor on the last entry: 2 with save data and 1 without, the same
                            // values DOWN uses as bounds.
                            if (textureMNG.SelectX != 1)
                            {
                                break;
                            }

                            textureMNG.SelectX = 0;
                            if (GameManager.Instance.gameData())
                            {
                                GameManager.Instance.menuOption = 2;
                                break;
                            }

                            GameManager.Instance.menuOption = 1;
                            break;
                        }
                        case "START":

                            // START only activates an inactive list. On an active list it does
                            // nothing, and unlike CONFIRM it plays no sound.
                            if (GameManager.Instance.menuOption == -1)
                            {
                                GameManager.Instance.menuOption = 0;
                            }

                            break;
                    }

                    break;
                // Character creation. SelectX is the step: 0 is the player-name grid, 1 the class
                // choice, and 2 the rival-name grid. In both grids, menuOption 0 to 25 are cells
                // whose index goes to modName, 26 calls modName(-1), and 27 finishes the name when
                // tempName is not empty.
                case GAMESTATE.CREATION:


                    switch (button)
                    {
                        case "UP":
                        {
                            int selectX = textureMNG.SelectX;
                            // UP works only in the two grids.
                            if (selectX == 0 || selectX == 2)
                            {
                                SoundEngine.Instance.playEffect(20);
                                // In the grids UP plays its sound even when the cursor is in cells
                                // 0 to 9 and does not move. From cell 10 upward it moves back one
                                // row of ten, and the two end cells are mapped by hand: 26 goes to
                                // 25 and 27 goes to 18.
                                if (GameManager.Instance.menuOption >= 10)
                                {
                                    switch (GameManager.Instance.menuOption)
                                    {
                                        case 26:
                                            GameManager.Instance.menuOption = 25;
                                            break;
                                        case 27:
                                            GameManager.Instance.menuOption = 18;
                                            break;
                                        default:
                                            GameManager.Instance.menuOption -= 10;
                                            break;
                                    }
                                }
                            }

                            break;
                        }
                        case "DOWN":
                        {
                            int selectX = textureMNG.SelectX;
                            if (selectX == 0 || selectX == 2)
                            {
                                SoundEngine.Instance.playEffect(20);
                                // DOWN in the grids sends every cell above 19, cells 26 and 27
                                // included, to 26. Cells 16 and 17 go to 26, cells 18 and 19 go to
                                // 27, and any other cell moves ten ahead. So 5 goes to 15, then
                                // 25, then 26, while 18 goes straight to 27, and UP from 27
                                // returns to 18.
                                if (GameManager.Instance.menuOption > 19)
                                {
                                    GameManager.Instance.menuOption = 26;
                                }
                                else
                                {
                                    int menuOption = GameManager.Instance.menuOption;
                                    if (menuOption != 16 && menuOption != 17)
                                    {
                                        if (menuOption != 18 && menuOption != 19)
                                        {
                                            GameManager.Instance.menuOption += 10;
                                        }
                                        else
                                        {
                                            GameManager.Instance.menuOption = 27;
                                        }
                                    }
                                    else
                                    {
                                        GameManager.Instance.menuOption = 26;
                                    }
                                }
                            }

                            break;
                        }
                        case "LEFT":
                            // LEFT runs in every step and always plays its sound. It lowers the
                            // cursor only while the cursor is above 0; in the class step this
                            // moves the choice from 1 to 0.
                            SoundEngine.Instance.playEffect(20);
                            if (GameManager.Instance.menuOption > 0)
                            {
                                GameManager.Instance.menuOption--;
                            }

                            break;
                        case "RIGHT":
                        {
                            // RIGHT raises the cursor up to 27 in the grids and up to 1 in the
                            // class step. Any other SelectX returns without a sound.
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 1)
                                {
                                    if (selectX != 2)
                                    {
                                        return;
                                    }

                                    if (GameManager.Instance.menuOption >= 27)
                                    {
                                        return;
                                    }

                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption++;
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption >= 1)
                                    {
                                        return;
                                    }

                                    SoundEngine.Instance.playEffect(20);
                                    GameManager.Instance.menuOption++;
                                }
                            }
                            else
                            {
                                if (GameManager.Instance.menuOption >= 27)
                                {
                                    return;
                                }

                                SoundEngine.Instance.playEffect(20);
                                GameManager.Instance.menuOption++;
                            }

                            break;
                        }
                        case "CONFIRM":
                        {
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 1)
                                {
                                    if (selectX != 2)
                                    {
                                        return;
                                    }

                                    switch (GameManager.Instance.menuOption)
                                    {
                                        // Cell 26 makes the same modName(-1) call that BACK makes
                                        // when tempName is not empty, with effect 22 instead of
                                        // 21.
                                        case 26:
                                            SoundEngine.Instance.playEffect(22);
                                            GameManager.Instance.modName(-1);
                                            break;
                                        case 27:
                                            SoundEngine.Instance.playEffect(21);
                                            // Finishing the rival name needs a non-empty tempName.
                                            // setRivalName stores it, StartGame runs, and the
                                            // cursor resets to 0. With an empty name the sound
                                            // plays and nothing else changes.
                                            if (GameManager.Instance.tempName.Length > 0)
                                            {
                                                GameManager.Instance.setRivalName(GameManager.Instance.tempName);
                                                GameManager.Instance.StartGame();
                                                GameManager.Instance.menuOption = 0;
                                            }

                                            break;
                                        default:
                                            SoundEngine.Instance.playEffect(21);
                                            GameManager.Instance.modName(GameManager.Instance.menuOption);
                                            break;
                                    }
                                }
                                else
                                {
                                    // menuOption 0 picks FIGHTER and any other value picks MAGE.
                                    // The rival grid then opens at cell 0 with tempName cleared,
                                    // so the player name typed earlier does not carry into it.
                                    if (GameManager.Instance.menuOption == 0)
                                    {
                                        player.playerClass = PlayerManager.CLASS.FIGHTER;
                                    }
                                    else
                                    {
                                        player.playerClass = PlayerManager.CLASS.MAGE;
                                    }

                                    SoundEngine.Instance.playEffect(21);
                                    textureMNG.SelectX += 1;
                                    GameManager.Instance.tempName = "";
                                    GameManager.Instance.menuOption = 0;
                                }
                            }
                            else
                            {
                                switch (GameManager.Instance.menuOption)
                                {
                                    case 26:
                                        SoundEngine.Instance.playEffect(22);
                                        GameManager.Instance.modName(-1);
                                        break;
                                    case 27:
                                        SoundEngine.Instance.playEffect(21);
                                        // Finishing the player name moves to the class step
                                        // without clearing tempName. tempName is cleared only when
                                        // the class is confirmed, so BACK from the class step
                                        // returns to a grid that still holds the typed name.
                                        if (GameManager.Instance.tempName.Length > 0)
                                        {
                                            GameManager.Instance.menuOption = 0;
                                            textureMNG.SelectX++;
                                            GameManager.Instance.setPlayerName(GameManager.Instance.tempName);
                                        }

                                        break;
                                    default:
                                        SoundEngine.Instance.playEffect(21);
                                        GameManager.Instance.modName(GameManager.Instance.menuOption);
                                        break;
                                }
                            }

                            break;
                        }
                        // BACK undoes input one level at a time. On a grid holding text it calls
                        // modName(-1). On an empty rival grid it returns to the class step at
                        // choice 0. From the class step it returns to the player grid at cell 0.
                        // On an empty player grid it leaves creation for TITLE_MENU and rebuilds
                        // the title background.
                        case "BACK":
                        {
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 1)
                                {
                                    if (selectX != 2)
                                    {
                                        return;
                                    }

                                    if (GameManager.Instance.tempName == "")
                                    {
                                        GameManager.Instance.menuOption = 0;
                                        textureMNG.SelectX -= 1;
                                    }
                                    else
                                    {
                                        SoundEngine.Instance.playEffect(22);
                                        GameManager.Instance.modName(-1);
                                    }
                                }
                                else
                                {
                                    GameManager.Instance.menuOption = 0;
                                    textureMNG.SelectX = 0;
                                }
                            }
                            else
                            {
                                // An empty tempName on the player grid means nothing has been
                                // typed, so BACK leaves for the title screen instead of calling
                                // modName(-1).
                                if (GameManager.Instance.tempName == "")
                                {
                                    GameManager.Instance.menuOption = 0;
                                    GameManager.Instance.gameState = GAMESTATE.TITLE_MENU;
                                    mapEngine.Instance.buildBG(5, new Vector3(72f, -48f, 1f));
                                }
                                else
                                {
                                    SoundEngine.Instance.playEffect(22);
                                    GameManager.Instance.modName(-1);
                                }
                            }

                            break;
                        }
                        case "START":
                        {
                            // In the grids START finishes in two presses. The first press jumps to
                            // cell 27. A press on 27 then finishes like CONFIRM when tempName is
                            // not empty. In the class step START does the same as CONFIRM.
                            int selectX = textureMNG.SelectX;
                            if (selectX != 0)
                            {
                                if (selectX != 1)
                                {
                                    if (selectX != 2)
                                    {
                                        return;
                                    }

                                    if (GameManager.Instance.menuOption != 27)
                                    {
                                        SoundEngine.Instance.playEffect(21);
                                        GameManager.Instance.menuOption = 27;
                                    }
                                    else
                                    {
                                        if (GameManager.Instance.tempName.Length > 0)
                                        {
                                            SoundEngine.Instance.playEffect(21);
                                            GameManager.Instance.setRivalName(GameManager.Instance.tempName);
                                            GameManager.Instance.StartGame();
                                            GameManager.Instance.menuOption = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption == 0)
                                    {
                                        player.playerClass = PlayerManager.CLASS.FIGHTER;
                                    }
                                    else
                                    {
                                        player.playerClass = PlayerManager.CLASS.MAGE;
                                    }

                                    SoundEngine.Instance.playEffect(21);
                                    textureMNG.SelectX += 1;
                                    GameManager.Instance.tempName = "";
                                    GameManager.Instance.menuOption = 0;
                                }
                            }
                            else
                            {
                                if (GameManager.Instance.menuOption != 27)
                                {
                                    SoundEngine.Instance.playEffect(21);
                                    GameManager.Instance.menuOption = 27;
                                }
                                else
                                {
                                    if (GameManager.Instance.tempName.Length > 0)
                                    {
                                        SoundEngine.Instance.playEffect(21);
                                        textureMNG.SelectX++;
                                        GameManager.Instance.setPlayerName(GameManager.Instance.tempName);
                                        GameManager.Instance.menuOption = 0;
                                    }
                                }
                            }

                            break;
                        }
                    }

                    break;
                case GAMESTATE.MAP:
                {
                    // Map screen. With mainMenu.gamePause set, buttons drive the pause menu
                    // selected by mainMenu.menuState; otherwise they drive the walking player.
                    if (mainMenu.gamePause)
                    {
                        switch (button)
                        {
                            case "UP":
                            {
                                // UP in the pause menu. The plain lists, NEUTRAL and SPELLS, stop
                                // at 0.
                                switch (mainMenu.menuState)
                                {
                                    case GAMEMENUSTATE.NEUTRAL:
                                    case GAMEMENUSTATE.SPELLS:
                                    {
                                        if (GameManager.Instance.menuOption > 0)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption--;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.ITEM:
                                        // Item lists move only while no action submenu is open
                                        // (SelectZ -1). The row moves first. Once the row is 0, UP
                                        // scrolls the list back through SelectY: with row 0 and
                                        // SelectY 3, three presses bring SelectY to 0 while the
                                        // row stays 0.
                                        if (textureMNG.SelectZ == -1)
                                        {
                                            if (GameManager.Instance.menuOption > 0)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption--;
                                            }
                                            else
                                            {
                                                if (GameManager.Instance.menuOption == 0 && textureMNG.SelectY > 0)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    textureMNG.SelectY -= 1;
                                                }
                                            }
                                        }

                                        break;
                                    case GAMEMENUSTATE.EQUIP:
                                        // The equipment list follows the same row-then-scroll
                                        // rule, without a submenu check because EQUIP has no
                                        // action submenu.
                                        if (GameManager.Instance.menuOption > 0)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption--;
                                        }
                                        else
                                        {
                                            if (GameManager.Instance.menuOption == 0 && textureMNG.SelectY > 0)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                textureMNG.SelectY -= 1;
                                            }
                                        }

                                        break;
                                    case GAMEMENUSTATE.SKILL:
                                        // Skills sit in a two-by-two grid, cells 0 and 1 above 2
                                        // and 3. UP and DOWN move by 2, and LEFT and RIGHT move by
                                        // 1 within a row, so UP from 3 reaches 1 and DOWN from 1
                                        // reaches 3.
                                        if (GameManager.Instance.menuOption >= 2)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption -= 2;
                                        }

                                        break;
                                    case GAMEMENUSTATE.WARPFLUTE:
                                        // The warp list cycles instead of stopping. UP and RIGHT
                                        // call rotateVisited(true), DOWN and LEFT call
                                        // rotateVisited(false), and each plays a sound.
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.rotateVisited(true);
                                        break;
                                    case GAMEMENUSTATE.MONSTERSTONE:
                                        // This list moves only while no text box is shown.
                                        if (GameManager.Instance.textDisplay == false && GameManager.Instance.menuOption > 0)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption--;
                                        }

                                        break;
                                    case GAMEMENUSTATE.OPTIONS:
                                    {
                                        // Pause-menu options use the same rows as the title
                                        // options: UP stops at 0 and jumps from row 8 to row 6.
                                        if (GameManager.Instance.menuOption <= 7)
                                        {
                                            if (GameManager.Instance.menuOption > 0)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption--;
                                            }
                                        }
                                        else
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption = 6;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.STATS:
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            }
                            case "DOWN":
                            {
                                switch (mainMenu.menuState)
                                {
                                    case GAMEMENUSTATE.NEUTRAL:
                                        // The neutral list has entries 0 to 6, matching the cases
                                        // of CONFIRM below.
                                        if (GameManager.Instance.menuOption < 6)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption++;
                                        }

                                        break;
                                    case GAMEMENUSTATE.ITEM:
                                    {
                                        // Item tabs, identified by the counts each branch reads:
                                        // SelectX 0 keys, 1 items, 2 craft, 3 weapons. Each tab
                                        // shows six rows. menuOption is the row, 0 to 5, and
                                        // SelectY the scroll, so the entry is menuOption +
                                        // SelectY. A list longer than six moves the row to 5 and
                                        // then scrolls; a shorter list only moves the row, up to
                                        // its last entry.
                                        int selectX = textureMNG.SelectX;
                                        if (selectX != 0)
                                        {
                                            if (selectX != 1)
                                            {
                                                if (selectX != 2)
                                                {
                                                    if (selectX != 3)
                                                    {
                                                        break;
                                                    }

                                                    if (textureMNG.SelectZ == -1)
                                                    {
                                                        if (player.getWeaponCount() > 6)
                                                        {
                                                            if (GameManager.Instance.menuOption < 5)
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                GameManager.Instance.menuOption++;
                                                                break;
                                                            }

                                                            // With 9 weapons, DOWN first moves the row from 0 to
                                                            // 5, then scrolls while SelectY + 6 < 9. SelectY
                                                            // stops at 3, and the last row shows entry 5 + 3 =
                                                            // 8, the last index.
                                                            if (textureMNG.SelectY + 6 < player.getWeaponCount())
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                textureMNG.SelectY += 1;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // With six or fewer entries the row stops at count -
                                                            // 1. With no entries it cannot move.
                                                            if (GameManager.Instance.menuOption + 1 <
                                                                player.getWeaponCount())
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                GameManager.Instance.menuOption++;
                                                            }
                                                        }
                                                    }

                                                    break;
                                                }
                                                else
                                                {
                                                    if (textureMNG.SelectZ == -1)
                                                    {
                                                        // The craft tab uses the same six-row rule over
                                                        // getCraftCount.
                                                        if (player.getCraftCount() > 6)
                                                        {
                                                            if (GameManager.Instance.menuOption < 5)
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                GameManager.Instance.menuOption++;
                                                                break;
                                                            }

                                                            if (textureMNG.SelectY + 6 < player.getCraftCount())
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                textureMNG.SelectY += 1;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (GameManager.Instance.menuOption + 1 <
                                                                player.getCraftCount())
                                                            {
                                                                SoundEngine.Instance.playEffect(20);
                                                                GameManager.Instance.menuOption++;
                                                            }
                                                        }
                                                    }

                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (textureMNG.SelectZ == -1)
                                                {
                                                    // The items tab uses the same six-row rule over
                                                    // getItemCount.
                                                    if (player.getItemCount() > 6)
                                                    {
                                                        if (GameManager.Instance.menuOption < 5)
                                                        {
                                                            SoundEngine.Instance.playEffect(20);
                                                            GameManager.Instance.menuOption++;
                                                            break;
                                                        }

                                                        if (textureMNG.SelectY + 6 < player.getItemCount())
                                                        {
                                                            SoundEngine.Instance.playEffect(20);
                                                            textureMNG.SelectY += 1;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (GameManager.Instance.menuOption + 1 <
                                                            player.getItemCount())
                                                        {
                                                            SoundEngine.Instance.playEffect(20);
                                                            GameManager.Instance.menuOption++;
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // The key tab skips the SelectZ check because keys
                                            // never open the action submenu.
                                            if (player.getKeyCount() > 6)
                                            {
                                                if (GameManager.Instance.menuOption < 5)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.menuOption++;
                                                    break;
                                                }

                                                if (textureMNG.SelectY + 6 < player.getKeyCount())
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    textureMNG.SelectY += 1;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (GameManager.Instance.menuOption + 1 < player.getKeyCount())
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.menuOption++;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.EQUIP:
                                    {
                                        int selectX = textureMNG.SelectX;
                                        // SelectX 0 is the slot list, rows 0 to 3. SelectX 1 to 4
                                        // is the gear list filtered for slot SelectX - 1.
                                        if (selectX == 0)
                                        {
                                            if (GameManager.Instance.menuOption < 3)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption++;
                                            }

                                            break;
                                        }

                                        // Gear lists scroll with the same six-row rule, over
                                        // filteredEquipBag. Other SelectX values ignore DOWN.
                                        if (selectX < 1 || selectX > 4)
                                        {
                                            break;
                                        }

                                        if (GameManager.Instance.filteredEquipBag.Count > 6)
                                        {
                                            if (GameManager.Instance.menuOption < 5)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption++;
                                                break;
                                            }

                                            if (textureMNG.SelectY + 6 < GameManager.Instance.filteredEquipBag.Count)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                textureMNG.SelectY += 1;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (GameManager.Instance.menuOption + 1 <
                                                GameManager.Instance.filteredEquipBag.Count)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption++;
                                            }
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.SKILL:
                                        if (GameManager.Instance.menuOption <= 1)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption += 2;
                                        }

                                        break;
                                    case GAMEMENUSTATE.WARPFLUTE:
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.rotateVisited(false);
                                        break;
                                    case GAMEMENUSTATE.SPELLS:
                                    case GAMEMENUSTATE.MONSTERSTONE:
                                        // SPELLS and MONSTERSTONE share one bound, the first team
                                        // member's spell count less one, and move only while no
                                        // text box is shown. With no spells the bound is -1, so
                                        // the row stays at 0.
                                        if (GameManager.Instance.textDisplay == false && GameManager.Instance.menuOption <
                                            GameManager.Instance.player.team[0].getSpellCount() - 1)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption++;
                                        }

                                        break;
                                    case GAMEMENUSTATE.OPTIONS:
                                        // Options DOWN stops at row 7; row 8 is reached only by
                                        // RIGHT.
                                        if (GameManager.Instance.menuOption < 7)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption++;
                                        }

                                        break;
                                    case GAMEMENUSTATE.STATS:
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            }
                            case "LEFT":
                            {
                                switch (mainMenu.menuState)
                                {
                                    case GAMEMENUSTATE.ITEM:
                                    {
                                        // With no submenu open, LEFT switches tab, wrapping from 0
                                        // to 3, and resets the row and scroll so the new tab opens
                                        // at its top. With the submenu open, it moves the submenu
                                        // cursor down toward 0 without a sound.
                                        if (textureMNG.SelectZ == -1)
                                        {
                                            GameManager.Instance.menuOption = 0;
                                            textureMNG.SelectY = 0;
                                            if (textureMNG.SelectX == 0)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                textureMNG.SelectX = 3;
                                                break;
                                            }

                                            SoundEngine.Instance.playEffect(20);
                                            textureMNG.SelectX -= 1;
                                            break;
                                        }
                                        else
                                        {
                                            if (textureMNG.SelectZ > 0)
                                            {
                                                textureMNG.SelectZ--;
                                            }
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.SKILL:
                                        // Odd cells form the right column, and LEFT moves each to
                                        // the even cell beside it.
                                        if (GameManager.Instance.menuOption % 2 != 0)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption -= 1;
                                        }

                                        break;
                                    case GAMEMENUSTATE.WARPFLUTE:
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.rotateVisited(false);
                                        break;
                                    case GAMEMENUSTATE.OPTIONS:
                                    {
                                        // The rows act as in LEFT on the title options, except for
                                        // the language cycle below.
                                        switch (GameManager.Instance.menuOption)
                                        {
                                            case 0:
                                                if (SoundEngine.Instance.music_volume > 0)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    SoundEngine.Instance.music_volume -= 10;
                                                    SoundEngine.Instance.setMusicVolume();
                                                }

                                                break;
                                            case 1:
                                                if (SoundEngine.Instance.sound_volume > 0)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    SoundEngine.Instance.sound_volume -= 10;
                                                    SoundEngine.Instance.setSFXVolume();
                                                }

                                                break;
                                            case 2:
                                            case 3:
                                                break;
                                            case 4:
                                                if (GameManager.Instance.gameTextSpeed > 1)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.gameTextSpeed -= 1;
                                                }

                                                break;
                                            case 5:
                                                if (!GameManager.Instance.gameAnimationsOff)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.gameAnimationsOff = true;
                                                }

                                                break;
                                            case 6:
                                                // ENG goes to BRA and BRA to SPA. Any other value,
                                                // SPA included, becomes ENG.
                                                if (GameManager.Instance.gameLanguage == "ENG")
                                                {
                                                    GameManager.Instance.gameLanguage = "BRA";
                                                    break;
                                                }

                                                if (GameManager.Instance.gameLanguage == "BRA")
                                                {
                                                    GameManager.Instance.gameLanguage = "SPA";
                                                    break;
                                                }

                                                GameManager.Instance.gameLanguage = "ENG";
                                                break;
                                            case 7:
                                                break;
                                            case 8:
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption -= 1;
                                                break;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.EQUIP:
                                    case GAMEMENUSTATE.SPELLS:
                                    case GAMEMENUSTATE.MONSTERSTONE:
                                    case GAMEMENUSTATE.STATS:
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            }
                            case "RIGHT":
                            {
                                switch (mainMenu.menuState)
                                {
                                    case GAMEMENUSTATE.ITEM:
                                    {
                                        // RIGHT switches tab upward, wrapping from 3 to 0, with
                                        // the same reset of row and scroll. An open submenu moves
                                        // its cursor up toward 2.
                                        if (textureMNG.SelectZ == -1)
                                        {
                                            GameManager.Instance.menuOption = 0;
                                            textureMNG.SelectY = 0;
                                            if (textureMNG.SelectX == 3)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                textureMNG.SelectX = 0;
                                                break;
                                            }

                                            SoundEngine.Instance.playEffect(20);
                                            textureMNG.SelectX++;
                                            break;
                                        }
                                        else
                                        {
                                            if (textureMNG.SelectZ < 2)
                                            {
                                                textureMNG.SelectZ++;
                                            }
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.SKILL:
                                        // Even cells form the left column, and RIGHT moves each
                                        // one to the right.
                                        if (GameManager.Instance.menuOption % 2 == 0)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            GameManager.Instance.menuOption += 1;
                                        }

                                        break;
                                    case GAMEMENUSTATE.WARPFLUTE:
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.rotateVisited(true);
                                        break;
                                    case GAMEMENUSTATE.OPTIONS:
                                    {
                                        switch (GameManager.Instance.menuOption)
                                        {
                                            case 0:
                                                if (SoundEngine.Instance.music_volume < 100)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    SoundEngine.Instance.music_volume += 10;
                                                    SoundEngine.Instance.setMusicVolume();
                                                }

                                                break;
                                            case 1:
                                                if (SoundEngine.Instance.sound_volume < 100)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    SoundEngine.Instance.sound_volume += 10;
                                                    SoundEngine.Instance.setSFXVolume();
                                                }

                                                break;
                                            case 2:
                                            case 3:
                                                break;
                                            case 4:
                                                if (GameManager.Instance.gameTextSpeed < 3)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.gameTextSpeed += 1;
                                                }

                                                break;
                                            case 5:
                                                if (GameManager.Instance.gameAnimationsOff)
                                                {
                                                    SoundEngine.Instance.playEffect(20);
                                                    GameManager.Instance.gameAnimationsOff = false;
                                                }

                                                break;
                                            case 6:
                                                // ENG goes to SPA and SPA to BRA. Any other value
                                                // becomes ENG.
                                                if (GameManager.Instance.gameLanguage == "ENG")
                                                {
                                                    GameManager.Instance.gameLanguage = "SPA";
                                                    break;
                                                }

                                                if (GameManager.Instance.gameLanguage == "SPA")
                                                {
                                                    GameManager.Instance.gameLanguage = "BRA";
                                                    break;
                                                }

                                                GameManager.Instance.gameLanguage = "ENG";
                                                break;
                                            case 7:
                                                SoundEngine.Instance.playEffect(20);
                                                GameManager.Instance.menuOption += 1;
                                                break;
                                            case 8:
                                                break;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.EQUIP:
                                    case GAMEMENUSTATE.SPELLS:
                                    case GAMEMENUSTATE.MONSTERSTONE:
                                    case GAMEMENUSTATE.STATS:
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            }
                            case "CONFIRM":

                                // The confirm sound plays for every pause submenu, before it is
                                // known whether anything will happen.
                                SoundEngine.Instance.playEffect(21);
                                switch (mainMenu.menuState)
                                {
                                    case GAMEMENUSTATE.NEUTRAL:
                                    {
                                        // Neutral entries open, in order, STATS, ITEM, EQUIP,
                                        // SKILL, SPELLS and OPTIONS, each at row 0. Entry 6 calls
                                        // quitPrompt and keeps the menu state. ITEM also clears
                                        // SelectY, and SKILL clears showSkill.
                                        switch (GameManager.Instance.menuOption)
                                        {
                                            case 0:
                                                mainMenu.menuState = GAMEMENUSTATE.STATS;
                                                GameManager.Instance.menuOption = 0;
                                                break;
                                            case 1:
                                                mainMenu.menuState = GAMEMENUSTATE.ITEM;
                                                GameManager.Instance.menuOption = 0;
                                                textureMNG.SelectY = 0;
                                                break;
                                            case 2:
                                                mainMenu.menuState = GAMEMENUSTATE.EQUIP;
                                                GameManager.Instance.menuOption = 0;
                                                break;
                                            case 3:
                                                mainMenu.menuState = GAMEMENUSTATE.SKILL;
                                                textureMNG.showSkill = false;
                                                GameManager.Instance.menuOption = 0;
                                                break;
                                            case 4:
                                                mainMenu.menuState = GAMEMENUSTATE.SPELLS;
                                                GameManager.Instance.menuOption = 0;
                                                break;
                                            case 5:
                                                mainMenu.menuState = GAMEMENUSTATE.OPTIONS;
                                                GameManager.Instance.menuOption = 0;
                                                break;
                                            case 6:
                                                GameManager.Instance.quitPrompt();
                                                break;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.ITEM:
                                    {
                                        // Item tabs under CONFIRM. For items, craft and weapons,
                                        // SelectZ is a three-way action submenu. At -1, CONFIRM
                                        // opens it at 0 when USEITEM is false and the tab has
                                        // entries; 0 uses the entry, 1 discards it, and 2 closes
                                        // the submenu. Every action targets the entry at
                                        // menuOption + SelectY in that tab's bag.
                                        int selectX = textureMNG.SelectX;
                                        if (selectX != 0)
                                        {
                                            if (selectX != 1)
                                            {
                                                if (selectX != 2)
                                                {
                                                    if (selectX != 3)
                                                    {
                                                        return;
                                                    }

                                                    int selectZ = textureMNG.SelectZ;
                                                    // Any SelectZ outside -1 to 2 returns without
                                                    // acting.
                                                    if (selectZ != -1)
                                                    {
                                                        if (selectZ != 0)
                                                        {
                                                            if (selectZ != 1)
                                                            {
                                                                if (selectZ != 2)
                                                                {
                                                                    return;
                                                                }

                                                                textureMNG.SelectZ = -1;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                if (GameManager.Instance.USEITEM == false &&
                                                                    GameManager.Instance.player.getWeaponCount() > 0)
                                                                {
                                                                    // Removal is by the entry's ID. Afterwards the
                                                                    // submenu closes and the row and scroll return to 0,
                                                                    // so the cursor starts over on the shortened list.
                                                                    // Row 2 with scroll 3 removes entry 5.
                                                                    GameManager.Instance.player.removeWeapon(GameManager.Instance.player.
                                                                        getWeaponBag()[GameManager.Instance.menuOption +
                                                                                       textureMNG.SelectY].ID);
                                                                    textureMNG.SelectZ = -1;
                                                                    GameManager.Instance.menuOption = 0;
                                                                    textureMNG.SelectY = 0;
                                                                    break;
                                                                }

                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (GameManager.Instance.USEITEM == false &&
                                                                GameManager.Instance.player.getWeaponCount() > 0)
                                                            {
                                                                // selectedGear is set first, and equipWeapon is then
                                                                // called with no argument. Like removal, equipping
                                                                // closes the submenu and resets row and scroll.
                                                                GameManager.Instance.selectedGear = GameManager.Instance.
                                                                    player.getWeaponBag()[GameManager.Instance.
                                                                                              menuOption +
                                                                                          textureMNG.SelectY];
                                                                GameManager.Instance.equipWeapon();
                                                                textureMNG.SelectZ = -1;
                                                                GameManager.Instance.menuOption = 0;
                                                                textureMNG.SelectY = 0;
                                                                print("sdsd222");
                                                                break;
                                                            }

                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (GameManager.Instance.USEITEM == false &&
                                                            GameManager.Instance.player.getWeaponCount() > 0)
                                                        {
                                                            textureMNG.SelectZ = 0;
                                                            break;
                                                        }

                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    int selectZ = textureMNG.SelectZ;
                                                    if (selectZ != -1)
                                                    {
                                                        if (selectZ != 0)
                                                        {
                                                            if (selectZ != 1)
                                                            {
                                                                if (selectZ != 2)
                                                                {
                                                                    return;
                                                                }

                                                                textureMNG.SelectZ = -1;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                if (GameManager.Instance.USEITEM == false &&
                                                                    GameManager.Instance.player.getCraftCount() > 0)
                                                                {
                                                                    // Craft discard and use, unlike the weapon actions,
                                                                    // leave SelectZ, the row and the scroll as they are.
                                                                    GameManager.Instance.discardItem(GameManager.Instance.
                                                                        player.getCraftBag()[GameManager.Instance.
                                                                            menuOption + textureMNG.SelectY].ID);
                                                                    break;
                                                                }

                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (GameManager.Instance.USEITEM == false &&
                                                                GameManager.Instance.player.getCraftCount() > 0)
                                                            {
                                                                GameManager.Instance.useItem(GameManager.Instance.player.
                                                                    getCraftBag()[GameManager.Instance.menuOption +
                                                                                  textureMNG.SelectY].ID);
                                                                print("sdsd222");
                                                                break;
                                                            }

                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (GameManager.Instance.USEITEM == false &&
                                                            GameManager.Instance.player.getCraftCount() > 0)
                                                        {
                                                            textureMNG.SelectZ = 0;
                                                            break;
                                                        }

                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                int selectZ = textureMNG.SelectZ;
                                                if (selectZ != -1)
                                                {
                                                    if (selectZ != 0)
                                                    {
                                                        if (selectZ != 1)
                                                        {
                                                            if (selectZ != 2)
                                                            {
                                                                return;
                                                            }

                                                            textureMNG.SelectZ = -1;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            if (GameManager.Instance.USEITEM == false &&
                                                                GameManager.Instance.player.getItemCount() > 0)
                                                            {
                                                                GameManager.Instance.discardItem(GameManager.Instance.
                                                                    player.getItemBag()[GameManager.Instance.menuOption +
                                                                                        textureMNG.SelectY].ID);
                                                                break;
                                                            }

                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (GameManager.Instance.USEITEM == false &&
                                                            GameManager.Instance.player.getItemCount() > 0)
                                                        {
                                                            // Items follow the craft pattern: useItem by the ID
                                                            // at the selected index, with the cursor and submenu
                                                            // left in place.
                                                            GameManager.Instance.useItem(GameManager.Instance.player.
                                                                getItemBag()[GameManager.Instance.menuOption +
                                                                             textureMNG.SelectY].ID);
                                                            break;
                                                        }

                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (GameManager.Instance.USEITEM == false &&
                                                        GameManager.Instance.player.getItemCount() > 0)
                                                    {
                                                        textureMNG.SelectZ = 0;
                                                        break;
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The key tab has no submenu: CONFIRM uses the key at
                                            // row plus scroll directly, when any key is held.
                                            if (GameManager.Instance.USEITEM == false &&
                                                GameManager.Instance.player.getKeyCount() > 0)
                                            {
                                                GameManager.Instance.useItem(GameManager.Instance.player.getKey(
                                                    GameManager.Instance.menuOption +
                                                    textureMNG.SelectY).ID);
                                            }

                                            break;
                                        }
                                    }
                                    case GAMEMENUSTATE.EQUIP:
                                    {
                                        int selectX = textureMNG.SelectX;
                                        if (selectX != 0)
                                        {
                                            if (selectX < 1 || selectX > 4)
                                            {
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // On the slot list, confirming slot n calls
                                            // filterGearBag(n) while menuOption still holds n. It
                                            // then opens that slot's list as SelectX n + 1 at row
                                            // 0. Each slot case returns at once, skipping the
                                            // equip code below.
                                            switch (GameManager.Instance.menuOption)
                                            {
                                                case 0:
                                                    GameManager.Instance.filterGearBag(GameManager.Instance.menuOption);
                                                    GameManager.Instance.menuOption = 0;
                                                    textureMNG.SelectX = 1;
                                                    return;
                                                case 1:
                                                    GameManager.Instance.filterGearBag(GameManager.Instance.menuOption);
                                                    GameManager.Instance.menuOption = 0;
                                                    textureMNG.SelectX = 2;
                                                    return;
                                                case 2:
                                                    GameManager.Instance.filterGearBag(GameManager.Instance.menuOption);
                                                    GameManager.Instance.menuOption = 0;
                                                    textureMNG.SelectX = 3;
                                                    return;
                                                case 3:
                                                    GameManager.Instance.filterGearBag(GameManager.Instance.menuOption);
                                                    GameManager.Instance.menuOption = 0;
                                                    textureMNG.SelectX = 4;
                                                    return;
                                                default:
                                                    return;
                                            }
                                        }

                                        // In a slot's list, the chosen entry becomes selectedGear
                                        // and is equipped. The cursor then returns to the slot
                                        // list on the slot it came from, menuOption = SelectX - 1;
                                        // from SelectX 3 it goes back to slot 2. An empty filtered
                                        // list leaves everything as it is.
                                        if (GameManager.Instance.filteredEquipBag.Count > 0)
                                        {
                                            GameManager.Instance.selectedGear = GameManager.Instance.
                                                filteredEquipBag[textureMNG.SelectY + GameManager.Instance.menuOption];
                                            GameManager.Instance.equipWeapon();
                                            GameManager.Instance.menuOption = textureMNG.SelectX - 1;
                                            textureMNG.SelectX = 0;
                                            textureMNG.SelectY = 0;
                                            break;
                                        }

                                        break;
                                    }
                                    case GAMEMENUSTATE.SKILL:
                                        // The cell index from the skill grid, 0 to 3, goes
                                        // straight to assignSkillPoint.
                                        player.assignSkillPoint(GameManager.Instance.menuOption);
                                        break;
                                    case GAMEMENUSTATE.SPELLS:
                                        // Uses the first team member's spell at the current row,
                                        // with no scroll offset added.
                                        if (player.team[0].getSpellCount() > 0)
                                        {
                                            player.useSpell(player.team[0].getSpell(GameManager.Instance.menuOption).ID);
                                        }

                                        break;
                                    case GAMEMENUSTATE.OPTIONS:
                                    {
                                        // As on the title screen, only rows 7 and 8 act.
                                        // Afterwards the menu returns to NEUTRAL with the cursor
                                        // on 5, the entry that opens OPTIONS.
                                        if (GameManager.Instance.menuOption <= 6)
                                        {
                                            return;
                                        }

                                        if (GameManager.Instance.menuOption == 7)
                                        {
                                            GameManager.Instance.loadOptionsData();
                                            SoundEngine.Instance.setMusicVolume();
                                            SoundEngine.Instance.setSFXVolume();
                                        }
                                        else
                                        {
                                            if (GameManager.Instance.menuOption == 8)
                                            {
                                                GameManager.Instance.saveOptionsData();
                                            }
                                        }

                                        GameManager.Instance.menuOption = 5;
                                        textureMNG.SelectX = 0;
                                        mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                        break;
                                    }
                                    case GAMEMENUSTATE.STATS:
                                    case GAMEMENUSTATE.MONSTERSTONE:
                                    case GAMEMENUSTATE.WARPFLUTE:
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case "BACK":

                                // BACK works only with no text box shown and USEITEM false. The
                                // cancel sound then plays for every menu state below.
                                if (GameManager.Instance.textDisplay == false && GameManager.Instance.USEITEM == false)
                                {
                                    SoundEngine.Instance.playEffect(22);
                                    switch (mainMenu.menuState)
                                    {
                                        case GAMEMENUSTATE.NEUTRAL:
                                            // From the neutral list, BACK closes the pause menu
                                            // through the PAUSESWITCH coroutine.
                                            StartCoroutine(mainMenu.PAUSESWITCH());
                                            break;
                                        case GAMEMENUSTATE.STATS:
                                            // menuState - 1 puts the cursor back on the neutral
                                            // entry that opened this submenu. This holds only if
                                            // each state's enum value is one above its neutral
                                            // entry: STATS for entry 0, ITEM for entry 1, and so
                                            // on.
                                            GameManager.Instance.menuOption = (int) (mainMenu.menuState - 1);
                                            mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                            break;
                                        case GAMEMENUSTATE.ITEM:
                                        {
                                            // Inside an open action submenu, the first BACK only
                                            // moves its cursor to 2. BACK with no submenu open, or
                                            // with the cursor already on 2, leaves the item screen
                                            // and resets the tab and the submenu.
                                            if (textureMNG.SelectZ == -1 || textureMNG.SelectZ == 2)
                                            {
                                                GameManager.Instance.menuOption =
                                                    (int) (mainMenu.menuState - 1);
                                                textureMNG.SelectX = 0;
                                                mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                                textureMNG.SelectZ = -1;
                                                break;
                                            }

                                            textureMNG.SelectZ = 2;
                                            break;
                                        }
                                        case GAMEMENUSTATE.EQUIP:
                                        {
                                            // From the slot list, BACK leaves EQUIP. From a slot's
                                            // list it returns to the slot list with the cursor on
                                            // that slot, SelectX - 1, and the scroll cleared.
                                            switch (textureMNG.SelectX)
                                            {
                                                case 0:
                                                    GameManager.Instance.menuOption =
                                                        (int) (mainMenu.menuState - 1);
                                                    mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                                    break;
                                                case 1:
                                                    GameManager.Instance.menuOption = 0;
                                                    textureMNG.SelectX = 0;
                                                    textureMNG.SelectY = 0;
                                                    break;
                                                case 2:
                                                    GameManager.Instance.menuOption = 1;
                                                    textureMNG.SelectX = 0;
                                                    textureMNG.SelectY = 0;
                                                    break;
                                                case 3:
                                                    GameManager.Instance.menuOption = 2;
                                                    textureMNG.SelectX = 0;
                                                    textureMNG.SelectY = 0;
                                                    break;
                                                case 4:
                                                    GameManager.Instance.menuOption = 3;
                                                    textureMNG.SelectX = 0;
                                                    textureMNG.SelectY = 0;
                                                    break;
                                            }

                                            break;
                                        }
                                        case GAMEMENUSTATE.SKILL:
                                        case GAMEMENUSTATE.SPELLS:
                                            // SKILL and SPELLS return to their neutral entries by
                                            // the same menuState - 1 rule.
                                            GameManager.Instance.menuOption = (int) (mainMenu.menuState - 1);
                                            mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                            break;
                                        case GAMEMENUSTATE.OPTIONS:
                                            // BACK in options works in two stages. The first press
                                            // moves the cursor to row 7. The second, on row 7,
                                            // does what CONFIRM does there: it reloads the options
                                            // data and both volumes, then returns to NEUTRAL on
                                            // entry 5.
                                            if (GameManager.Instance.menuOption != 7)
                                            {
                                                GameManager.Instance.menuOption = 7;
                                                break;
                                            }

                                            GameManager.Instance.loadOptionsData();
                                            SoundEngine.Instance.setMusicVolume();
                                            SoundEngine.Instance.setSFXVolume();
                                            GameManager.Instance.menuOption = 5;
                                            textureMNG.SelectX = 0;
                                            mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
                                            break;
                                    }
                                }

                                break;
                            case "START":

                                // START closes the pause menu from any submenu, under the same
                                // text and USEITEM conditions as BACK.
                                if (GameManager.Instance.textDisplay == false && GameManager.Instance.USEITEM == false)
                                {
                                    StartCoroutine(mainMenu.PAUSESWITCH());
                                }

                                break;
                        }
                    }
                    else
                    {
                        // Walking input is taken only when no text is shown, the player is not
                        // mid-step and no warp is running. The held-arrow repeat from Update
                        // depends on this check to wait out each step.
                        if (GameManager.Instance.textDisplay == false && player.isMoving == false &&
                            mapEngine.Instance.WARP == false)
                        {
                            switch (button)
                            {
                                case "UP":
                                {
                                    // A press in a direction the player does not face only turns
                                    // them and plays the facing animation; the next accepted press
                                    // in that direction acts. With the arrow held on the map, the
                                    // player turns on one frame and moves on a later one, because
                                    // Update frees the lock while the player is idle.
                                    if (player.playerDirection != PlayerManager.ORIENTATION.UP)
                                    {
                                        player.playerDirection = PlayerManager.ORIENTATION.UP;
                                        player.Animation();
                                        break;
                                    }

                                    // When portalCheck returns true, the press does nothing more
                                    // here; walking and pushing happen only when it returns false.
                                    if (mapEngine.Instance.portalCheck(player.ppy, player.ppx, PlayerManager.ORIENTATION.UP) ==
                                        false)
                                    {
                                        // The object ahead, from autoCheck, is compared with this
                                        // fixed list of values. ArrayList.Contains uses Equals on
                                        // boxed values, so only an int result can match. On a
                                        // match, pushMechanics pushes the object toward the tag
                                        // from findTag if equippedSpell is 1. Otherwise a message
                                        // shows and the player does not move.
                                        ArrayList pushableIDs = new ArrayList();
                                        pushableIDs.Add(257);
                                        pushableIDs.Add(258);
                                        pushableIDs.Add(273);
                                        pushableIDs.Add(302);
                                        pushableIDs.Add(316);
                                        if (pushableIDs.Contains(mapEngine.Instance.autoCheck()))
                                        {
                                            if (player.equippedSpell == 1)
                                            {
                                                mapEngine.Instance.pushMechanics(mapEngine.Instance.autoCheck(),
                                                    mapEngine.Instance.findTag("UP"), PlayerManager.ORIENTATION.UP);
                                                break;
                                            }

                                            GameManager.Instance.setandtype("THIS IS TOO HEAVY TO PUSH", false);
                                            break;
                                        }

                                        // Only a press that clears both checks reaches MovePlayer,
                                        // which still rejects impassable tiles itself.
                                        MovePlayer(0);
                                    }

                                    break;
                                }
                                case "DOWN":
                                {
                                    // DOWN, LEFT and RIGHT repeat the same turn, portal, push and
                                    // walk sequence with their own orientation, findTag direction
                                    // and MovePlayer code (1, 2 and 3).
                                    if (player.playerDirection != PlayerManager.ORIENTATION.DOWN)
                                    {
                                        player.playerDirection = PlayerManager.ORIENTATION.DOWN;
                                        player.Animation();
                                        break;
                                    }

                                    if (mapEngine.Instance.portalCheck(player.ppy, player.ppx,
                                        PlayerManager.ORIENTATION.DOWN) == false)
                                    {
                                        ArrayList pushableIDs = new ArrayList();
                                        pushableIDs.Add(257);
                                        pushableIDs.Add(258);
                                        pushableIDs.Add(273);
                                        pushableIDs.Add(302);
                                        pushableIDs.Add(316);
                                        if (pushableIDs.Contains(mapEngine.Instance.autoCheck()))
                                        {
                                            if (player.equippedSpell == 1)
                                            {
                                                mapEngine.Instance.pushMechanics(mapEngine.Instance.autoCheck(),
                                                    mapEngine.Instance.findTag("DOWN"), PlayerManager.ORIENTATION.DOWN);
                                                break;
                                            }

                                            GameManager.Instance.setandtype("THIS IS TOO HEAVY TO PUSH", false);
                                            break;
                                        }

                                        MovePlayer(1);
                                    }

                                    break;
                                }
                                case "LEFT":
                                {
                                    if (player.playerDirection != PlayerManager.ORIENTATION.LEFT)
                                    {
                                        player.playerDirection = PlayerManager.ORIENTATION.LEFT;
                                        player.Animation();
                                        break;
                                    }

                                    if (mapEngine.Instance.portalCheck(player.ppy, player.ppx, PlayerManager.ORIENTATION.LEFT) ==
                                        false)
                                    {
                                        ArrayList pushableIDs = new ArrayList();
                                        pushableIDs.Add(257);
                                        pushableIDs.Add(258);
                                        pushableIDs.Add(273);
                                        pushableIDs.Add(302);
                                        pushableIDs.Add(316);
                                        if (pushableIDs.Contains(mapEngine.Instance.autoCheck()))
                                        {
                                            if (player.equippedSpell == 1)
                                            {
                                                mapEngine.Instance.pushMechanics(mapEngine.Instance.autoCheck(),
                                                    mapEngine.Instance.findTag("LEFT"), PlayerManager.ORIENTATION.LEFT);
                                                break;
                                            }

                                            GameManager.Instance.setandtype("THIS IS TOO HEAVY TO PUSH", false);
                                            break;
                                        }

                                        MovePlayer(2);
                                    }

                                    break;
                                }
                                case "RIGHT":
                                {
                                    if (player.playerDirection != PlayerManager.ORIENTATION.RIGHT)
                                    {
                                        player.playerDirection = PlayerManager.ORIENTATION.RIGHT;
                                        player.Animation();
                                        break;
                                    }

                                    if (mapEngine.Instance.portalCheck(player.ppy, player.ppx,
                                        PlayerManager.ORIENTATION.RIGHT) == false)
                                    {
                                        ArrayList pushableIDs = new ArrayList();
                                        pushableIDs.Add(257);
                                        pushableIDs.Add(258);
                                        pushableIDs.Add(273);
                                        pushableIDs.Add(302);
                                        pushableIDs.Add(316);
                                        if (pushableIDs.Contains(mapEngine.Instance.autoCheck()))
                                        {
                                            if (player.equippedSpell == 1)
                                            {
                                                mapEngine.Instance.pushMechanics(mapEngine.Instance.autoCheck(),
                                                    mapEngine.Instance.findTag("RIGHT"), PlayerManager.ORIENTATION.RIGHT);
                                                break;
                                            }

                                            GameManager.Instance.setandtype("THIS IS TOO HEAVY TO PUSH", false);
                                            break;
                                        }

                                        MovePlayer(3);
                                    }

                                    break;
                                }
                                case "CONFIRM":


                                    // CONFIRM acts on the tile the player faces. A layer-1 value
                                    // other than 0, 261, 262 or 300 goes to objInteract, together
                                    // with the faced tag from findTag.
                                    switch (player.playerDirection)
                                    {
                                        case PlayerManager.ORIENTATION.UP:
                                            if (!new int[]
                                            {
                                                0, 261, 262, 300
                                            }.Contains(mapEngine.Instance.coordinateCheck(1, "UP",
                                                player.ppy * -1, player.ppx)))
                                            {
                                                mapEngine.Instance.objInteract(mapEngine.Instance.findTag("UP"));
                                            }
                                            else
                                            {
                                                // Facing up only: when the layer-1 value is in that
                                                // set, layer 0 is checked instead. Value 1 starts
                                                // setSign through battleEngine's textureMNG, 34
                                                // calls Save, 72 starts specialAction(8, ...) and
                                                // 172 starts specialAction(9, ...). coordinateCheck
                                                // runs again for each comparison.
                                                if (mapEngine.Instance.coordinateCheck(0, "UP", player.ppy * -1,
                                                    player.ppx) == 1)
                                                {
                                                    StartCoroutine(battleEngine.Instance.textureMNG.setSign());
                                                }
                                                else
                                                {
                                                    if (mapEngine.Instance.coordinateCheck(0, "UP", player.ppy * -1,
                                                        player.ppx) == 34)
                                                    {
                                                        GameManager.Instance.Save();
                                                    }
                                                    else
                                                    {
                                                        if (mapEngine.Instance.coordinateCheck(0, "UP", player.ppy * -1,
                                                            player.ppx) == 72)
                                                        {
                                                            // The third argument is the 1D index of the faced
                                                            // tile, at row (ppy + 1) * -1 and column ppx. With
                                                            // ppy -5 and ppx 3, coordinate2Dto1D receives row 4
                                                            // and column 3.
                                                            StartCoroutine(GameManager.Instance.specialAction(8, 0,
                                                                mapEngine.Instance.coordinate2Dto1D(
                                                                    (player.ppy + 1) * -1, player.ppx)));
                                                        }
                                                        else
                                                        {
                                                            if (mapEngine.Instance.coordinateCheck(0, "UP",
                                                                    player.ppy * -1, player.ppx) == 172)
                                                            {
                                                                StartCoroutine(GameManager.Instance.specialAction(9, 0,
                                                                    mapEngine.Instance.coordinate2Dto1D(
                                                                        (player.ppy + 1) * -1, player.ppx)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            break;
                                        case PlayerManager.ORIENTATION.DOWN:
                                            // Facing down, left or right, CONFIRM only reaches
                                            // objInteract; the layer-0 checks above do not apply.
                                            if (new int[]
                                            {
                                                0, 261, 262, 300
                                            }.Contains(mapEngine.Instance.coordinateCheck(1, "DOWN", player.ppy * -1,
                                                player.ppx)) == false)
                                            {
                                                mapEngine.Instance.objInteract(
                                                    mapEngine.Instance.findTag("DOWN"));
                                            }

                                            break;
                                        case PlayerManager.ORIENTATION.LEFT:
                                            if (new int[]
                                            {
                                                0, 261, 262, 300
                                            }.Contains(mapEngine.Instance.coordinateCheck(1, "LEFT",
                                                player.ppy * -1, player.ppx)) == false)
                                            {
                                                mapEngine.Instance.objInteract(
                                                    mapEngine.Instance.findTag("LEFT"));
                                            }

                                            break;
                                        case PlayerManager.ORIENTATION.RIGHT:
                                            if (new int[]
                                            {
                                                0, 261, 262, 300
                                            }.Contains(mapEngine.Instance.coordinateCheck(1, "RIGHT", player.ppy * -1,
                                                player.ppx)) == false)
                                            {
                                                mapEngine.Instance.objInteract(
                                                    mapEngine.Instance.findTag("RIGHT"));
                                            }

                                            break;
                                    }

                                    break;
                                case "BACK":

                                    // BACK on the map starts castSpell unless a spell is already
                                    // active.
                                    if (player.spellActive == false)
                                    {
                                        StartCoroutine(player.castSpell());
                                    }

                                    break;
                                case "START":

                                    // START opens the pause menu and puts its cursor on entry 0.
                                    StartCoroutine(mainMenu.PAUSESWITCH());
                                    GameManager.Instance.menuOption = 0;
                                    break;
                                case "SELECT":
                                    // SELECT calls rotateSkill with no further checks.
                                    player.rotateSkill();
                                    break;
                            }
                        }
                    }

                    break;
                }
                case GAMESTATE.BATTLE:
                {
                    // Battle input is accepted only while the engine is not RUNNING and is in the
                    // DECISION state. At any other moment the button is dropped.
                    if (battleEngine.Instance.RUNNING)
                    {
                        return;
                    }

                    if (battleEngine.Instance.currentState != battleEngine.BATTLESTATE.DECISION)
                    {
                        return;
                    }

                    switch (button)
                    {
                        case "UP":
                        {
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.MAIN:
                                    // The main battle menu has two entries, 0 and 1, and UP and
                                    // DOWN just swap between them.
                                    if (battleEngine.Instance.menuOption == 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.menuOption = 0;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.FIGHT:
                                    if (battleEngine.Instance.menuOption > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.menuOption--;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.SPELLS:
                                case battleEngine.MENUSTATE.ITEMS:
                                    // In spell and item lists, UP scrolls first and moves the row
                                    // only once SelectY is 0. With row 3 and SelectY 2 (entry 5),
                                    // UP gives SelectY 1 (entry 4) and keeps row 3.
                                    if (battleEngine.Instance.textureMNG.SelectY > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.textureMNG.SelectY--;
                                        break;
                                    }

                                    if (battleEngine.Instance.menuOption > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.menuOption--;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.TARGET:
                                {
                                    // Target choice skips enemies whose hardStatus is OUT and
                                    // searches toward index 0 for the nearest live one. If none is
                                    // found, the target stays and no sound plays.
                                    for (int i = battleEngine.Instance.targetOption - 1; i >= 0; i--)
                                    {
                                        if (GameManager.Instance.cpuTeam[i].hardStatus != status.OUT)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            battleEngine.Instance.targetOption = i;
                                            break;
                                        }
                                    }

                                    break;
                                }
                            }

                            break;
                        }
                        case "DOWN":
                        {
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.MAIN:
                                    if (battleEngine.Instance.menuOption == 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.menuOption = 1;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.FIGHT:
                                    // The fight list has entries 0 to 3, read by CONFIRM below as
                                    // attack, spell, defend and item.
                                    if (battleEngine.Instance.menuOption < 3)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        battleEngine.Instance.menuOption += 1;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.SPELLS:
                                    // Battle lists show four rows, 0 to 3, scrolled by
                                    // battleEngine's textureMNG.SelectY. With 6 spells, DOWN moves
                                    // the row to 3, then scrolls while row + SelectY < 5, ending
                                    // at SelectY 2 on entry 5, the last. The list belongs to the
                                    // member now choosing, team[pickSwitch].
                                    if (battleEngine.Instance.menuOption + battleEngine.Instance.textureMNG.SelectY <
                                        GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpellCount() - 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        // A row above 2 is row 3, the last visible row, so further
                                        // DOWN presses scroll instead.
                                        if (battleEngine.Instance.menuOption > 2)
                                        {
                                            battleEngine.Instance.textureMNG.SelectY += 1;
                                            break;
                                        }

                                        battleEngine.Instance.menuOption += 1;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.ITEMS:
                                    // Items use the same four-row rule over the player's whole
                                    // item bag.
                                    if (battleEngine.Instance.menuOption + battleEngine.Instance.textureMNG.SelectY <
                                        GameManager.Instance.player.getItemCount() - 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        if (battleEngine.Instance.menuOption > 2)
                                        {
                                            battleEngine.Instance.textureMNG.SelectY += 1;
                                            break;
                                        }

                                        battleEngine.Instance.menuOption += 1;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.TARGET:
                                {
                                    // Uses the same skip-OUT search as UP, toward the end of
                                    // cpuTeam.
                                    for (int j = battleEngine.Instance.targetOption + 1;
                                        j < GameManager.Instance.cpuTeam.Count;
                                        j++)
                                    {
                                        if (GameManager.Instance.cpuTeam[j].hardStatus != status.OUT)
                                        {
                                            SoundEngine.Instance.playEffect(20);
                                            battleEngine.Instance.targetOption = j;
                                            break;
                                        }
                                    }

                                    break;
                                }
                            }

                            break;
                        }
                        case "LEFT":
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.FIGHT:
                                case battleEngine.MENUSTATE.SPELLS:
                                case battleEngine.MENUSTATE.ITEMS:
                                case battleEngine.MENUSTATE.TARGET:
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case "RIGHT":
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.FIGHT:
                                case battleEngine.MENUSTATE.SPELLS:
                                case battleEngine.MENUSTATE.ITEMS:
                                case battleEngine.MENUSTATE.TARGET:
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case "CONFIRM":
                        {
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.MAIN:
                                {
                                    SoundEngine.Instance.playEffect(21);
                                    int menuOption = battleEngine.Instance.menuOption;
                                    // Entry 1 starts the run coroutine. Entry 0 opens the fight
                                    // list for the first party member whose hardStatus is not OUT.
                                    // If every member is OUT, pickSwitch keeps its previous value.
                                    if (menuOption != 0)
                                    {
                                        if (menuOption == 1)
                                        {
                                            StartCoroutine(battleEngine.Instance.run());
                                        }
                                    }
                                    else
                                    {
                                        battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.FIGHT;
                                        for (int k = 0; k < player.team.Count; k++)
                                        {
                                            if (player.team[k].hardStatus != status.OUT)
                                            {
                                                battleEngine.Instance.pickSwitch = k;
                                                break;
                                            }
                                        }
                                    }

                                    break;
                                }
                                case battleEngine.MENUSTATE.FIGHT:
                                {
                                    SoundEngine.Instance.playEffect(21);
                                    switch (battleEngine.Instance.menuOption)
                                    {
                                        case 0:
                                            // Attack fills in only the type and range. Target, ID,
                                            // side and speed are filled in when the target is
                                            // confirmed. selectSprite runs on this class's
                                            // textureMNG, as a coroutine owned by this component.
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type =
                                                commandType.ATTACK;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].range =
                                                moveRange.SINGLE;
                                            battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.TARGET;
                                            StartCoroutine(textureMNG.selectSprite());
                                            break;
                                        case 1:
                                            // The spell entry checks the spell count of the
                                            // member now choosing.
                                            if (player.team[battleEngine.Instance.pickSwitch].getSpellCount() > 0)
                                            {
                                                // The spell list opens at row 0. The command's range
                                                // and move are set only when a spell is confirmed.
                                                battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type =
                                                    commandType.SPELL;
                                                battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.SPELLS;
                                                battleEngine.Instance.menuOption = 0;
                                                break;
                                            }

                                            GameManager.Instance.setandtype("YOU DONT HAVE ANY SPELLS.", true);
                                            break;
                                        case 2:
                                            // Defend needs no target, so the command is completed
                                            // here: priority 3, range SELF, the member's index as
                                            // ID, the player side, and the member's SPEED stat.
                                            // menuRotateF then takes over with the cursor at 0.
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type =
                                                commandType.DEFEND;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].priority = 3;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].range =
                                                moveRange.SELF;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].ID =
                                                battleEngine.Instance.pickSwitch;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].cpuSide =
                                                false;
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].speed =
                                                player.team[battleEngine.Instance.pickSwitch].stats["SPEED"];
                                            battleEngine.Instance.menuOption = 0;
                                            battleEngine.Instance.menuRotateF();
                                            break;
                                        case 3:
                                            // The item entry opens only when the player's bag has
                                            // items. Otherwise a message shows and the fight list
                                            // stays.
                                            if (player.getItemCount() > 0)
                                            {
                                                battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type =
                                                    commandType.ITEM;
                                                battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.ITEMS;
                                                battleEngine.Instance.menuOption = 0;
                                                break;
                                            }

                                            GameManager.Instance.setandtype("YOU DONT HAVE ANY ITEMS.", true);
                                            break;
                                    }

                                    break;
                                }
                                case battleEngine.MENUSTATE.SPELLS:
                                {
                                    SoundEngine.Instance.playEffect(21);
                                    // Spell costs are halved when the member has ability SCHOLAR,
                                    // or when the player is a MAGE whose first skill value is at
                                    // least 2. && binds tighter than ||, so the SCHOLAR test alone
                                    // is enough.
                                    int manaDivisor =
                                        player.team[battleEngine.Instance.pickSwitch].ability == AbilityType.SCHOLAR ||
                                        GameManager.Instance.player.playerClass == PlayerManager.CLASS.MAGE &&
                                        GameManager.Instance.player.getSkillValues()[0] >= 2
                                            ? 2
                                            : 1;
                                    // The cost is divided with integer division before the MP
                                    // check: a cost of 15 with divisor 2 needs 7 MP.
                                    if (player.team[battleEngine.Instance.pickSwitch].getSpell(
                                            battleEngine.Instance.menuOption +
                                            battleEngine.Instance.textureMNG.SelectY).manaCost / manaDivisor <=
                                        player.team[battleEngine.Instance.pickSwitch].stats["MP"])
                                    {
                                        battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].move =
                                            battleEngine.Instance.menuOption +
                                            battleEngine.Instance.textureMNG.SelectY;
                                        battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].range =
                                            player.team[battleEngine.Instance.pickSwitch].getSpell(
                                                battleEngine.Instance.menuOption +
                                                battleEngine.Instance.textureMNG.SelectY).range;
                                        // A SINGLE-range spell goes on to target choice, which
                                        // fills in ID, side and speed later. Spells with any other
                                        // range are completed and handed to menuRotateF here.
                                        // Either way, move already holds the chosen spell index.
                                        if (battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].range ==
                                            moveRange.SINGLE)
                                        {
                                            battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.TARGET;
                                            break;
                                        }

                                        battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].ID =
                                            battleEngine.Instance.pickSwitch;
                                        battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].cpuSide = false;
                                        battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].speed =
                                            player.team[battleEngine.Instance.pickSwitch].stats["SPEED"];
                                        battleEngine.Instance.menuOption = 0;
                                        battleEngine.Instance.menuRotateF();
                                        break;
                                    }

                                    GameManager.Instance.setandtype(
                                        "YOU DO NOT HAVE ENOUGH MP TO PERFORM THIS MOVE.", true);
                                    break;
                                }
                                case battleEngine.MENUSTATE.ITEMS:
                                    SoundEngine.Instance.playEffect(21);
                                    // Items take priority 3, like defend, and store the bag index
                                    // row + SelectY in move. No target is chosen.
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].priority = 3;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].ID =
                                        battleEngine.Instance.pickSwitch;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].cpuSide = false;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].move =
                                        battleEngine.Instance.menuOption +
                                        battleEngine.Instance.textureMNG.SelectY;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].speed =
                                        player.team[battleEngine.Instance.pickSwitch].stats["SPEED"];
                                    battleEngine.Instance.menuOption = 0;
                                    battleEngine.Instance.menuRotateF();
                                    break;
                                case battleEngine.MENUSTATE.TARGET:
                                    SoundEngine.Instance.playEffect(21);
                                    // Target confirm completes whichever command led here, an
                                    // attack or a single-target spell, with the chosen enemy
                                    // index.
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].target =
                                        battleEngine.Instance.targetOption;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].ID =
                                        battleEngine.Instance.pickSwitch;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].cpuSide = false;
                                    battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].speed =
                                        player.team[battleEngine.Instance.pickSwitch].stats["SPEED"];
                                    battleEngine.Instance.menuOption = 0;
                                    battleEngine.Instance.menuRotateF();
                                    break;
                            }

                            break;
                        }
                        case "BACK":
                        {
                            switch (battleEngine.Instance.menuSwitch)
                            {
                                case battleEngine.MENUSTATE.FIGHT:
                                    SoundEngine.Instance.playEffect(22);
                                    // BACK from the fight list goes to the previous member who is
                                    // not OUT; if every earlier member is OUT, pickSwitch stays.
                                    // From the first member it returns to the main menu at entry
                                    // 0.
                                    if (battleEngine.Instance.pickSwitch > 0)
                                    {
                                        for (int i = battleEngine.Instance.pickSwitch; i > 0; i--)
                                        {
                                            if (player.team[i - 1].hardStatus != status.OUT)
                                            {
                                                battleEngine.Instance.pickSwitch = i - 1;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.MAIN;
                                        battleEngine.Instance.menuOption = 0;
                                    }

                                    break;
                                case battleEngine.MENUSTATE.SPELLS:
                                    SoundEngine.Instance.playEffect(22);
                                    battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.FIGHT;
                                    // Leaving a sub-list puts the cursor back on the fight command
                                    // that opened it: 1 for spells, 3 for items, and clears the
                                    // scroll.
                                    battleEngine.Instance.menuOption = 1;
                                    battleEngine.Instance.textureMNG.SelectY = 0;
                                    break;
                                case battleEngine.MENUSTATE.ITEMS:
                                    SoundEngine.Instance.playEffect(22);
                                    battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.FIGHT;
                                    battleEngine.Instance.menuOption = 3;
                                    battleEngine.Instance.textureMNG.SelectY = 0;
                                    break;
                                case battleEngine.MENUSTATE.TARGET:
                                    SoundEngine.Instance.playEffect(22);
                                    // An attack goes back to the fight list with the cursor on the
                                    // attack entry, 0.
                                    if (battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type ==
                                        commandType.ATTACK)
                                    {
                                        battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.FIGHT;
                                        battleEngine.Instance.menuOption = 0;
                                        break;
                                    }

                                    // From target selection, BACK returns to the screen the
                                    // command came from, with the cursor on the chosen spell when
                                    // it was a spell: its row is the spell's index less the kept
                                    // scroll (SelectY).
                                    if (battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type ==
                                        commandType.SPELL)
                                    {
                                        battleEngine.Instance.menuSwitch = battleEngine.MENUSTATE.SPELLS;
                                        battleEngine.Instance.menuOption =
                                            battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].move -
                                            battleEngine.Instance.textureMNG.SelectY;
                                    }

                                    break;
                            }

                            break;
                        }
                    }

                    break;
                }
                case GAMESTATE.SHOP:
                {
                    // Shop input waits while text shows or SHOPACTIVE is set. SelectX 0 is the top
                    // list (0 buy, 1 sell, 2 leave), 1 the buy list and 2 the sell list. Lists
                    // show four rows, with menuOption as the row and SelectY as the scroll.
                    if (GameManager.Instance.textDisplay == false && GameManager.Instance.SHOPACTIVE == false)
                    {
                        switch (button)
                        {
                            case "UP":
                                // UP scrolls first and moves the row only once the scroll is back
                                // at 0, the same order as the battle lists.
                                if (textureMNG.SelectY > 0)
                                {
                                    SoundEngine.Instance.playEffect(20);
                                    textureMNG.SelectY -= 1;
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.menuOption -= 1;
                                    }
                                }

                                break;
                            case "DOWN":
                                // The top list has entries 0 to 2.
                                if (textureMNG.SelectX == 0)
                                {
                                    if (GameManager.Instance.menuOption < 2)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.menuOption++;
                                    }
                                }
                                else
                                {
                                    if (textureMNG.SelectX == 1)
                                    {
                                        // Buy list: with 7 shop items, DOWN moves the row to 3,
                                        // then scrolls while row + SelectY < 6, stopping at
                                        // SelectY 3 on entry 6. The sound plays after the move,
                                        // and only when a move happened.
                                        if (GameManager.Instance.menuOption + textureMNG.SelectY <
                                            GameManager.Instance.getShopItemsCount() - 1)
                                        {
                                            if (GameManager.Instance.menuOption < 3)
                                            {
                                                GameManager.Instance.menuOption++;
                                            }
                                            else
                                            {
                                                textureMNG.SelectY++;
                                            }

                                            SoundEngine.Instance.playEffect(20);
                                        }
                                    }
                                    else
                                    {
                                        if (textureMNG.SelectX == 2)
                                        {
                                            // The sell list uses the same four-row rule over the
                                            // player's item bag.
                                            if (GameManager.Instance.menuOption +
                                                battleEngine.Instance.textureMNG.SelectY <
                                                GameManager.Instance.player.getItemCount() - 1)
                                            {
                                                SoundEngine.Instance.playEffect(20);
                                                if (GameManager.Instance.menuOption > 2)
                                                {
                                                    battleEngine.Instance.textureMNG.SelectY += 1;
                                                }
                                                else
                                                {
                                                    GameManager.Instance.menuOption++;
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                            case "CONFIRM":
                            {
                                int selectX = textureMNG.SelectX;
                                if (selectX != 0)
                                {
                                    if (selectX == 1)
                                    {
                                        // Buying passes the shop item at row + scroll; selling
                                        // passes only that index.
                                        GameManager.Instance.buyItem(
                                            GameManager.Instance.getShopItem(GameManager.Instance.menuOption +
                                                                             textureMNG.SelectY));
                                    }
                                    else
                                    {
                                        if (selectX == 2)
                                        {
                                            GameManager.Instance.sellItem(GameManager.Instance.menuOption +
                                                                          textureMNG.SelectY);
                                        }
                                    }
                                }
                                else
                                {
                                    switch (GameManager.Instance.menuOption)
                                    {
                                        case 0:
                                            SoundEngine.Instance.playEffect(21);
                                            textureMNG.SelectX = 1;
                                            GameManager.Instance.menuOption = 0;
                                            break;
                                        case 1:
                                            // Selling with an empty bag shows text entry 317 from
                                            // TEXTDB and keeps the top list on entry 1.
                                            if (player.getItemCount() == 0)
                                            {
                                                battleEngine.Instance.textureMNG.SelectX = 0;
                                                GameManager.Instance.menuOption = 1;
                                                GameManager.Instance.setandtype(
                                                    GameManager.Instance.TEXTDB.getText(317), false);
                                                break;
                                            }

                                            SoundEngine.Instance.playEffect(21);
                                            // The sell list opens at its top, with the scroll
                                            // cleared as well as the row.
                                            textureMNG.SelectX = 2;
                                            textureMNG.SelectY = 0;
                                            GameManager.Instance.menuOption = 0;
                                            break;
                                        case 2:
                                            // Entry 2 calls exitShop, and no sound is played here.
                                            GameManager.Instance.exitShop();
                                            break;
                                    }
                                }

                                break;
                            }
                            case "BACK":
                                // BACK from a list returns to the top-list entry that opened it:
                                // from the sell list (SelectX 2) the cursor lands on 1.
                                if (textureMNG.SelectX > 0)
                                {
                                    GameManager.Instance.menuOption = textureMNG.SelectX - 1;
                                    textureMNG.SelectX = 0;
                                    textureMNG.SelectY = 0;
                                }

                                break;
                        }
                    }

                    break;
                }
                case GAMESTATE.BLACKSMITH:
                {
                    // Smithing: SelectX 0 is the top list (0 forge, 1 leave), 1 picks the first
                    // item, 2 the second, and 3 follows forging. Lists show four rows, like the
                    // shop.
                    if (GameManager.Instance.textDisplay == false && GameManager.Instance.SMITHACTIVE == false)
                    {
                        switch (button)
                        {
                            case "UP":
                                if (textureMNG.SelectY > 0)
                                {
                                    SoundEngine.Instance.playEffect(20);
                                    textureMNG.SelectY -= 1;
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption > 0)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.menuOption -= 1;
                                    }
                                }

                                break;
                            case "DOWN":
                                if (textureMNG.SelectX == 0)
                                {
                                    // The top list has only entries 0 and 1.
                                    if (GameManager.Instance.menuOption < 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        GameManager.Instance.menuOption++;
                                    }
                                }
                                else
                                {
                                    // Pick lists scroll with the same four-row rule over
                                    // getSmithItemsCount.
                                    if (GameManager.Instance.menuOption + textureMNG.SelectY <
                                        GameManager.Instance.getSmithItemsCount() - 1)
                                    {
                                        SoundEngine.Instance.playEffect(20);
                                        if (GameManager.Instance.menuOption > 2)
                                        {
                                            battleEngine.Instance.textureMNG.SelectY += 1;
                                        }
                                        else
                                        {
                                            GameManager.Instance.menuOption++;
                                        }
                                    }
                                }

                                break;
                            case "CONFIRM":
                            {
                                int selectX = textureMNG.SelectX;
                                if (selectX != 0)
                                {
                                    switch (selectX)
                                    {
                                        case 1:
                                            // ID and parameter are both read from the entry before
                                            // removeSmithItem is called with the same index. The
                                            // step then advances to the second pick at row 0 with
                                            // the scroll cleared.
                                            GameManager.Instance.smithSelect =
                                                GameManager.Instance.getSmithItem(GameManager.Instance.menuOption +
                                                                                  textureMNG.SelectY).ID;
                                            GameManager.Instance.itemOneLevel =
                                                GameManager.Instance.getSmithItem(GameManager.Instance.menuOption +
                                                                                  textureMNG.SelectY).parameter;
                                            GameManager.Instance.removeSmithItem(
                                                GameManager.Instance.menuOption + textureMNG.SelectY);
                                            textureMNG.SelectX++;
                                            textureMNG.SelectY = 0;
                                            GameManager.Instance.menuOption = 0;
                                            break;
                                        case 2:
                                            // For the second pick, SelectX becomes 3 before
                                            // forgeWeapons runs, and the row and scroll are not
                                            // reset.
                                            GameManager.Instance.smithSelect2 =
                                                GameManager.Instance.getSmithItem(GameManager.Instance.menuOption +
                                                                                  textureMNG.SelectY).ID;
                                            GameManager.Instance.itemTwoLevel =
                                                GameManager.Instance.getSmithItem(GameManager.Instance.menuOption +
                                                                                  textureMNG.SelectY).parameter;
                                            GameManager.Instance.removeSmithItem(
                                                GameManager.Instance.menuOption + textureMNG.SelectY);
                                            textureMNG.SelectX++;
                                            GameManager.Instance.forgeWeapons();
                                            break;
                                    }
                                }
                                else
                                {
                                    if (GameManager.Instance.menuOption == 0)
                                    {
                                        // Forging needs at least two smith items. With fewer,
                                        // smithNoItems is called and the top list stays.
                                        if (GameManager.Instance.getSmithItemsCount() < 2)
                                        {
                                            GameManager.Instance.smithNoItems();
                                            break;
                                        }

                                        SoundEngine.Instance.playEffect(21);
                                        textureMNG.SelectX = 1;
                                        GameManager.Instance.menuOption = 0;
                                        break;
                                    }

                                    if (GameManager.Instance.menuOption == 1)
                                    {
                                        GameManager.Instance.exitSmith();
                                    }
                                }

                                break;
                            }
                            case "BACK":
                            {
                                int selectX = textureMNG.SelectX;
                                if (selectX != 0)
                                {
                                    if (selectX != 1)
                                    {
                                        if (selectX != 2)
                                        {
                                            break;
                                        }

                                        // BACK from the second pick returns the first item through
                                        // addSmithItem, sets smithSelect to -1 and reopens the
                                        // first pick at its top.
                                        GameManager.Instance.addSmithItem(GameManager.Instance.smithSelect);
                                        GameManager.Instance.smithSelect = -1;
                                        GameManager.Instance.menuOption = 0;
                                        textureMNG.SelectY = 0;
                                        textureMNG.SelectX = 1;
                                    }
                                    else
                                    {
                                        // BACK from the first pick returns to the top list at
                                        // entry 0.
                                        textureMNG.SelectX = 0;
                                        textureMNG.SelectY = 0;
                                        GameManager.Instance.menuOption = 0;
                                    }
                                }

                                break;
                            }
                        }
                    }

                    break;
                }
                // These states take no input.
                case GAMESTATE.INTRO:
                case GAMESTATE.MENU:
                case GAMESTATE.ARENA_MODE:
                    break;
            }
        }
    }

    /// <summary>
    /// The pointer handlers for the on-screen arrows only set or clear flags; the work happens when
    /// Update polls them.
    /// </summary>
    public void onPointerDown_UP()
    {
        upPressed = true;
    }

    public void onPointerUp_UP()
    {
        upPressed = false;
    }

    public void onPointerDown_DOWN()
    {
        downPressed = true;
    }

    public void onPointerUp_DOWN()
    {
        downPressed = false;
    }

    public void onPointerDown_LEFT()
    {
        leftPressed = true;
    }

    public void onPointerUp_LEFT()
    {
        leftPressed = false;
    }

    public void onPointerDown_RIGHT()
    {
        rightPressed = true;
    }

    public void onPointerUp_Right()
    {
        rightPressed = false;
    }

    /// <summary>
    /// Releasing A re-arms Command_A. Until then, a new A press is ignored.
    /// </summary>
    public void onPointerUp_A()
    {
        A_PRESSED = false;
    }

    public void onPointerDown_A()
    {
        // Unity runs a started coroutine up to its first yield at once, so CONFIRM is handled
        // within this pointer-down call.
        command_A();
    }

    private void command_A()
    {
        StartCoroutine(Command_A());
    }

    /// <summary>
    /// Fires one CONFIRM per A press, at most once every 0.25 seconds. A press at 0 fires and sets
    /// both flags. A release at 0.1 clears A_PRESSED. A press at 0.2 is dropped because COMMAND_A
    /// is still set, and a press at 0.3 fires.
    /// </summary>
    private IEnumerator Command_A()
    {
        if (COMMAND_A || A_PRESSED)
        {
            yield break;
        }

        COMMAND_A = true;
        inputHandler("CONFIRM");
        // A_PRESSED is set only after inputHandler returns, and stays set until onPointerUp_A.
        A_PRESSED = true;
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the wait does not end and
        // COMMAND_A stays set.
        yield return new WaitForSeconds(0.25f);
        COMMAND_A = false;
        yield break;
    }

    public void RETURN()
    {
        // BACK, START and SELECT fire once per call and never touch the direction lock.
        if (disableInput == false)
        {
            inputHandler("BACK");
        }
    }

    public void START()
    {
        if (disableInput == false)
        {
            inputHandler("START");
        }
    }

    public void SELECT()
    {
        if (disableInput == false)
        {
            inputHandler("SELECT");
        }
    }

    private void Update()
    {
        // On each frame, every held arrow is sent in the order UP, DOWN, LEFT, RIGHT. The first
        // accepted direction sets the lock, so later directions in the same frame are dropped;
        // with two arrows held, only the first in that order acts.
        if (disableInput == false)
        {
            if (upPressed)
            {
                inputHandler("UP");
            }

            if (downPressed)
            {
                inputHandler("DOWN");
            }

            if (leftPressed)
            {
                inputHandler("LEFT");
            }

            if (rightPressed)
            {
                inputHandler("RIGHT");
            }
        }

        // Releasing every arrow clears the lock, so the next press acts at once.
        if (upPressed == false && downPressed == false && leftPressed == false && rightPressed == false)
        {
            axisInUse = false;
            return;
        }

        // On the free map, the lock is cleared on every frame where the player stands idle and
        // able to move, so a held arrow repeats: when a step ends, the next frame sends the
        // direction again and starts another step. While a step runs, isMoving keeps the map
        // branch from acting.
        if (GameManager.Instance.gameState == GAMESTATE.MAP && player.isMoving == false && player.abletoMove &&
            mainMenu.gamePause == false)
        {
            axisInUse = false;
        }
    }

    /// <summary>
    /// Awake runs before any Start, so other components can use Instance from their own Start. It
    /// enables input and sets player.abletoMove, which needs player to be assigned.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        disableInput = false;
        player.abletoMove = true;
    }
}
