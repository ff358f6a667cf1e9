/*
 * Runs scripted events as one Unity coroutine that switches on an event ID, then on the current
 * map, the caller's state value or an NPC index passed as tag. Most cases lock player.abletoMove,
 * show text, poll a flag such as textDisplay, MOVING or SCREENWARP each frame until that step
 * ends, change map, NPC, puzzle or item state, then unlock movement. Fights span two runs: state 0
 * shows text and calls callBattle, mostly with the event ID times 100, and the state 1 branch
 * waits for gameState to be MAP again before the aftermath. Progress lives in puzzle flags, NPC
 * states, items, beatRival and menuOption, read back by later cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static UnityEngine.UI.Text;

/*
This script deals with what each coordinate on a coordinate system does.
*/
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Entry point for every event here. ID picks the case. State is a progress value the case
    /// branches on, which several cases compare with or write back into an NPC's state field. Tag
    /// is mostly the index passed to mapEngine.getNPC. The method returns an IEnumerator, so it has
    /// effect only when run through StartCoroutine. Each yield hands control back to Unity for one
    /// frame or a timed wait, and yield break ends the event early. An ID with no case reaches
    /// default and ends without doing anything.
    /// </summary>
    public IEnumerator specialAction(int ID, int state, int tag)
    {
        // Pause shared by the forced-step cases 102 to 105 and the blink in case 123. Changing it
        // changes the length of all five, since each of them waits on it twice.
        float wait = 0.25f;
        switch (ID)
        {
            // Return to the title menu
            case -1:
                {
                    // Return to the title from elsewhere. Movement stays locked through the fade,
                    // the backdrop swap and both sound effects, and is handed back only just
                    // before the state changes to the title menu.
                    player.abletoMove = false;
                    // The volume is read before stopMusic and handed back to raiseMusicVolume once
                    // the title music starts. The title therefore plays at the level that was set
                    // when this event began, not at whatever level the stop leaves behind.
                    int savedVolume = SoundEngine.Instance.music_volume;
                    // Clearing PRETITLE makes a running pretitle loop (case 0) leave through its
                    // yield break at its next 0.1 s check, instead of going on with the intro
                    // behind the title.
                    PRETITLE = false;

                    SoundEngine.Instance.stopMusic();

                    gameMSG = "";
                    // The fade runs as its own coroutine for 1 s while this one waits 2 s. The
                    // backdrop swap below therefore happens on a screen that has finished fading
                    // out.
                    StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
                    yield return new WaitForSeconds(2.0f);
                    mapEngine.Instance.destroyBG(0);
                    // Background 5 at (72, -48, 1), built from 24×3 and -(24×2), is the same
                    // backdrop that pretitle step 25 builds. Both routes to the title end on one
                    // backdrop with music 0.
                    mapEngine.Instance.buildBG(5, new Vector3((24 * 3), -(24 * 2), 1), -1);

                    // The fade-in, music 0 and the volume raise are all started together. None of
                    // them is waited on, so the effects below play while the screen is still
                    // fading in.
                    StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 0.5f));
                    StartCoroutine(SoundEngine.Instance.PlayMusic(0, true, false, 0.1f));
                    SoundEngine.Instance.raiseMusicVolume(savedVolume, true);
                    // Effects 3 and 17 are spaced by 0.4 s. gameState becomes TITLE_MENU only
                    // after a further 0.1 s, about 0.5 s after the fade-in begins, and movement is
                    // unlocked just before that.
                    SoundEngine.Instance.playEffect(3);
                    yield return new WaitForSeconds(0.4f);
                    SoundEngine.Instance.playEffect(17);
                    yield return new WaitForSeconds(0.1f);
                    player.abletoMove = true;
                    gameState = GAMESTATE.TITLE_MENU;
                    break;
                }
            // PRETITLE
            case 0:
                {
                    // Pretitle attract loop. savedVolume is captured once, before any pass lowers
                    // the music, and every pass raises the volume back to it at step 0, so the
                    // volume cannot drift from pass to pass.
                    int savedVolume = SoundEngine.Instance.music_volume;
                    // PRETITLE is the loop's only exit. It is tested every 0.1 s in the step wait
                    // below, and case -1 is one place that clears it.
                    PRETITLE = true;
                    while (PRETITLE)
                    {

                        // One pass walks i from -3 to 114, that is 118 steps, and every step is
                        // followed by a 1 s wait, so i works as a clock: step i starts about i + 3
                        // seconds into the pass. For example step 12 (fade to black) begins near
                        // 15 s, step 25 (title backdrop) near 28 s and step 114 near 117 s. Most
                        // values of i have no case and only wait. After step 114 the while loop
                        // starts a new pass at -3.
                        for (int i = -3; i < 115; i++)
                        {

                            // The order of cases in this switch does not matter. Step 114 is
                            // listed before step 14 but still runs last in each pass, because the
                            // for loop sets the order.
                            switch (i)
                            {
                                // Setup the RESET BUTTONS
                                case -3:
                                    {
                                        // Step -3 resets the texture manager's settings, replaces
                                        // the backdrop with background 21 at (72, -44, 2), that is
                                        // -(24×2) + 4, and sets gameState to PRETITLE. All of this
                                        // happens three seconds before the animation step.
                                        battleEngine.Instance.textureMNG.res_Settings();
                                        mapEngine.Instance.destroyBG(0);
                                        mapEngine.Instance.buildBG(21, new Vector3((24 * 3), -(24 * 2) + 4, 2), -1);
                                        gameState = GAMESTATE.PRETITLE;
                                        break;
                                    }
                                // Play Animation
                                case 0:
                                    {
                                        // The button pair shown depends on aspect ratio. A width
                                        // of at least twice the height picks buttons 2 and 3, e.g.
                                        // 2560×1080, since 2560 ≥ 2160. Otherwise height/width×100
                                        // is rounded up and compared with 75. 1024×768 gives
                                        // exactly 75 and picks buttons 5 and 6. 1920×1080 gives
                                        // 56.25, rounded up to 57, and falls through to buttons 0
                                        // and 1. Buttons are only switched on here, never off.
                                        if (Screen.width >= Screen.height * 2) // Wide Panorama
                                        {
                                            buttons[2].SetActive(true);
                                            buttons[3].SetActive(true);
                                        }
                                        else if (Math.Ceiling((float)Screen.height / Screen.width * 100f) == 75)
                                        {
                                            buttons[5].SetActive(true);
                                            buttons[6].SetActive(true);
                                        }
                                        else
                                        {
                                            buttons[0].SetActive(true);
                                            buttons[1].SetActive(true);
                                        }

                                        mapEngine.Instance.destroyBG(0);
                                        // On later passes this undoes the lowerMusicTemp(0) of
                                        // step 114 and brings the music back to savedVolume. On
                                        // the first pass it raises to the level read when the case
                                        // began.
                                        SoundEngine.Instance.raiseMusicVolume(savedVolume, true);
                                        // The fade-in and music 9 start as separate coroutines.
                                        // This step returns at once, and the 1 s step timer
                                        // carries on while they run.
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
                                        mapEngine.Instance.buildBG(2, new Vector3((24 * 3), -(24 * 2), 1), -1);
                                        StartCoroutine(SoundEngine.Instance.PlayMusic(9, true, false, 0.1f));
                                        break;
                                    }
                                // Type the opening text
                                case 1:
                                    {
                                        // preType is not followed by a textDisplay wait. The step
                                        // timer alone paces the opening text, and the next text
                                        // arrives with the swap at step 14, about 13 s later.
                                        preType(TEXTDB.getText(0));
                                        break;
                                    }
                                // Fade To Black
                                case 12:
                                    {
                                        // The fade-out is started at step 12 and lasts 1 s. Steps
                                        // 12 and 13 give it 2 s, so the screen is dark before the
                                        // backdrop is swapped at step 14.
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
                                        break;
                                    }
                                // End
                                case 114:
                                    {
                                        // Step 114 lowers the music to 0 and then blocks each
                                        // frame until CHANGINGVOL clears. The pass ends only after
                                        // the fade-down has finished, and the next pass runs at
                                        // volume 0 until step 0 raises it again.
                                        SoundEngine.Instance.lowerMusicTemp(0, true);
                                        while (SoundEngine.Instance.CHANGINGVOL)
                                        {
                                            yield return null;
                                        }
                                        break;
                                    }
                                // Fade to Goldwood
                                case 14:
                                    {
                                        // Steps 14, 21 and 25 each destroy the current backdrop,
                                        // build the next one and fade in, so every fade-to-black
                                        // step before them hides a swap. Step 14 uses background 6
                                        // and text entry 1.
                                        mapEngine.Instance.destroyBG(0);
                                        mapEngine.Instance.buildBG(6, new Vector3((24 * 3), -(24 * 2), 1), -1);
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
                                        preType(TEXTDB.getText(1));
                                        break;
                                    }
                                // Fade To Black
                                case 20:
                                    {
                                        // Steps 20 and 24 repeat the fade of step 12. Each gives
                                        // one step, 1 s, of fading before the swap at step 21 or
                                        // step 25.
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
                                        break;
                                    }
                                // Fade to Darkwood
                                case 21:
                                    {
                                        // Same swap as step 14, with background 4 and text entry
                                        // 2. It follows the fade-out started at step 20.
                                        mapEngine.Instance.destroyBG(0);
                                        mapEngine.Instance.buildBG(4, new Vector3((24 * 3), -(24 * 2), 1), -1);
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
                                        preType(TEXTDB.getText(2));
                                        break;
                                    }
                                // Fade To Black
                                case 24:
                                    {
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
                                        break;
                                    }
                                // Fade in the title background
                                case 25:
                                    {
                                        // Last swap of the pass: the title backdrop (background 5)
                                        // and music 0, the same pair that case -1 sets up when
                                        // returning to the title.
                                        mapEngine.Instance.destroyBG(0);
                                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
                                        StartCoroutine(SoundEngine.Instance.PlayMusic(0, true, false, 0.1f));
                                        mapEngine.Instance.buildBG(5, new Vector3((24 * 3), -(24 * 2), 1), -1);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }

                            // The 1 s per step is split into ten 0.1 s waits. A cleared PRETITLE
                            // then ends the coroutine within about 0.1 s instead of at the end of
                            // the step.
                            for (int t = 0; t < 10; t++)
                            {
                                yield return new WaitForSeconds(0.1f);
                                if (!PRETITLE)
                                { // Skip
                                    yield break;
                                }
                            }
                        }
                    }

                    break;
                }
            // TITLE
            case 1:
                {

                    // New game start. The texture manager's selection cursor is reset to (0, 0)
                    // before anything else, and the music level is kept for later.
                    battleEngine.Instance.textureMNG.SelectY = battleEngine.Instance.textureMNG.SelectX = 0;
                    int savedVolume = SoundEngine.Instance.music_volume;
                    // The music is faded down before the screen fade. The original level is kept
                    // in savedVolume and restored just before the first map is built.
                    SoundEngine.Instance.lowerMusicTemp(0, true);
                    // The transition material and the hexis text style are set to white before the
                    // 2 s fade. The material is set back further down, to screenEffects[0] with
                    // black and _Fade 0.
                    battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetColor("_Color", Color.white);
                    battleEngine.Instance.textureMNG.hexis.normal.textColor = Color.white;

                    StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 2.0f));
                    // The 2 s wait matches the fade length. Music is stopped and the texts are
                    // typed only after the fade has run its full time.
                    yield return new WaitForSeconds(2.0f);
                    SoundEngine.Instance.stopMusic();
                    // Texts 413 and 414 are each waited on until textDisplay clears, with a fixed
                    // 2 s gap between them.
                    setandtype(TEXTDB.getText(413), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    yield return new WaitForSeconds(2.0f);
                    setandtype(TEXTDB.getText(414), false);

                    while (textDisplay)
                    {
                        yield return null;
                    }

                    // Effects 30 and 27 are followed by fixed 3 s and 2 s waits rather than by any
                    // completion flag, so changing the sounds does not change the timing.
                    SoundEngine.Instance.playEffect(30);
                    yield return new WaitForSeconds(3.0f);
                    SoundEngine.Instance.playEffect(27);
                    yield return new WaitForSeconds(2.0f);
                    SoundEngine.Instance.raiseMusicVolume(savedVolume, true);
                    // CURRENTMAP is set before buildMap and getStartingPoint, the same order that
                    // the warp in case 262 uses. Map 3 is also where case 320 restarts the game
                    // after the credits.
                    mapEngine.Instance.CURRENTMAP = 3;
                    mapEngine.Instance.buildMap();
                    player.getStartingPoint();
                    // The team is built with insertMonster(100, 1, false), then updateStats runs,
                    // and only then is HP copied from MAX HP. The copy therefore reads MAX HP as
                    // it stands after that call, and the first member starts full.
                    Instance.insertMonster(100, 1, false);
                    player.updateStats();
                    player.team[0].stats["HP"] = player.team[0].stats["MAX HP"];

                    // The save is made after the map, the start point and the team are set up, so
                    // it already holds map 3 and the starting member.
                    SaveData();

                    // The player sprite is shown before the warp-in starts. SCREENWARP is polled
                    // every 0.5 s rather than every frame, so the event can go on up to half a
                    // second after the warp has ended.
                    Instance.playersprite.enabled = true;
                    StartCoroutine(battleEngine.Instance.textureMNG.screenWarp(false));
                    while (battleEngine.Instance.textureMNG.SCREENWARP)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    // Putting screenEffects[0] back, with black colour and _Fade 0, undoes the
                    // white set at the start of this case, so later screen fades do not come out
                    // white.
                    battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial = battleEngine.Instance.textureMNG.screenEffects[0];
                    battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetColor("_Color", Color.black);
                    battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
                    // gameState switches to MAP before text 415 is shown, but movement is unlocked
                    // only after that text closes.
                    gameState = GAMESTATE.MAP;

                    setandtype(TEXTDB.getText(415), false);

                    while (textDisplay)
                    {
                        yield return null;
                    }
                    player.abletoMove = true;
                    break;
                }
            // FINALE
            case 2:
                {
                    // Finale walk-off. Movement stays locked for the whole scene. equippedSpell is
                    // set to 0 and pendantOff is called, so no spell is left equipped on the
                    // player during it.
                    player.abletoMove = false;
                    player.equippedSpell = 0;
                    pendantOff();
                    // The player is set to animation 4 and NPCs 3, 4 and 5 to animation 3 before
                    // anyone moves.
                    player.setAnimation(4);
                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().Animation(3);
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().Animation(3);
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().Animation(3);

                    // MovePlayer(0) moves the player in direction 0. The fixed 1 s wait gives that
                    // move time to run before NPC 3 starts.
                    Input_Manager.Instance.MovePlayer(0);
                    yield return new WaitForSeconds(1);
                    // Every moveLEFT, moveUP or moveDOWN call here is followed by a loop on that
                    // NPC's MOVING flag, so each step finishes before the next begins, and the
                    // three NPCs run strictly one after another. NPC 3 steps left once, speaks
                    // text 3, then goes left, down and left before it is transported.
                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(3).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    setandtype(TEXTDB.getText(3), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(3).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().moveDOWN(1, 0.0f);
                    while (mapEngine.Instance.getNPC(3).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(3).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    // Each NPC is moved to row 39, off the player's screen, with transportNPC once
                    // its walk is done. The three NPCs get different second arguments, so they do
                    // not land on the same spot.
                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().transportNPC(39, 0);

                    // NPC 4 goes left, up, left and left, speaks text 4, then goes left, down and
                    // left. That is six steps left, one up and one down, so it ends on the row it
                    // started from.
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveUP(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    setandtype(TEXTDB.getText(4), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveDOWN(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(4).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(4).GetComponent<NPC>().transportNPC(39, 1);

                    // NPC 5 goes left, moveUP(2), left, speaks text 5, then goes left, down and
                    // left: five steps left, two up and one down, ending one row above its start.
                    // For comparison NPC 3 takes four steps left and ends one row lower.
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveUP(2, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    setandtype(TEXTDB.getText(5), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveDOWN(1, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().moveLEFT(1, 0.0f);
                    while (mapEngine.Instance.getNPC(5).GetComponent<NPC>().MOVING)
                    {
                        yield return null;
                    }
                    mapEngine.Instance.getNPC(5).GetComponent<NPC>().transportNPC(39, 2);

                    // Movement is given back only after the third NPC has been transported.
                    player.abletoMove = true;

                    break;
                }
            // RESET
            case 3:
                {
                    // Erase-data prompt. setQuestion only puts up the question. The coroutine
                    // first waits for ynDisplay to turn true, then unlocks movement while it waits
                    // for an answer.
                    player.abletoMove = false;
                    setQuestion(TEXTDB.getText(6));
                    while (ynDisplay == false)
                    {
                        yield return null;
                    }
                    player.abletoMove = true;
                    // ANSWER is polled each frame until it leaves -1, so this relies on it being
                    // -1 while the question is open. 0 leads to deletion and any other value to
                    // nothing.
                    while (ANSWER == -1)
                    {
                        yield return null;
                    }

                    if (ANSWER == 0)
                    {
                        // Erase all data
                        setandtype(TEXTDB.getText(7), false);
                        // deleteSaveFile runs right after text 7 starts typing, before the player
                        // dismisses that text.
                        deleteSaveFile();
                        while (textDisplay)
                        {
                            yield return null;
                        }
                        // Both answers leave menuOption at 0, and SelectX is reset after the if,
                        // so the menu state is the same whatever was chosen.
                        menuOption = 0;
                    }
                    else
                    {
                        menuOption = 0;
                    }

                    battleEngine.Instance.textureMNG.SelectX = 0;
                    break;
                }
            // Select Spell
            case 7:
                {
                    // Cycles to the next owned key spell. On maps 2 and 12, and on map 24 at
                    // screen column 0 rows 0, 2 or 3 or at screen column 2 row 0, switching is
                    // refused with text 304.
                    player.abletoMove = false;
                    if (mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 || (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 0 && (new int[3] { 0, 2, 3 }.Contains(player.gridY))) || (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 2 && player.gridY == 0))
                    {
                        setandtype(TEXTDB.getText(304), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        // equippedSpell is 1-based (0 means none), so read as a 0-based slot it
                        // already points one past the current spell, and the search starts there.
                        // i allows nine checks. After slot 9 is checked, t is set to -1 and the
                        // loop's t++ makes it 0. Example with equippedSpell 2 (slot 1): slots 2 to
                        // 9 are checked, then slot 0, and slot 1 is never reached, so with no
                        // other spell owned nothing changes.
                        for (int i = 9, t = player.equippedSpell; i > 0; t++)
                        {
                            print(t);
                            if (t == -1)
                            {
                                t = 0;
                                continue; // Start from the beginning
                            }

                            // The first owned slot found wins and is stored back 1-based as t + 1.
                            // Spell 1 turns the pendant on and spell 4 the lantern; every other
                            // choice turns both off. Spell 4 also adds a 0.25 s wait.
                            if (player.keySpells[t])
                            {
                                player.equippedSpell = t + 1;
                                if (player.equippedSpell == 1)
                                {
                                    pendantOn();
                                }
                                else
                                {
                                    pendantOff();
                                }

                                // Spell 3 plays effect 40. Spell 2 plays effect 39 twice and then
                                // 31, 0.25 s apart, so choosing it takes about 0.5 s longer before
                                // movement returns.
                                if (player.equippedSpell == 3)
                                {
                                    SoundEngine.Instance.playEffect(40);
                                }
                                else if (player.equippedSpell == 2)
                                {
                                    SoundEngine.Instance.playEffect(39);
                                    yield return new WaitForSeconds(0.25f);
                                    SoundEngine.Instance.playEffect(39);
                                    yield return new WaitForSeconds(0.25f);
                                    SoundEngine.Instance.playEffect(31);
                                }

                                if (player.equippedSpell == 4)
                                {
                                    lanternOn();
                                    yield return new WaitForSeconds(0.25f);
                                }
                                else
                                {
                                    lanternOff();
                                }
                                player.abletoMove = true;
                                // yield break skips the shared unlock at the end of the case,
                                // which is why movement is unlocked just before it.
                                yield break;
                            }

                            if (t == 9)
                            {
                                t = -1;
                            }
                            i--;
                        }
                    }
                    // Reached when switching is refused or when nine checks found no owned slot.
                    // In both cases equippedSpell is left as it was.
                    player.abletoMove = true;
                    break;
                }
            // EVENTS
            case 8:
                {
                    // Event texts on map 2 only. Tags 483 to 486 show entries 416 to 419, and tags
                    // 633 to 635 show entries 420 to 422. Text is started without a textDisplay
                    // wait or a movement lock, so the event ends as soon as typing starts. Other
                    // tags and maps do nothing.
                    print(tag);
                    if (mapEngine.Instance.CURRENTMAP == 2)
                    {
                        if (tag == 483)
                        {
                            setandtype(TEXTDB.getText(416), false);
                        }
                        else if (tag == 484)
                        {
                            setandtype(TEXTDB.getText(417), false);
                        }
                        else if (tag == 485)
                        {
                            setandtype(TEXTDB.getText(418), false);
                        }
                        else if (tag == 486)
                        {
                            setandtype(TEXTDB.getText(419), false);
                        }
                        else if (tag == 633)
                        {
                            setandtype(TEXTDB.getText(420), false);
                        }
                        else if (tag == 634)
                        {
                            setandtype(TEXTDB.getText(421), false);
                        }
                        else if (tag == 635)
                        {
                            setandtype(TEXTDB.getText(422), false);
                        }
                    }
                    break;
                }
            // Meet Iida
            case 9:
                {
                    // canCarry(1) is checked before anything else. When it fails, text 423 is
                    // shown and the event ends without locking movement or asking the question.
                    if (!Instance.canCarry(1))
                    {
                        setandtype(TEXTDB.getText(423), false);
                        yield break;
                    }

                    // Movement is unlocked while the question is up and locked again once
                    // textDisplay clears. The other yes/no prompts in cases 265 and 280 use the
                    // same pattern.
                    setQuestion(TEXTDB.getText(424));
                    player.abletoMove = true;
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    player.abletoMove = false;
                    // ANSWER 0 gives item 46. The game message shows its name with text 315, the
                    // item is added at once, and the coroutine waits for GAMEMESSAGE to clear. Any
                    // other answer shows text 425.
                    if (ANSWER == 0)
                    {
                        battleEngine.Instance.textureMNG.GameMessage(Instance.getItem(46).getName(), TEXTDB.getText(315), 3, true);
                        Instance.addItem(46);
                        while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        setandtype(TEXTDB.getText(425), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }

                    player.abletoMove = true;
                    break;
                }
            // Camp
            case 10:
                {
                    // Camp: plays timed effect 45 and a message from text 426, waits a fixed 2 s,
                    // heals everyone, then saves, so the save holds the healed team. Nothing waits
                    // for the message to close.
                    player.abletoMove = false;
                    SoundEngine.Instance.playTimedEffect(45);
                    battleEngine.Instance.textureMNG.GameMessage(TEXTDB.getText(426), "", -1, false);

                    yield return new WaitForSeconds(2);
                    healAll();

                    SaveData();

                    player.abletoMove = true;
                    break;
                }
            // NG PLUS INVERT TILING
            case 101:
                {
                    // Swaps floor 18 and floor 129 across the map. Both lists are collected before
                    // any tile is rebuilt, so a tile turned to 129 by the first loop is not found
                    // again and turned back by the second. Each tile is destroyed before its new
                    // floor is built, the order used for floors throughout this file.
                    List<int> normalTiles = mapEngine.Instance.findAllTiles(18, true);
                    List<int> invertedTiles = mapEngine.Instance.findAllTiles(129, true);
                    foreach (int tile in normalTiles)
                    {
                        mapEngine.Instance.destroyFloor(tile);
                        mapEngine.Instance.buildFloor(129, tile);
                    }

                    foreach (int tile in invertedTiles)
                    {
                        mapEngine.Instance.destroyFloor(tile);
                        mapEngine.Instance.buildFloor(18, tile);
                    }
                    break;
                }
            // Bad Move UP
            case 102:
                {
                    // Forced one-step move up. Input is disabled for the whole move. The player
                    // turns to direction 1, waits, is warped one row up, and waits again.
                    Input_Manager.Instance.disableInput = true;
                    player.setDirection(1);
                    yield return new WaitForSeconds(wait);
                    // Rows are passed as -ppy, so ppy holds the row negated. With ppy -5 (row 5),
                    // (ppy + 1) × -1 gives row 4, one row up. The down case uses ppy - 1 and gives
                    // row 6.
                    player.warpPlayer((player.ppy + 1) * -1, player.ppx);
                    yield return new WaitForSeconds(wait);

                    // After the warp, the layer-1 value at row -ppy, column ppx is read. A
                    // non-zero value hands off to steppedObject with input still disabled; zero
                    // re-enables input here. The same check ends all four forced-move cases.
                    if (mapEngine.Instance.coordinateCheck(1, "", (player.ppy * -1), player.ppx) != 0)
                    { // Actionable			
                        player.steppedObject();
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                    }

                    break;
                }
            // Bad Move DOWN
            case 103:
                {
                    // Same as the move up, with direction 2 and (ppy - 1) × -1 as the row.
                    Input_Manager.Instance.disableInput = true;
                    player.setDirection(2);
                    yield return new WaitForSeconds(wait);
                    player.warpPlayer((player.ppy - 1) * -1, player.ppx);
                    yield return new WaitForSeconds(wait);

                    if (mapEngine.Instance.coordinateCheck(1, "", (player.ppy * -1), player.ppx) != 0)
                    { // Actionable			
                        player.steppedObject();
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                    }

                    break;
                }
            // Bad Move LEFT
            case 104:
                {
                    // Left keeps the row at -ppy and uses column ppx - 1 with direction 3.
                    Input_Manager.Instance.disableInput = true;
                    player.setDirection(3);
                    yield return new WaitForSeconds(wait);
                    player.warpPlayer((player.ppy * -1), player.ppx - 1);
                    yield return new WaitForSeconds(wait);

                    if (mapEngine.Instance.coordinateCheck(1, "", (player.ppy * -1), player.ppx) != 0)
                    { // Actionable			
                        player.steppedObject();
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                    }

                    break;
                }
            // Bad Move RIGHT
            case 105:
                {
                    // Right keeps the row at -ppy and uses column ppx + 1 with direction 4.
                    Input_Manager.Instance.disableInput = true;
                    player.setDirection(4);
                    yield return new WaitForSeconds(wait);
                    player.warpPlayer((player.ppy * -1), player.ppx + 1);
                    yield return new WaitForSeconds(wait);

                    if (mapEngine.Instance.coordinateCheck(1, "", (player.ppy * -1), player.ppx) != 0)
                    { // Actionable			
                        player.steppedObject();
                    }
                    else
                    {
                        Input_Manager.Instance.disableInput = false;
                    }

                    break;
                }
            // Hit Darksoldier
            case 123:
                {
                    // Hit reaction. Input is disabled for wait, 0.5 s and wait again, 1 s in all,
                    // and the player sprite is hidden for the middle 0.5 s.
                    Input_Manager.Instance.disableInput = true;
                    yield return new WaitForSeconds(wait);
                    playersprite.enabled = false;
                    yield return new WaitForSeconds(0.5f);
                    playersprite.enabled = true;
                    yield return new WaitForSeconds(wait);
                    Input_Manager.Instance.disableInput = false;
                    break;
                }
            // NPC -> Return the orb
            case 259:
                {
                    // Orb return. The Animator bool "orb" on NPC tag records that an orb was
                    // returned. Map 23 only shows text 427. On other maps a set bool shows text
                    // 428.
                    Animator npcAnimator = mapEngine.Instance.getNPC(tag).GetComponent<Animator>();
                    if (mapEngine.Instance.CURRENTMAP == 23)
                    {
                        setandtype(TEXTDB.getText(427), false);
                    }
                    else
                    {
                        if (npcAnimator.GetBool("orb"))
                        {
                            setandtype(TEXTDB.getText(428), false);
                        }
                        else
                        {
                            // With item 19 and state 0, the orb is placed. The bool is set and the
                            // NPC's state raised by one before checkMapCondition runs, so the
                            // check sees both, and item 19 is removed afterwards. Without item 19,
                            // state 0 shows text 9. A non-zero state shows nothing in either
                            // branch, and no text here is waited on.
                            if (checkItem(19))
                            {
                                if (state == 0)
                                {
                                    npcAnimator.SetBool("orb", true);
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state++;
                                    mapEngine.Instance.checkMapCondition();
                                    Instance.removeItem(19);
                                    setandtype(TEXTDB.getText(8), false);
                                }
                            }
                            else
                            {
                                if (state == 0)
                                {
                                    setandtype(TEXTDB.getText(9), false);
                                }
                            }
                        }
                    }

                    break;
                }
            //Solve Puzzles
            case 261:
                {
                    // Puzzle triggers, chosen by map and then by tag. Most branches are guarded by
                    // a puzzle flag or by state 0 and then set that flag or the NPC states, so
                    // hitting the same trigger again does nothing.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 1:
                            {
                                switch (tag)
                                {
                                    // Tags 3 to 6 share puzzle 1. Whichever is hit first solves it
                                    // and shows text 429, and later hits do nothing.
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                        {
                                            if (!mapEngine.Instance.getPuzzle(1))
                                            {
                                                mapEngine.Instance.solvePuzzle(1);
                                                setandtype(TEXTDB.getText(429), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                            }
                                            break;
                                        }
                                    // Tags 8 and 9 share puzzle 0. The scene builds an NPC of
                                    // event type 265 at cell 2864 as index 10, the index case 265
                                    // talks through on map 1, and walks it down one step before
                                    // text 431 and one after it.
                                    case 8:
                                    case 9:
                                        {
                                            if (!mapEngine.Instance.getPuzzle(0))
                                            {
                                                mapEngine.Instance.solvePuzzle(0);
                                                player.abletoMove = false;
                                                setandtype(TEXTDB.getText(430), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                                mapEngine.Instance.buildNPC(265, 2864, 10);
                                                mapEngine.Instance.getNPC(10).GetComponent<NPC>().moveDOWN(1, 0.0f);
                                                while (mapEngine.Instance.getNPC(10).GetComponent<NPC>().MOVING)
                                                {
                                                    yield return null;
                                                }
                                                setandtype(TEXTDB.getText(431), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                                mapEngine.Instance.getNPC(10).GetComponent<NPC>().moveDOWN(1, 0.0f);
                                                while (mapEngine.Instance.getNPC(10).GetComponent<NPC>().MOVING)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 2:
                        case 4:
                            break;
                        case 3:
                            {
                                switch (tag)
                                {
                                    // Text 62 is shown only outside new game plus. Text 432
                                    // followed by the player's name is shown either way.
                                    case 0:
                                    case 1:
                                        {
                                            player.abletoMove = false;

                                            if (!newGamePlus)
                                            {
                                                setandtype(TEXTDB.getText(62), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                            }

                                            setandtype(TEXTDB.getText(432) + " " + player.getName() + ".", false);

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }

                                            // Only at state 0 does the encounter start. Any other
                                            // state just unlocks movement.
                                            if (state == 0)
                                            {
                                                switch (tag)
                                                {
                                                    case 0:
                                                        {
                                                            // Tags 0 and 1 differ only in side: effect 36 at x
                                                            // 240 or 224 (16 px apart, y -1082), the player
                                                            // facing direction 4 or 3, and the new NPC at cell
                                                            // 2055 or 2054. Both build that NPC as index 6 with
                                                            // event type 265, and it is turned to face the
                                                            // player afterwards.
                                                            GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[36], new Vector3(((240)), (-((1080) + 2))), Quaternion.identity);
                                                            SoundEngine.Instance.playEffect(6);
                                                            yield return new WaitForSeconds(1.5f);
                                                            playersprite.enabled = true;
                                                            Destroy(splitEffect);
                                                            StartCoroutine(SoundEngine.Instance.PlayMusic(7, true, false, 0.1f));
                                                            player.setDirection(4);
                                                            mapEngine.Instance.buildNPC(265, 2055, 6);
                                                            yield return new WaitForSeconds(0.5f);
                                                            break;
                                                        }
                                                    case 1:
                                                        {
                                                            GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[36], new Vector3(((240) - 16), (-((1080) + 2))), Quaternion.identity);
                                                            SoundEngine.Instance.playEffect(6);
                                                            yield return new WaitForSeconds(1.5f);
                                                            playersprite.enabled = true;
                                                            Destroy(splitEffect);
                                                            StartCoroutine(SoundEngine.Instance.PlayMusic(7, true, false, 0.1f));
                                                            player.setDirection(3);
                                                            mapEngine.Instance.buildNPC(265, 2054, 6);
                                                            yield return new WaitForSeconds(0.5f);
                                                            break;
                                                        }
                                                    default: { break; }
                                                }

                                                mapEngine.Instance.getNPC(6).GetComponent<NPC>().facePlayer();
                                                setandtype(TEXTDB.getText(63), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }

                                                yield return new WaitForSeconds(0.5f);
                                                // NPC 0's state goes up by 2 and NPC 6's state is
                                                // set to the tag, 0 or 1, before callBattle(26501).
                                                // This case does not wait for the battle.
                                                mapEngine.Instance.getNPC(0).GetComponent<NPC>().state += 2;
                                                mapEngine.Instance.getNPC(6).GetComponent<NPC>().state = tag;
                                                player.callBattle(26501);
                                            }
                                            else
                                            {
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    // Tags 2 and 3 do not solve puzzle 1. They set NPCs 2 and 3 to
                                    // state 1, which blocks both triggers through the state == 0
                                    // check, and set monsterappear to 5 and feralDiff to 2 as
                                    // fixed values rather than increments.
                                    case 2:
                                    case 3:
                                        {
                                            if (!mapEngine.Instance.getPuzzle(1))
                                            {
                                                if (state == 0)
                                                {
                                                    mapEngine.Instance.getNPC(2).GetComponent<NPC>().state = 1;
                                                    mapEngine.Instance.getNPC(3).GetComponent<NPC>().state = 1;
                                                    setandtype(TEXTDB.getText(60), false);
                                                    player.monsterappear = 5;
                                                    player.feralDiff = 2;
                                                }
                                            }
                                            break;
                                        }
                                    // Tags 4 and 5 solve puzzle 2 once and raise monsterappear by
                                    // one. After tags 2 or 3 have run, that takes it from 5 to 6.
                                    case 4:
                                    case 5:
                                        {
                                            if (!mapEngine.Instance.getPuzzle(2))
                                            {
                                                mapEngine.Instance.solvePuzzle(2);
                                                setandtype(TEXTDB.getText(61), false);
                                                player.monsterappear++;
                                            }
                                            break;
                                        }
                                    default: { break; }
                                }
                                break;
                            }
                        case 5:
                            {
                                switch (tag)
                                {
                                    // Tags 1 to 4 drop a barrel on cells 698, 701, 876 and 879.
                                    // coordinate1Dto2D turns the cell number into (x = column, y =
                                    // row) for coordinateCheck. The drop is skipped when layer 0
                                    // there already reads 70, the floor the switch branches below
                                    // build. Movement is locked until FALLINGBARREL clears.
                                    case 1:
                                        {
                                            if (mapEngine.Instance.coordinateCheck(0, "", (int)mapEngine.Instance.coordinate1Dto2D(698).y, (int)mapEngine.Instance.coordinate1Dto2D(698).x) != 70)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(698);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (mapEngine.Instance.coordinateCheck(0, "", (int)mapEngine.Instance.coordinate1Dto2D(701).y, (int)mapEngine.Instance.coordinate1Dto2D(701).x) != 70)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(701);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (mapEngine.Instance.coordinateCheck(0, "", (int)mapEngine.Instance.coordinate1Dto2D(876).y, (int)mapEngine.Instance.coordinate1Dto2D(876).x) != 70)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(876);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (mapEngine.Instance.coordinateCheck(0, "", (int)mapEngine.Instance.coordinate1Dto2D(879).y, (int)mapEngine.Instance.coordinate1Dto2D(879).x) != 70)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(879);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    // Tags 7 to 9 share puzzle 0. Encounters are turned off
                                    // whether or not it is solved, and tags 10 to 12 turn them
                                    // back on.
                                    case 7:
                                    case 8:
                                    case 9:
                                        {
                                            if (!mapEngine.Instance.getPuzzle(0))
                                            {
                                                // The camera scrolls to (7, -36) over 2 s while the
                                                // coroutine waits the same 2 s. Text 11 plays, NPC 6
                                                // steps up and NPC 5 is offset 8 px, and the camera
                                                // returns to the player before puzzle 0 is marked
                                                // solved. Case 265 on map 5 later offsets NPC 5 by
                                                // -8.
                                                player.abletoMove = false;
                                                player.setEncounter(false);
                                                yield return new WaitForSeconds(1.00f);
                                                Input_Manager.Instance.MovePlayer(0);
                                                yield return new WaitForSeconds(1.00f);

                                                StartCoroutine(player.customCameraScroll(7, -36, 2f));
                                                yield return new WaitForSeconds(2.00f);

                                                setandtype(TEXTDB.getText(11), false);

                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0.0f);

                                                yield return new WaitForSeconds(0.5f);
                                                mapEngine.Instance.getNPC(5).GetComponent<NPC>().npcMoveOffset(8, 0, 2f);

                                                yield return new WaitForSeconds(2.00f);
                                                StartCoroutine(player.customCameraScroll(player.ppx, player.ppy, 1f));
                                                mapEngine.Instance.solvePuzzle(0);
                                                yield return new WaitForSeconds(1.00f);
                                                player.abletoMove = true;
                                            }
                                            else
                                            {
                                                player.setEncounter(false);
                                            }
                                            break;
                                        }
                                    // Tags 10 to 12 only turn encounters back on, and they do so
                                    // on every hit.
                                    case 10:
                                    case 11:
                                    case 12:
                                        {
                                            player.setEncounter(true);
                                            break;
                                        }
                                    // Tags 14 and 15 drop barrels on cells 1807 and 1808, in
                                    // opposite orders and with a 0.25 s gap for tag 15. They then
                                    // set both NPCs 14 and 15 to state 1, so neither trigger fires
                                    // again.
                                    case 14:
                                        {
                                            if (state == 0)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(1807);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                mapEngine.Instance.fallingBarrel(1808);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.getNPC(14).GetComponent<NPC>().state = 1;
                                                mapEngine.Instance.getNPC(15).GetComponent<NPC>().state = 1;
                                                player.abletoMove = true;
                                            }

                                            break;
                                        }
                                    case 15:
                                        {
                                            if (state == 0)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(1808);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                yield return new WaitForSeconds(0.25f);
                                                mapEngine.Instance.fallingBarrel(1807);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.getNPC(14).GetComponent<NPC>().state = 1;
                                                mapEngine.Instance.getNPC(15).GetComponent<NPC>().state = 1;
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    // Tags 16 and 17 drop one barrel on cell 1912 and retire both
                                    // triggers the same way.
                                    case 16:
                                    case 17:
                                        {
                                            if (state == 0)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(1912);
                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.getNPC(16).GetComponent<NPC>().state = 1;
                                                mapEngine.Instance.getNPC(17).GetComponent<NPC>().state = 1;
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    // Switch puzzle over cells 2093, 2151, 2155 and 2213, each
                                    // rebuilt with floor 70 or 161. The eight switches form two
                                    // groups: A is NPCs 19, 22, 23 and 25, B is NPCs 18, 21, 24
                                    // and 29. A press only acts at state 0. Pressing any B switch
                                    // toggles all eight sprites, sets A to 0 and B to 1, and puts
                                    // 70 on all four cells, so afterwards only A switches respond.
                                    // NPC 20's state is not changed here.
                                    case 18:
                                    case 21:
                                    case 24:
                                    case 29:
                                        {
                                            if (state == 0)
                                            {

                                                SoundEngine.Instance.playEffect(31);

                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().state = 1;

                                                // All four cells are destroyed before any is
                                                // rebuilt. Every switch branch uses this
                                                // destroy-then-build order.
                                                mapEngine.Instance.destroyFloor(2093);
                                                mapEngine.Instance.destroyFloor(2151);
                                                mapEngine.Instance.destroyFloor(2155);
                                                mapEngine.Instance.destroyFloor(2213);

                                                mapEngine.Instance.buildFloor(70, 2093);
                                                mapEngine.Instance.buildFloor(70, 2151);
                                                mapEngine.Instance.buildFloor(70, 2155);
                                                mapEngine.Instance.buildFloor(70, 2213);
                                            }

                                            break;
                                        }
                                    // Switch 19 (group A) gives cell 2155 floor 161 and the other
                                    // three 70, and flips the groups so that A is 1 and B is 0. It
                                    // sets NPC 20 to 2, the value case 20 reads as cell 2155
                                    // holding 161.
                                    case 19:
                                        {
                                            if (state == 0)
                                            {
                                                SoundEngine.Instance.playEffect(31);

                                                mapEngine.Instance.destroyFloor(2093);
                                                mapEngine.Instance.destroyFloor(2151);
                                                mapEngine.Instance.destroyFloor(2155);
                                                mapEngine.Instance.destroyFloor(2213);

                                                mapEngine.Instance.buildFloor(70, 2093);
                                                mapEngine.Instance.buildFloor(70, 2151);
                                                mapEngine.Instance.buildFloor(161, 2155);
                                                mapEngine.Instance.buildFloor(70, 2213);

                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 2;
                                            }

                                            break;
                                        }
                                    // Switch 20 needs no state 0 and plays effect 31 on every
                                    // press. Its state records which cell holds 161: 0 means 2151,
                                    // 1 means 2213, 2 means 2155 and 3 means 2093. Each press
                                    // moves 161 to the partner cell and stores the new value.
                                    // Example: at 0, 2151 gets 70, 2155 gets 161 and the state
                                    // becomes 2; the next press reverses this and stores 0. Only
                                    // the two cells of the pair are rebuilt.
                                    case 20:
                                        {
                                            SoundEngine.Instance.playEffect(31);

                                            switch (state)
                                            {
                                                case 0:
                                                    {
                                                        mapEngine.Instance.destroyFloor(2151);
                                                        mapEngine.Instance.destroyFloor(2155);

                                                        mapEngine.Instance.buildFloor(70, 2151);
                                                        mapEngine.Instance.buildFloor(161, 2155);

                                                        mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 2;
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        mapEngine.Instance.destroyFloor(2093);
                                                        mapEngine.Instance.destroyFloor(2213);

                                                        mapEngine.Instance.buildFloor(161, 2093);
                                                        mapEngine.Instance.buildFloor(70, 2213);

                                                        mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 3;
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        mapEngine.Instance.destroyFloor(2151);
                                                        mapEngine.Instance.destroyFloor(2155);

                                                        mapEngine.Instance.buildFloor(161, 2151);
                                                        mapEngine.Instance.buildFloor(70, 2155);

                                                        mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 0;
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        mapEngine.Instance.destroyFloor(2093);
                                                        mapEngine.Instance.destroyFloor(2213);

                                                        mapEngine.Instance.buildFloor(70, 2093);
                                                        mapEngine.Instance.buildFloor(161, 2213);

                                                        mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 1;
                                                        break;
                                                    }
                                                default:
                                                    { break; }
                                            }

                                            break;
                                        }
                                    // Switch 22 puts 161 on cell 2093, flips the groups as switch
                                    // 19 does, and sets NPC 20 to 3 to match.
                                    case 22:
                                        {
                                            if (state == 0)
                                            {
                                                SoundEngine.Instance.playEffect(31);

                                                mapEngine.Instance.destroyFloor(2093);
                                                mapEngine.Instance.destroyFloor(2151);
                                                mapEngine.Instance.destroyFloor(2155);
                                                mapEngine.Instance.destroyFloor(2213);

                                                mapEngine.Instance.buildFloor(161, 2093);
                                                mapEngine.Instance.buildFloor(70, 2151);
                                                mapEngine.Instance.buildFloor(70, 2155);
                                                mapEngine.Instance.buildFloor(70, 2213);

                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 3;
                                            }

                                            break;
                                        }
                                    // Switch 23 puts 161 on cell 2213, flips the groups, and sets
                                    // NPC 20 to 1, the value case 20 reads as cell 2213.
                                    case 23:
                                        {
                                            if (state == 0)
                                            {
                                                SoundEngine.Instance.playEffect(31);

                                                mapEngine.Instance.destroyFloor(2093);
                                                mapEngine.Instance.destroyFloor(2151);
                                                mapEngine.Instance.destroyFloor(2155);
                                                mapEngine.Instance.destroyFloor(2213);

                                                mapEngine.Instance.buildFloor(70, 2093);
                                                mapEngine.Instance.buildFloor(70, 2151);
                                                mapEngine.Instance.buildFloor(70, 2155);
                                                mapEngine.Instance.buildFloor(161, 2213);

                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 1;
                                            }

                                            break;
                                        }
                                    // Switch 25 completes group A: 161 goes to cell 2151 and the
                                    // groups flip as for the other A switches.
                                    case 25:
                                        {
                                            if (state == 0)
                                            {
                                                SoundEngine.Instance.playEffect(31);

                                                mapEngine.Instance.destroyFloor(2093);
                                                mapEngine.Instance.destroyFloor(2151);
                                                mapEngine.Instance.destroyFloor(2155);
                                                mapEngine.Instance.destroyFloor(2213);

                                                mapEngine.Instance.buildFloor(70, 2093);
                                                // Cell 2151 opens and NPC 20 is set to 0, the state
                                                // the rotating switch uses for that cell.
                                                mapEngine.Instance.buildFloor(161, 2151);
                                                mapEngine.Instance.buildFloor(70, 2155);
                                                mapEngine.Instance.buildFloor(70, 2213);

                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(19).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(22).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(23).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(25).GetComponent<NPC>().state = 1;

                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(18).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(21).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(24).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().spriteToggle();
                                                mapEngine.Instance.getNPC(29).GetComponent<NPC>().state = 0;

                                                mapEngine.Instance.getNPC(20).GetComponent<NPC>().state = 0;
                                            }

                                            break;
                                        }
                                    // Tag 27 drops a barrel on cell 2137. As with tags 1 to 4, it
                                    // is skipped when layer 0 there already reads 70.
                                    case 27:
                                        {
                                            if (mapEngine.Instance.coordinateCheck(0, "", (int)mapEngine.Instance.coordinate1Dto2D(2137).y, (int)mapEngine.Instance.coordinate1Dto2D(2137).x) != 70)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(2137);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    // Tags 30 and 31 drop four barrels one after another on cells
                                    // 1968, 1969, 1998 and 1999, each waited on through
                                    // FALLINGBARREL, then set both triggers to state 1.
                                    case 30:
                                    case 31:
                                        {
                                            if (state == 0)
                                            {
                                                player.abletoMove = false;
                                                mapEngine.Instance.fallingBarrel(1968);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.fallingBarrel(1969);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.fallingBarrel(1998);
                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.fallingBarrel(1999);

                                                while (mapEngine.Instance.FALLINGBARREL)
                                                {
                                                    yield return null;
                                                }

                                                mapEngine.Instance.getNPC(30).GetComponent<NPC>().state = 1;
                                                mapEngine.Instance.getNPC(31).GetComponent<NPC>().state = 1;
                                                player.abletoMove = true;
                                            }
                                            break;
                                        }
                                    default: { break; }
                                }
                                break;
                            }
                        case 14:
                            {
                                // Map 14 picks by the player's screen. Column 2 row 2 solves
                                // puzzle 2 and destroys each NPC index that findAllMirrorNPC(298,
                                // true) returns; column 2 row 0 solves puzzle 3 with type 299.
                                // Effect 31 plays on every hit at those screens, but the camera
                                // shake and the removal happen only while the puzzle is unsolved.
                                if (player.gridY == 2 && player.gridX == 2)
                                { // SouthEast Block
                                    SoundEngine.Instance.playEffect(31);
                                    if (!mapEngine.Instance.getPuzzle(2))
                                    {
                                        mapEngine.Instance.solvePuzzle(2);
                                        battleEngine.Instance.textureMNG.cameraShake(2);
                                        List<int> npcIDS = mapEngine.Instance.findAllMirrorNPC(298, true);
                                        foreach (int npcID in npcIDS)
                                        {
                                            mapEngine.Instance.getNPC(npcID).GetComponent<NPC>().destroy();
                                        }
                                    }
                                }
                                else if (player.gridY == 0 && player.gridX == 2)
                                {
                                    SoundEngine.Instance.playEffect(31);
                                    if (!mapEngine.Instance.getPuzzle(3))
                                    {
                                        mapEngine.Instance.solvePuzzle(3);
                                        battleEngine.Instance.textureMNG.cameraShake(2);
                                        List<int> npcIDS = mapEngine.Instance.findAllMirrorNPC(299, true);
                                        foreach (int npcID in npcIDS)
                                        {
                                            mapEngine.Instance.getNPC(npcID).GetComponent<NPC>().destroy();
                                        }
                                    }
                                }
                                break;
                            }
                        case 25:
                            {
                                // Map 25 lights NPC 25 once. The Animator bool "lit" is both the
                                // guard and the result, so effect 31 and text 433 come only the
                                // first time.
                                if (!mapEngine.Instance.getNPC(25).GetComponent<Animator>().GetBool("lit"))
                                {
                                    SoundEngine.Instance.playEffect(31);
                                    mapEngine.Instance.getNPC(25).GetComponent<Animator>().SetBool("lit", true);
                                    setandtype(TEXTDB.getText(433), false);
                                }

                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // WARP BETWEEN TWO MAPS
            case 262:
                {
                    // Map-to-map warp. The warp-out plays and lights are switched off, then
                    // SCREENWARP is polled every 0.5 s. Only after that is the next map chosen and
                    // built.
                    player.abletoMove = false;
                    StartCoroutine(battleEngine.Instance.textureMNG.screenWarp(true));
                    mapEngine.Instance.lightsOff();
                    while (battleEngine.Instance.textureMNG.SCREENWARP)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }

                    // Destination by current map: 0 and 1 swap, 10 goes to 7, 13 to 14, 20 to 21
                    // and 27 to 29. Maps 7, 14, 23 and 28 go to map 1 when defeatedALL() is true,
                    // and otherwise to 10, 13, 2 and 2 respectively. Any other map keeps
                    // CURRENTMAP, so the same map is torn down and rebuilt.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 0:
                            {
                                mapEngine.Instance.CURRENTMAP = 1;
                                break;
                            }
                        case 1:
                            {
                                mapEngine.Instance.CURRENTMAP = 0;
                                break;
                            }
                        case 7:
                            {
                                if (mapEngine.Instance.defeatedALL())
                                {
                                    mapEngine.Instance.CURRENTMAP = 1;
                                }
                                else
                                {
                                    mapEngine.Instance.CURRENTMAP = 10;
                                }
                                break;
                            }
                        case 10:
                            {
                                mapEngine.Instance.CURRENTMAP = 7;
                                break;
                            }
                        case 13:
                            {
                                mapEngine.Instance.CURRENTMAP = 14;
                                break;
                            }
                        case 14:
                            {
                                if (mapEngine.Instance.defeatedALL())
                                {
                                    mapEngine.Instance.CURRENTMAP = 1;
                                }
                                else
                                {
                                    mapEngine.Instance.CURRENTMAP = 13;
                                }
                                break;
                            }
                        case 20:
                            {
                                mapEngine.Instance.CURRENTMAP = 21;
                                break;
                            }
                        case 23:
                            {
                                if (mapEngine.Instance.defeatedALL())
                                {
                                    mapEngine.Instance.CURRENTMAP = 1;
                                }
                                else
                                {
                                    mapEngine.Instance.CURRENTMAP = 2;
                                }
                                break;
                            }
                        case 27:
                            {
                                mapEngine.Instance.CURRENTMAP = 29;
                                break;
                            }
                        case 28:
                            {
                                if (mapEngine.Instance.defeatedALL())
                                {
                                    mapEngine.Instance.CURRENTMAP = 1;
                                }
                                else
                                {
                                    mapEngine.Instance.CURRENTMAP = 2;
                                }
                                break;
                            }
                        default:
                            break;
                    }

                    // destroyMap(true) runs after CURRENTMAP has changed and before buildMap, and
                    // getStartingPoint follows the build.
                    mapEngine.Instance.destroyMap(true);
                    mapEngine.Instance.buildMap();
                    player.getStartingPoint();

                    StartCoroutine(battleEngine.Instance.textureMNG.screenWarp(false));
                    while (battleEngine.Instance.textureMNG.SCREENWARP)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }

                    // lightsOn and lightColor are called only when the destination is map 10 or
                    // map 20.
                    if (mapEngine.Instance.CURRENTMAP == 10 || mapEngine.Instance.CURRENTMAP == 20)
                    {
                        mapEngine.Instance.lightsOn();
                        battleEngine.Instance.textureMNG.lightColor();
                    }
                    player.abletoMove = true;
                    // screenEffects[0] is put back on the transition material after the warp, as
                    // at the end of case 1.
                    battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial = battleEngine.Instance.textureMNG.screenEffects[0];
                    break;
                }
            // INTRO
            case 263:
                {
                    break;
                }
            // DARKSOLDIER EVENT #1 (Fight Game)
            case 264:
                {
                    // A three-stage encounter on state. 0 shows text 12 and starts battle 26400. 1
                    // is the aftermath and first waits for gameState to be MAP again. 2 only
                    // repeats text 16.
                    switch (state)
                    {
                        case 0:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(12), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                player.callBattle(26400);
                                break;
                            }
                        case 1:
                            {
                                player.abletoMove = false;

                                while (Instance.gameState != GAMESTATE.MAP)
                                {
                                    yield return null;
                                }

                                yield return new WaitForSeconds(0.5f);
                                // The NPC goes to state 2 and puzzle 4 is solved before the texts,
                                // so the NPC's stored state moves on to the branch that only
                                // repeats text 16.
                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 2;
                                mapEngine.Instance.solvePuzzle(4);
                                setandtype(TEXTDB.getText(13), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                yield return new WaitForSeconds(0.5f);
                                setandtype(TEXTDB.getText(14), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                // Grants the first key spell. keySpells[0] is set and
                                // equippedSpell becomes 1, the 1-based number for slot 0 that case
                                // 7 uses. The pendant is turned on, rotateSkill runs, and item 35
                                // is added before text 15.
                                player.keySpells[0] = true;
                                player.equippedSpell = 1;
                                pendantOn();
                                player.rotateSkill();
                                addItem(35);
                                setandtype(TEXTDB.getText(15), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                player.abletoMove = true;
                                break;
                            }
                        case 2:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(16), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                player.abletoMove = true;
                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // EVENT SCENE 1
            case 265:
                {
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 1:
                            {
                                // NPC 10's talk cycle on map 1. State 0 is treated as 4. The NPC
                                // state is raised by one and, when the incoming state is 4, set
                                // back to 1, so repeated talks run 1, 2, 3, 4, 1 and show the name
                                // with text 434, then 435, 436 and ". . .". Example: incoming 3
                                // stores 4 and shows 436; incoming 4 stores 1 and shows ". . .".
                                // The local state, not the stored one, selects the text.
                                if (state == 0)
                                {
                                    state = 4;
                                    mapEngine.Instance.getNPC(10).GetComponent<NPC>().state = 4;
                                }

                                mapEngine.Instance.getNPC(10).GetComponent<NPC>().facePlayer();
                                mapEngine.Instance.getNPC(10).GetComponent<NPC>().state++;
                                if (state == 4)
                                {
                                    mapEngine.Instance.getNPC(10).GetComponent<NPC>().state = 1;
                                }

                                switch (state)
                                {
                                    case 1:
                                        {
                                            setandtype(player.getName() + " " + TEXTDB.getText(434), false);
                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    case 2:
                                        {
                                            setandtype(TEXTDB.getText(435), false);

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    case 3:
                                        {
                                            setandtype(TEXTDB.getText(436), false);

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    case 4:
                                        {
                                            setandtype(". . .", false);

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    default: { break; }
                                }

                                break;
                            }
                        case 5:
                            {
                                // On map 5, NPC 6 is the one handled, and it turns to the player
                                // before any branch runs.
                                NPC darksoldier = mapEngine.Instance.getNPC(6).GetComponent<NPC>();
                                darksoldier.facePlayer();
                                switch (state)
                                {
                                    case 0:
                                        {
                                            // State 0: music 7 starts and the question from text
                                            // 17 is asked, with movement unlocked while it is up.
                                            // Answer 0 shows text 18 and anything else text 19,
                                            // then battle 26500 starts with movement still locked.
                                            StartCoroutine(SoundEngine.Instance.PlayMusic(7, true, false, 0.1f));
                                            player.abletoMove = false;
                                            setQuestion(TEXTDB.getText(17));
                                            player.abletoMove = true;
                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }

                                            player.abletoMove = false;
                                            if (ANSWER == 0)
                                            {
                                                setandtype(TEXTDB.getText(18), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                            }
                                            else
                                            {
                                                setandtype(TEXTDB.getText(19), false);
                                                while (textDisplay)
                                                {
                                                    yield return null;
                                                }
                                            }
                                            player.callBattle(26500);
                                            break;
                                        }
                                    case 1:
                                        {
                                            // State 1 runs after the battle. Movement is locked
                                            // again every frame until gameState is MAP. Then
                                            // puzzle 1 is solved, text 20 is shown, and the NPC is
                                            // set to state 2.
                                            while (Instance.gameState != GAMESTATE.MAP)
                                            {
                                                player.abletoMove = false;
                                                yield return null;
                                            }

                                            yield return new WaitForSeconds(0.5f);
                                            mapEngine.Instance.solvePuzzle(1);
                                            setandtype(TEXTDB.getText(20), false);
                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            darksoldier.state = 2;

                                            // The NPC steps left when the player stands at (8,
                                            // -35) and right otherwise. It then walks down six
                                            // steps with 0.25 as the second argument, and the 0.25
                                            // s wait comes before MOVING is polled.
                                            if (player.ppx == 8 && player.ppy == -35)
                                            {
                                                darksoldier.moveLEFT(1, 0.0f);
                                                while (darksoldier.MOVING)
                                                {
                                                    yield return null;
                                                }
                                            }
                                            else
                                            {
                                                darksoldier.moveRIGHT(1, 0.0f);
                                                while (darksoldier.MOVING)
                                                {
                                                    yield return null;
                                                }
                                            }

                                            yield return new WaitForSeconds(0.25f);
                                            darksoldier.moveDOWN(6, 0.25f);
                                            yield return new WaitForSeconds(0.25f);

                                            while (darksoldier.MOVING)
                                            {
                                                yield return null;
                                            }

                                            // CoordinateMod clears the map cell the NPC was
                                            // blocking, so the path stays open. This event runs on
                                            // the NPC's own coroutine, which its destruction stops,
                                            // so it is destroyed last.
                                            mapEngine.Instance.CoordinateMod(true, -41, 8, 0, 1, false);
                                            // NPC 5 is offset by -8 over 2 s, the opposite of the
                                            // +8 applied by tags 7 to 9 of case 261 on this map.
                                            // The 2 s wait covers that move.
                                            mapEngine.Instance.getNPC(5).GetComponent<NPC>().npcMoveOffset(-8, 0, 2f);
                                            yield return new WaitForSeconds(2.00f);
                                            player.abletoMove = true;
                                            Destroy(mapEngine.Instance.getNPC(6));
                                            break;
                                        }
                                    case 2:
                                        {
                                            // State 2 only repeats text 21.
                                            setandtype(TEXTDB.getText(21), false);
                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    default: { break; }
                                }
                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // EVENT SCENE 2
            case 266:
                {
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 5:
                            {
                                // Map 5 scene: text 22, then item 20's name with text 315 as a
                                // game message. Unlike case 9, item 20 is added only after
                                // GAMEMESSAGE clears. Puzzle 2 is solved and text 23 shown. Item
                                // 20 is what case 276 checks for and removes on this map.
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(22), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                battleEngine.Instance.textureMNG.GameMessage(ALL_ITEMS[20].getName(), TEXTDB.getText(315), 2, true);
                                while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                                {
                                    yield return null;
                                }
                                addItem(20);
                                mapEngine.Instance.solvePuzzle(2);

                                setandtype(TEXTDB.getText(23), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }


                                NPC darksoldier = mapEngine.Instance.getNPC(5).GetComponent<NPC>();
                                // NPC 5 is offset +8 while the player moves in direction 3. After
                                // 0.5 s the player faces direction 4 if at column 6 and direction
                                // 3 otherwise. Then the NPC is sent -160 px over 1 s and the
                                // player faces direction 2.
                                darksoldier.npcMoveOffset(8, 0, 2f);
                                Input_Manager.Instance.MovePlayer(3);
                                yield return new WaitForSeconds(0.5f);
                                if (player.ppx == 6)
                                {
                                    player.setDirection(4);
                                }
                                else
                                {
                                    player.setDirection(3);
                                }

                                yield return new WaitForSeconds(2);
                                darksoldier.npcMoveOffset(-160, 0, 1f);
                                yield return new WaitForSeconds(0.5f);
                                player.setDirection(2);
                                yield return new WaitForSeconds(2);
                                // CoordinateMod is called with (-34, 7) before the NPC object is
                                // destroyed, just as case 265 calls it with (-41, 8) before
                                // removing its NPC. Movement is unlocked last.
                                mapEngine.Instance.CoordinateMod(true, -34, 7, 0, 1, false);
                                darksoldier.spriteToggle();
                                Destroy(mapEngine.Instance.getNPC(5));
                                player.abletoMove = true;
                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // EVENT SCENE 3
            case 267:
                {
                    // Same three-part battle pattern as case 264, with text 437 and battle 26700.
                    // State 1 waits for MAP, shows text 438, then plays the fade and effect
                    // sequence.
                    switch (state)
                    {
                        case 0:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(437), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                player.callBattle(26700);
                                break;
                            }
                        case 1:
                            {
                                player.abletoMove = false;

                                while (Instance.gameState != GAMESTATE.MAP)
                                {
                                    yield return null;
                                }

                                yield return new WaitForSeconds(0.5f);
                                setandtype(TEXTDB.getText(438), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                // The fade-out takes 0.75 s against a 1 s wait. NPC 0 is
                                // transported and puzzle 6 solved after that wait, before the 1 s
                                // fade-in.
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.75f));
                                yield return new WaitForSeconds(1f);
                                mapEngine.Instance.getNPC(0).GetComponent<NPC>().transportNPC(39, 24);
                                mapEngine.Instance.solvePuzzle(6);
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1f));
                                yield return new WaitForSeconds(1f);
                                // EAGLE EFFECT
                                GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[55], new Vector3(((int)player.transform.position.x), (((int)player.transform.position.y) + (16 * 4))), Quaternion.identity);
                                SoundEngine.Instance.playEffect(7);
                                for (int i = 0; i < 24; i++)
                                {
                                    splitEffect.transform.position -= new Vector3(0, 2);
                                    yield return new WaitForSeconds(0.125f);
                                }

                                SoundEngine.Instance.playEffect(41);
                                yield return new WaitForSeconds(1f);
                                Destroy(splitEffect);
                                player.abletoMove = true;
                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // PLAYER INTERACTS WITH AN NPC
            case 268:
                {
                    // NPC chat: NPC tag turns to the player, then the text depends on map and tag.
                    // equippedSpell == 1, the spell granted in case 264, selects other lines here
                    // and in several NPC cases below.
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (tag == 9)
                                {
                                    setandtype(TEXTDB.getText(24), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 24:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    setandtype(TEXTDB.getText(439), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(440), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }

                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }
            // DOGPET EVENT
            case 269:
                {
                    // Dog. Animation 5 plays while text 25 is up, petdog is counted up on every
                    // pet, then Animation 6 plays and the NPC's dogMov coroutine starts. dogMov is
                    // started through GameManager's StartCoroutine, so it keeps running after this
                    // event ends. Movement is not locked here.
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().Animation(5);
                    setandtype(TEXTDB.getText(25), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }
                    petdog++;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().Animation(6);
                    StartCoroutine(mapEngine.Instance.getNPC(tag).GetComponent<NPC>().dogMov());
                    break;
                }
            // Goldwood NPC
            case 270:
                {
                    // Maps 2 and 24 choose between two lines by equippedSpell == 1 (441 or 26, and
                    // 442 or 443). Map 12 shows text 27 either way.
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    setandtype(TEXTDB.getText(441), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(26), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 12:
                            {
                                setandtype(TEXTDB.getText(27), false);

                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                break;
                            }
                        case 24:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    setandtype(TEXTDB.getText(442), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(443), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }
            // Darkwood NPC
            case 271:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    // On map 2, tag 6 picks text 65 or 28 by spell and tag 7 shows text 66; other
                    // tags show nothing.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (tag == 6)
                                {
                                    if (player.equippedSpell == 1)
                                    {
                                        setandtype(TEXTDB.getText(65), false);

                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                    else
                                    {
                                        setandtype(TEXTDB.getText(28), false);

                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                }
                                else if (tag == 7)
                                {
                                    setandtype(TEXTDB.getText(66), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 12:
                            {
                                // Map 12 reads flag 2 of map 10's puzzle array, the same flag
                                // cases 280 and 283 read. Neither text here is waited on, so
                                // movement is unlocked while it types.
                                if (mapEngine.Instance.getPuzzleArray(10)[2])
                                {
                                    setandtype(TEXTDB.getText(67), false);
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(29), false);
                                }

                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }
            // Oldfield NPC
            case 272:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    // Only map 2 has lines: text 68 with spell 1, text 69 otherwise.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    setandtype(TEXTDB.getText(68), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(69), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        default: { break; }
                    }
                    player.abletoMove = true;
                    break;
                }
            // Goldwood Coffin
            case 273:
                {
                    break;
                }
            // Darkwood Coffin
            case 274:
                {
                    break;
                }
            // Goldwood Gravestone
            case 275:
                {
                    break;
                }
            // Goldwood Artifact NPCs
            case 276:
                {
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 5:
                            {
                                // Map 5 artifact. At state 0 with item 20, given in case 266,
                                // puzzle 3 is solved, the NPC set to state 1 and the item removed
                                // before texts 30, 31, 31 again and 32, each followed by 1 s. The
                                // NPC is destroyed afterwards. Without the item, text 33 is shown
                                // and nothing changes.
                                if (state == 0)
                                {
                                    if (checkItem(20))
                                    {
                                        mapEngine.Instance.solvePuzzle(3);
                                        player.abletoMove = false;
                                        NPC darksoldier = mapEngine.Instance.getNPC(tag).GetComponent<NPC>();
                                        darksoldier.state = 1;
                                        removeItem(20);
                                        setandtype(TEXTDB.getText(30), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }

                                        yield return new WaitForSeconds(1.00f);

                                        setandtype(TEXTDB.getText(31), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }

                                        yield return new WaitForSeconds(1.00f);

                                        setandtype(TEXTDB.getText(31), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }

                                        yield return new WaitForSeconds(1.00f);

                                        setandtype(TEXTDB.getText(32), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }

                                        player.abletoMove = true;
                                        darksoldier.destroy();
                                    }
                                    else
                                    {
                                        player.abletoMove = false;
                                        setandtype(TEXTDB.getText(33), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                        player.abletoMove = true;
                                    }
                                }
                                break;
                            }
                        case 14:
                            {
                                // Map 14 needs item 3, and effect 31 plays whenever it is held,
                                // even on screens that match neither branch. Screen column 2 row 1
                                // solves puzzle 4 and puts floor 67 on cells 637 and 697; column 3
                                // row 2 solves puzzle 5 with cells 1312 and 1372. In both pairs
                                // the second cell is 60 higher. The item is used up and the NPC
                                // destroyed.
                                if (checkItem(3))
                                {
                                    SoundEngine.Instance.playEffect(31);

                                    if (player.gridY == 1 && player.gridX == 2)
                                    {
                                        mapEngine.Instance.solvePuzzle(4);
                                        player.abletoMove = false;
                                        removeItem(3);
                                        mapEngine.Instance.buildFloor(67, 637);
                                        mapEngine.Instance.buildFloor(67, 697);
                                        player.abletoMove = true;
                                        mapEngine.Instance.getNPC(tag).GetComponent<NPC>().destroy();
                                    }
                                    else if (player.gridY == 2 && player.gridX == 3)
                                    {
                                        mapEngine.Instance.solvePuzzle(5);
                                        player.abletoMove = false;
                                        removeItem(3);
                                        mapEngine.Instance.buildFloor(67, 1312);
                                        mapEngine.Instance.buildFloor(67, 1372);
                                        player.abletoMove = true;
                                        mapEngine.Instance.getNPC(tag).GetComponent<NPC>().destroy();
                                    }
                                }

                                break;
                            }
                        default: { break; }
                    }
                    break;
                }
            // Besalisian NPC
            case 277:
                {
                    if (mapEngine.Instance.CURRENTMAP == 0)
                    { // Besalisian NPC in the hub
                        // In the hub, map 0, three lines rotate on state. 0 stores 1 and shows the
                        // name with text 554; 1 stores 2 and shows 555; 2 or any other value
                        // stores 0 and shows 556. Movement is not locked in this branch.
                        switch (state)
                        {
                            case 0:
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 1;
                                    setandtype(player.getName() + TEXTDB.getText(554), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 2;
                                    setandtype(TEXTDB.getText(555), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    break;
                                }
                            default:
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 0;
                                    setandtype(TEXTDB.getText(556), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // On other maps, spell 1 gives text 557. Otherwise movement is locked and
                        // Animation 5 plays during text 34, then Animation 6.
                        if (player.equippedSpell == 1)
                        {
                            setandtype(TEXTDB.getText(557), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        else
                        {
                            player.abletoMove = false;
                            mapEngine.Instance.getNPC(tag).GetComponent<NPC>().Animation(5);
                            setandtype(TEXTDB.getText(34), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                            mapEngine.Instance.getNPC(tag).GetComponent<NPC>().Animation(6);
                            player.abletoMove = true;
                        }
                    }
                    break;
                }
            // Besalisian RIVAL
            case 278:
                {
                    // Rival scene. State 1 is the post-battle branch: it waits for MAP, shows text
                    // 444 and then 445 joined with 558, and sets beatRival, which makes case 280
                    // take its -1 branch.
                    if (state == 1)
                    {
                        player.abletoMove = false;
                        while (Instance.gameState != GAMESTATE.MAP)
                        {
                            yield return null;
                        }
                        setandtype(TEXTDB.getText(444), false);

                        while (textDisplay)
                        {
                            yield return null;
                        }
                        setandtype(TEXTDB.getText(445) + TEXTDB.getText(558), false);

                        while (textDisplay)
                        {
                            yield return null;
                        }

                        beatRival = true;
                    }

                    player.abletoMove = false;
                    // Text 64 is not waited on; the fixed 3.5 s wait paces it. NPC 6 then walks up
                    // 6 with its Animator at double speed. It is destroyed here in state 1, and
                    // after text 35 in state 0.
                    setandtype(TEXTDB.getText(64), false);

                    yield return new WaitForSeconds(3.5f);

                    mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(6, 0);
                    mapEngine.Instance.getNPC(6).GetComponentInChildren<Animator>().speed = 2.0f;
                    yield return new WaitForSeconds(3f);
                    if (state == 1)
                    {
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().destroy();
                    }

                    // setMapMusic runs for both states before the paths split.
                    SoundEngine.Instance.setMapMusic();

                    if (state == 0)
                    {
                        // State 0 path. Texts 446 and 447 are skipped in new game plus. An NPC of
                        // event type 284 is built as index 7 at cell 1935 when the player is at
                        // column 15 and at cell 1934 otherwise, one cell apart.
                        if (!newGamePlus)
                        {
                            setandtype(TEXTDB.getText(446), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }

                            yield return new WaitForSeconds(1f);

                            setandtype(TEXTDB.getText(447), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        yield return new WaitForSeconds(1f);

                        if (player.ppx == 15)
                        {
                            mapEngine.Instance.buildNPC(284, 1935, 7);
                        }
                        else
                        {
                            mapEngine.Instance.buildNPC(284, 1934, 7);
                        }

                        mapEngine.Instance.getNPC(7).GetComponent<NPC>().Animation(2);
                        setandtype(TEXTDB.getText(35), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }

                        // In this path NPC 6 is destroyed only now, after text 35, while NPC 7
                        // walks down 3.
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().destroy();
                        mapEngine.Instance.getNPC(7).GetComponent<NPC>().moveDOWN(3, 0);

                        yield return new WaitForSeconds(1f);

                        setandtype(TEXTDB.getText(36), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }

                        // Effect 0, healAll and message 559 come together. The player's animation
                        // is reset with out_AnimToggle and setAnimation(0) while GAMEMESSAGE is
                        // polled.
                        SoundEngine.Instance.playEffect(0);
                        Instance.healAll();
                        battleEngine.Instance.textureMNG.GameMessage(TEXTDB.getText(559), "", -1, true);
                        player.out_AnimToggle();
                        player.setAnimation(0);
                        while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                        {
                            yield return null;
                        }

                        setandtype(TEXTDB.getText(37), false);

                        while (textDisplay)
                        {
                            yield return null;
                        }

                        // NPC 7 walks up 4 with 0.2 as its second argument and is destroyed after
                        // a fixed 1.5 s, not after MOVING clears.
                        mapEngine.Instance.getNPC(7).GetComponent<NPC>().moveUP(4, 0.2f);

                        yield return new WaitForSeconds(1.5f);

                        mapEngine.Instance.getNPC(7).GetComponent<NPC>().destroy();
                    }
                    else
                    {
                        // Any state other than 0 ends with text 446 only.
                        setandtype(TEXTDB.getText(446), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    // Both paths finish by solving puzzle 0, calling CoordinateMod on (68, 14) and
                    // (68, 15), and turning encounters back on.
                    mapEngine.Instance.solvePuzzle(0);
                    mapEngine.Instance.CoordinateMod(true, (68), (14), 0, 1, false);
                    mapEngine.Instance.CoordinateMod(true, (68), (15), 0, 1, false);

                    Instance.player.setEncounter(true);
                    player.abletoMove = true;

                    break;
                }
            // Besalisian NPC
            case 280:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    // After map 10's flag 2 is set, the reward is given once. Holding item 41, or
                    // item 37 that new game plus gives instead, is what marks it as given.
                    if (mapEngine.Instance.getPuzzleArray(10)[2])
                    {
                        if (!checkItem(41) && !checkItem(37))
                        {
                            setandtype(TEXTDB.getText(71), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }

                            if (newGamePlus)
                            {
                                battleEngine.Instance.textureMNG.GameMessage(ALL_ITEMS[37].getName(), TEXTDB.getText(315), 0, true);
                                addItem(37);
                            }
                            else
                            {
                                battleEngine.Instance.textureMNG.GameMessage(ALL_ITEMS[41].getName(), TEXTDB.getText(315), 0, true);
                                addItem(41);
                            }

                            while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                            {
                                yield return null;
                            }

                            setandtype(TEXTDB.getText(72), false);
                        }
                        else
                        {
                            setandtype(TEXTDB.getText(73), false);
                        }
                    }
                    else
                    {
                        // Without map 10's flag 2, beatRival forces state -1. Once the rival is
                        // beaten, the state 0 and 1 dialogue is no longer reached.
                        if (beatRival)
                        {
                            state = -1;
                        }

                        switch (state)
                        {
                            case -1:
                                {
                                    player.abletoMove = false;
                                    mapEngine.Instance.solvePuzzle(0);
                                    setandtype(TEXTDB.getText(449), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }

                                    // NPCs 0 and 2 start each move together and the loops wait on
                                    // each in turn, which ends when the later of the two stops.
                                    // Both step down, pause 0.125 s, then step apart, NPC 0 right
                                    // and NPC 2 left.
                                    mapEngine.Instance.getNPC(0).GetComponent<NPC>().moveDOWN(1, 0.0f);
                                    mapEngine.Instance.getNPC(2).GetComponent<NPC>().moveDOWN(1, 0.0f);
                                    while (mapEngine.Instance.getNPC(0).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }
                                    while (mapEngine.Instance.getNPC(2).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    yield return new WaitForSeconds(0.125f);
                                    mapEngine.Instance.getNPC(0).GetComponent<NPC>().moveRIGHT(1, 0.0f);
                                    mapEngine.Instance.getNPC(2).GetComponent<NPC>().moveLEFT(1, 0.0f);
                                    while (mapEngine.Instance.getNPC(0).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }
                                    while (mapEngine.Instance.getNPC(2).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }
                                    yield return new WaitForSeconds(0.125f);

                                    setandtype(TEXTDB.getText(450), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    // portalEngine(3, 14, 31, -1) starts as its own coroutine.
                                    // This event does not wait for it and unlocks movement at the
                                    // end.
                                    StartCoroutine(mapEngine.Instance.portalEngine(3, 14, 31, -1));
                                    break;
                                }
                            case 0:
                                {
                                    // State 0: after text 38, text 451 starts typing while the
                                    // NPC's state is set to 1 and puzzle 0 is solved, and only
                                    // then is it waited on.
                                    setandtype(TEXTDB.getText(38), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }

                                    setandtype(TEXTDB.getText(451), false);
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 1;
                                    mapEngine.Instance.solvePuzzle(0);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    // State 1 asks text 452 with the usual unlocked wait. Answer 0
                                    // gives text 453 and anything else text 39. Nothing is stored
                                    // in this branch.
                                    setQuestion(TEXTDB.getText(452));
                                    player.abletoMove = true;
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }

                                    player.abletoMove = false;
                                    if (ANSWER == 0)
                                    {
                                        setandtype(TEXTDB.getText(453), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                    else
                                    {
                                        setandtype(TEXTDB.getText(39), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }

                                    break;
                                }
                            default: { break; }
                        }
                    }
                    player.abletoMove = true;
                    break;
                }
            case 281:
                {
                    // callBattle(28100) starts the battle and the NPC is transported with (30, 22)
                    // at once, with no wait and no state check.
                    player.callBattle(28100);
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(30, 22);
                    break;
                }
            // Innkeeper
            case 283:
                {
                    // Innkeeper lines depend on map, tag, spell and progress flags. On map 2 with
                    // spell 1, tags 0 and 1 give 74 and 75. Without it, map 10's flag 2 picks 76
                    // or 77 by tag, else map 12's flag 0 gives 40, else 41.
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    if (tag == 0)
                                    {
                                        setandtype(TEXTDB.getText(74), false);
                                    }
                                    else if (tag == 1)
                                    {
                                        setandtype(TEXTDB.getText(75), false);
                                    }

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    if (mapEngine.Instance.getPuzzleArray(10)[2])
                                    {
                                        if (tag == 0)
                                        {
                                            setandtype(TEXTDB.getText(76), false);
                                        }
                                        else if (tag == 1)
                                        {
                                            setandtype(TEXTDB.getText(77), false);
                                        }

                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                    else if (mapEngine.Instance.getPuzzleArray(12)[0])
                                    {
                                        setandtype(TEXTDB.getText(40), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                    else
                                    {
                                        setandtype(TEXTDB.getText(41), false);
                                        while (textDisplay)
                                        {
                                            yield return null;
                                        }
                                    }
                                }

                                break;
                            }
                        case 11:
                            {
                                // Map 11 maps tags 0, 1 and 2 to texts 78 to 80 with spell 1 and
                                // to 81 to 83 without it.
                                if (player.equippedSpell == 1)
                                {
                                    if (tag == 0)
                                    {
                                        setandtype(TEXTDB.getText(78), false);
                                    }
                                    else if (tag == 1)
                                    {
                                        setandtype(TEXTDB.getText(79), false);
                                    }
                                    else if (tag == 2)
                                    {
                                        setandtype(TEXTDB.getText(80), false);
                                    }

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    if (tag == 0)
                                    {
                                        setandtype(TEXTDB.getText(81), false);
                                    }
                                    else if (tag == 1)
                                    {
                                        setandtype(TEXTDB.getText(82), false);
                                    }
                                    else if (tag == 2)
                                    {
                                        setandtype(TEXTDB.getText(83), false);
                                    }

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }

                                break;
                            }
                        case 12:
                            {
                                switch (tag)
                                {
                                    // Map 12: tags 0 and 2 share lines, 84 after map 10's flag 2,
                                    // else 42 once this map's puzzle 0 is solved, else 43. Tags 4
                                    // and 5 pick 85 or 44 and 86 or 45 on map 10's flag.
                                    case 0:
                                    case 2:
                                        {
                                            if (mapEngine.Instance.getPuzzleArray(10)[2])
                                            {
                                                setandtype(TEXTDB.getText(84), false);
                                            }
                                            else if (mapEngine.Instance.getPuzzle(0))
                                            {
                                                setandtype(TEXTDB.getText(42), false);
                                            }
                                            else
                                            {
                                                setandtype(TEXTDB.getText(43), false);
                                            }

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (mapEngine.Instance.getPuzzleArray(10)[2])
                                            {
                                                setandtype(TEXTDB.getText(85), false);
                                            }
                                            else
                                            {
                                                setandtype(TEXTDB.getText(44), false);
                                            }

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    case 5:
                                        {
                                            if (mapEngine.Instance.getPuzzleArray(10)[2])
                                            {
                                                setandtype(TEXTDB.getText(86), false);
                                            }
                                            else
                                            {
                                                setandtype(TEXTDB.getText(45), false);
                                            }

                                            while (textDisplay)
                                            {
                                                yield return null;
                                            }
                                            break;
                                        }
                                    default: { break; }
                                }

                                break;
                            }
                        case 24:
                            {
                                // Map 24: tags 1, 18 and 23 give 454 to 456 with spell 1. Without
                                // it, tag 1 gives 457 and tags 18 and 23 pick by map 10's flag 2
                                // (458 or 459, 460 or 461). One textDisplay wait after the switch
                                // serves every branch.
                                if (player.equippedSpell == 1)
                                {
                                    switch (tag)
                                    {
                                        case 1:
                                            {
                                                setandtype(TEXTDB.getText(454), false);
                                                break;
                                            }
                                        case 18:
                                            {
                                                setandtype(TEXTDB.getText(455), false);
                                                break;
                                            }
                                        case 23:
                                            {
                                                setandtype(TEXTDB.getText(456), false);
                                                break;
                                            }
                                        default: { break; }
                                    }
                                }
                                else
                                {
                                    switch (tag)
                                    {
                                        case 1:
                                            {
                                                setandtype(TEXTDB.getText(457), false);
                                                break;
                                            }
                                        case 18:
                                            {
                                                if (mapEngine.Instance.getPuzzleArray(10)[2])
                                                {
                                                    setandtype(TEXTDB.getText(458), false);
                                                }
                                                else
                                                {
                                                    setandtype(TEXTDB.getText(459), false);
                                                }

                                                break;
                                            }
                                        case 23:
                                            {
                                                if (mapEngine.Instance.getPuzzleArray(10)[2])
                                                {
                                                    setandtype(TEXTDB.getText(460), false);
                                                }
                                                else
                                                {
                                                    setandtype(TEXTDB.getText(461), false);
                                                }
                                                break;
                                            }
                                        default: { break; }
                                    }
                                }
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }
            // Church NPC
            case 284:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();

                    // Church. Without spell 1, puzzle 0 marks the gift as given: if unsolved, text
                    // 47, item 23 shown in a message and added, text 48, then puzzle 0 solved; if
                    // solved, text 46, not waited on. With spell 1 the text joins 462, the
                    // player's name and 463.
                    if (player.equippedSpell != 1)
                    {
                        if (mapEngine.Instance.getPuzzle(0))
                        {
                            setandtype(TEXTDB.getText(46), false);
                        }
                        else
                        {
                            setandtype(TEXTDB.getText(47), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }

                            battleEngine.Instance.textureMNG.GameMessage(ALL_ITEMS[23].getName(), TEXTDB.getText(315), 0, true);
                            addItem(23);
                            while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                            {
                                yield return null;
                            }
                            setandtype(TEXTDB.getText(48), false);

                            while (textDisplay)
                            {
                                yield return null;
                            }
                            mapEngine.Instance.solvePuzzle(0);
                        }
                    }
                    else
                    {
                        setandtype(TEXTDB.getText(462) + " " + player.getName() + ". " + TEXTDB.getText(463), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    player.abletoMove = true;

                    break;
                }
            // Sign
            case 285:
                {
                    break;
                }
            // Bookshelf
            case 286:
                {
                    break;
                }
            // Tombstone
            case 287:
                {
                    break;
                }
            // Graveyard NPC
            case 288:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    // Map 2 picks text 87 or 52 by spell; map 12 shows text 55.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                if (player.equippedSpell == 1)
                                {
                                    setandtype(TEXTDB.getText(87), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(52), false);

                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 12:
                            {
                                setandtype(TEXTDB.getText(55), false);

                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                break;
                            }
                        default: { break; }
                    }
                    player.abletoMove = true;
                    break;
                }
            // INTERACT WITH INNKEEPER'S DAUGHTER
            case 290:
                {
                    // With spell 1 only text 88 is shown. Otherwise INNKEEPER is set while shop 3
                    // is open. openShop runs as its own coroutine and gameState is first polled
                    // after 2 s; if it is not SHOP by then, INNKEEPER is cleared at once. Movement
                    // is not locked here.
                    if (player.equippedSpell == 1)
                    {
                        setandtype(TEXTDB.getText(88), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        INNKEEPER = true;
                        setandtype(TEXTDB.getText(56), false);

                        while (textDisplay)
                        {
                            yield return null;
                        }

                        StartCoroutine(openShop(3));
                        yield return new WaitForSeconds(2);

                        while (gameState == GAMESTATE.SHOP)
                        {
                            yield return null;
                        }
                        INNKEEPER = false;
                    }
                    break;
                }
            // Poor Villager NPC
            case 291:
                {
                    player.abletoMove = false;
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();

                    // Only map 2 has a line, text 10.
                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 2:
                            {
                                setandtype(TEXTDB.getText(10), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }

            case 292:
                {
                    // Eagle carry. failed records that no landing was found, speed is 0.015 s per
                    // 1 px step, and x and y start as the player's cell times 16 px.
                    bool failed = false;
                    float speed = 1.5f / 100.0f;
                    player.abletoMove = false;
                    int x = player.ppx * 16;
                    int y = player.ppy * 16;

                    // The player sprite is first shifted by facing: up to (x, y+24), down to (x,
                    // y-8), left to (x-16, y+8) and right to (x+16, y+8).
                    switch (player.playerDirection)
                    {
                        case PlayerManager.ORIENTATION.UP:
                            {
                                player.transform.position = new Vector3((x), (y + 24));
                                break;
                            }
                        case PlayerManager.ORIENTATION.DOWN:
                            {
                                player.transform.position = new Vector3((x), (y - 8));
                                break;
                            }
                        case PlayerManager.ORIENTATION.LEFT:
                            {
                                player.transform.position = new Vector3((x - 16), (y + 8));
                                break;
                            }
                        case PlayerManager.ORIENTATION.RIGHT:
                            {
                                player.transform.position = new Vector3((x + 16), (y + 8));
                                break;
                            }
                    }

                    player.setAnimation(1);
                    // The eagle spawns at the player's x and at gridY × -8 × 16 + 24; for gridY 2
                    // that is y -232. It descends 1 px per 0.01 s until exactly 9 px above the
                    // player, which it reaches because both positions start on whole pixels.
                    GameObject eagle = Instantiate(mapEngine.Instance.Scene[7], new Vector3(player.transform.position.x, (player.gridY * -(8) * 16 + 24)), Quaternion.identity);
                    SoundEngine.Instance.playEffect(44);
                    while (eagle.transform.position.y != player.transform.position.y + 9)
                    {
                        eagle.transform.position -= new Vector3(0, 1);
                        yield return new WaitForSeconds(0.01f);
                    }

                    float eagleY = eagle.transform.position.y;
                    // Parenting the player to the eagle makes the 16 px climb and the flight below
                    // carry the player with it.
                    player.transform.parent = eagle.transform;
                    SoundEngine.Instance.playEffect(44);
                    while (eagle.transform.position.y != eagleY + 16f)
                    {
                        eagle.transform.position += new Vector3(0, 1);
                        yield return new WaitForSeconds(0.01f);
                    }

                    switch (player.playerDirection)
                    {
                        case PlayerManager.ORIENTATION.UP:
                            {
                                // coordCheckRow scans from two cells ahead in the facing direction
                                // (ppy ± 2 or ppx ± 2) and returns the landing row or column, or
                                // -1. On -1 the stored position moves one cell the way the player
                                // faces, failed is set and the eagle does not fly. Otherwise ppy
                                // or ppx takes the result and the eagle moves 1 px per step to row
                                // × 16 + 32 or to column × 16.
                                y = mapEngine.Instance.coordCheckRow(1, player.playerDirection, player.ppy + 2, player.ppx, 292);
                                if (y == -1)
                                {
                                    player.ppy++;
                                    failed = true;
                                }
                                else
                                {
                                    player.ppy = y;
                                    y = (y) * 16 + 32;
                                    while (eagle.transform.position.y != y)
                                    {
                                        eagle.transform.position += new Vector3(0, 1);
                                        yield return new WaitForSeconds(speed);
                                    }
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.DOWN:
                            {
                                y = mapEngine.Instance.coordCheckRow(1, player.playerDirection, player.ppy - 2, player.ppx, 292);
                                if (y == -1)
                                {
                                    player.ppy--;
                                    failed = true;
                                }
                                else
                                {
                                    player.ppy = y;
                                    y = (y) * 16 + 32;
                                    while (eagle.transform.position.y != y)
                                    {
                                        eagle.transform.position -= new Vector3(0, 1);
                                        yield return new WaitForSeconds(speed);
                                    }
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.LEFT:
                            {
                                x = mapEngine.Instance.coordCheckRow(1, player.playerDirection, player.ppy, player.ppx - 2, 292);
                                if (x == -1)
                                {
                                    player.ppx--;
                                    failed = true;
                                }
                                else
                                {
                                    player.ppx = x;
                                    x = (x) * 16;
                                    while (eagle.transform.position.x != x)
                                    {
                                        eagle.transform.position -= new Vector3(1, 0);
                                        yield return new WaitForSeconds(speed);
                                    }
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.RIGHT:
                            {
                                x = mapEngine.Instance.coordCheckRow(1, player.playerDirection, player.ppy, player.ppx + 2, 292);
                                if (x == -1)
                                {
                                    player.ppx++;
                                    failed = true;
                                }
                                else
                                {
                                    player.ppx = x;
                                    x = (x) * 16;
                                    while (eagle.transform.position.x != x)
                                    {
                                        eagle.transform.position += new Vector3(1, 0);
                                        yield return new WaitForSeconds(speed);
                                    }
                                }
                                break;
                            }
                    }
                    // The player is unparented before the descent, so the eagle can drift away
                    // while the player drops on their own.
                    player.transform.parent = null;
                    int grid;
                    // grid is the screen width in cells, 15 or 10 by currentGridType. left is true
                    // when the player's column within the screen is under half of it. Example:
                    // grid 15, gridX 1 and ppx 20 give 20 - 15 = 5 < 7 (integer 15 / 2), so the
                    // eagle leaves to the left.
                    if (mapEngine.Instance.currentGridType())
                    {
                        grid = 15;
                    }
                    else
                    {
                        grid = 10;
                    }
                    bool left = player.ppx - (grid * player.gridX) < (grid / 2);
                    // The player drops 1 px per step until y equals ppy × 16 + player.offset,
                    // while the eagle moves 2 px up and 2 px sideways on every step.
                    while (player.transform.position.y != player.ppy * 16 + player.offset)
                    {
                        player.transform.position += new Vector3(0, -1);
                        if (left)
                        {
                            eagle.transform.position += new Vector3(-2, 2);
                        }
                        else
                        {
                            eagle.transform.position += new Vector3(2, 2);
                        }

                        yield return new WaitForSeconds(speed);
                    }

                    // The closing step depends on the outcome: up uses MovePlayer(0) after a
                    // landing and 1 after a failure, down 1 and 0, left 2 and 3, right 3 and 2.
                    switch (player.playerDirection)
                    {
                        case PlayerManager.ORIENTATION.UP:
                            {
                                if (failed)
                                {
                                    Input_Manager.Instance.MovePlayer(1);
                                }
                                else
                                {
                                    Input_Manager.Instance.MovePlayer(0);
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.DOWN:
                            {
                                if (failed)
                                {
                                    Input_Manager.Instance.MovePlayer(0);
                                }
                                else
                                {
                                    Input_Manager.Instance.MovePlayer(1);
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.LEFT:
                            {
                                print(failed);
                                if (failed)
                                {
                                    Input_Manager.Instance.MovePlayer(3);
                                }
                                else
                                {
                                    Input_Manager.Instance.MovePlayer(2);
                                }
                                break;
                            }
                        case PlayerManager.ORIENTATION.RIGHT:
                            {
                                print(failed);
                                if (failed)
                                {
                                    Input_Manager.Instance.MovePlayer(2);
                                }
                                else
                                {
                                    Input_Manager.Instance.MovePlayer(3);
                                }
                                break;
                            }
                    }

                    // The eagle keeps flying until it is 24 px past the screen edge. With grid 15
                    // and gridX 1 the edges are x 240 and 480, so it stops at x 216 or below on
                    // the left and at 504 or above on the right. Movement is then unlocked and the
                    // eagle destroyed.
                    if (left)
                    {
                        while (eagle.transform.position.x + 24 > (player.gridX * grid * 16))
                        {
                            eagle.transform.position += new Vector3(-2, 2);
                            yield return new WaitForSeconds(speed);
                        }
                    }
                    else
                    {
                        while (eagle.transform.position.x - 24 < ((player.gridX + 1) * grid * 16))
                        {
                            eagle.transform.position += new Vector3(2, 2);
                            yield return new WaitForSeconds(speed);
                        }
                    }


                    player.abletoMove = true;
                    Destroy(eagle);
                    break;
                }

            // NG+ RELIQUARY
            case 300:
                {
                    // Path puzzle on the Animator integer "state": 0 unvisited, 1 the current end
                    // of the path, 2 passed. A press does nothing unless this NPC is still 0.
                    if (mapEngine.Instance.getNPC(tag).GetComponent<Animator>().GetInteger("state") != 0)
                    {
                        yield break;
                    }

                    // The NPC's world position is truncated to int, and neighbours are compared
                    // against these whole values.
                    int y = (int)mapEngine.Instance.getNPC(tag).transform.position.y;
                    int x = (int)mapEngine.Instance.getNPC(tag).transform.position.x;
                    // Every NPC of this same event type on the current screen is checked. Neighbours are
                    // matched by being exactly 16 px away in world position.
                    List<int> screenTags = mapEngine.Instance.findAllMirrorNPC(ID, false);

                    // The four neighbour indices start at -1, meaning none found; id will hold the
                    // neighbour that is chosen.
                    int uID = -1;
                    int dID = -1;
                    int lID = -1;
                    int rID = -1;
                    int id = -1;
                    foreach (int npcID in screenTags)
                    {
                        if (mapEngine.Instance.getNPC(npcID).transform.position.y == y + 16 && mapEngine.Instance.getNPC(npcID).transform.position.x == x)
                        {
                            uID = npcID;
                        }
                        else if (mapEngine.Instance.getNPC(npcID).transform.position.y == y && mapEngine.Instance.getNPC(npcID).transform.position.x == x - 16)
                        {
                            lID = npcID;
                        }
                        else if (mapEngine.Instance.getNPC(npcID).transform.position.y == y && mapEngine.Instance.getNPC(npcID).transform.position.x == x + 16)
                        {
                            rID = npcID;
                        }
                        else if (mapEngine.Instance.getNPC(npcID).transform.position.y == y - 16 && mapEngine.Instance.getNPC(npcID).transform.position.x == x)
                        {
                            dID = npcID;
                        }
                    }

                    // A neighbour in state 1 is looked for in the order up, left, right, down; y +
                    // 16 is up because world y grows upward. Without one the press is ignored.
                    // Example: if the tile 16 px to the left is 1, this tile becomes 1 and that
                    // one 2, moving the end of the path by one tile.
                    if (uID != -1 && mapEngine.Instance.getNPC(uID).GetComponent<Animator>().GetInteger("state") == 1)
                    {
                        id = uID;
                    }
                    else if (lID != -1 && mapEngine.Instance.getNPC(lID).GetComponent<Animator>().GetInteger("state") == 1)
                    {
                        id = lID;
                    }
                    else if (rID != -1 && mapEngine.Instance.getNPC(rID).GetComponent<Animator>().GetInteger("state") == 1)
                    {
                        id = rID;
                    }
                    else if (dID != -1 && mapEngine.Instance.getNPC(dID).GetComponent<Animator>().GetInteger("state") == 1)
                    {
                        id = dID;
                    }
                    else
                    {
                        yield break;
                    }
                    SoundEngine.Instance.playEffect(43);
                    mapEngine.Instance.getNPC(tag).GetComponent<Animator>().SetInteger("state", 1);
                    mapEngine.Instance.getNPC(id).GetComponent<Animator>().SetInteger("state", 2);

                    // If any NPC in screenTags is still 0, the event ends here. Once all of them
                    // are 1 or 2, the map's reward runs.
                    foreach (int npcID in screenTags)
                    {
                        if (mapEngine.Instance.getNPC(npcID).GetComponent<Animator>().GetInteger("state") == 0)
                        {
                            yield break;
                        }
                    }

                    switch (mapEngine.Instance.CURRENTMAP)
                    {
                        case 14:
                            {
                                // Map 14 solves puzzle 0 and builds an NPC of type 275 at
                                // coordinate2Dto1D(49, 22). Map 18 solves puzzle 5 with one at
                                // coordinate2Dto1D(16, 37). The puzzle check stops a second
                                // reward.
                                if (!mapEngine.Instance.getPuzzle(0))
                                {
                                    SoundEngine.Instance.playEffect(41);
                                    mapEngine.Instance.solvePuzzle(0);

                                    mapEngine.Instance.buildNPC(275, mapEngine.Instance.coordinate2Dto1D(49, 22));
                                }

                                break;
                            }
                        case 18:
                            {
                                if (!mapEngine.Instance.getPuzzle(5))
                                {
                                    SoundEngine.Instance.playEffect(41);
                                    mapEngine.Instance.solvePuzzle(5);

                                    mapEngine.Instance.buildNPC(275, mapEngine.Instance.coordinate2Dto1D(16, 37));
                                }

                                break;
                            }
                        default: { break; }
                    }

                    break;
                }

            // OPTIONAL ENDGAME (SKIP)
            case 305:
                {
                    // Battle pattern as in case 264. State 0 shows text 464 and starts battle
                    // 30500. State 1 waits for MAP, shows text 465, transports NPC 43 with (0, 0)
                    // and solves puzzle 14 during the fade, then plays effect 56 descending as in
                    // case 267.
                    switch (state)
                    {
                        case 0:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(464), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                player.callBattle(30500);

                                break;
                            }
                        case 1:
                            {
                                player.abletoMove = false;
                                while (Instance.gameState != GAMESTATE.MAP)
                                {
                                    yield return null;
                                }
                                yield return new WaitForSeconds(0.5f);
                                setandtype(TEXTDB.getText(465), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1f));
                                yield return new WaitForSeconds(1f);
                                mapEngine.Instance.getNPC(43).GetComponent<NPC>().transportNPC(0, 0);
                                mapEngine.Instance.solvePuzzle(14);

                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1f));
                                yield return new WaitForSeconds(1f);

                                GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[56], new Vector3(((int)player.transform.position.x), (((int)player.transform.position.y) + (16 * 4))), Quaternion.identity);
                                SoundEngine.Instance.playEffect(7);
                                for (int i = 0; i < 24; i++)
                                {
                                    splitEffect.transform.position -= new Vector3(0, 2);
                                    yield return new WaitForSeconds(0.125f);
                                }

                                SoundEngine.Instance.playEffect(41);
                                yield return new WaitForSeconds(1f);
                                Destroy(splitEffect);
                                player.abletoMove = true;
                                break;
                            }
                        default:
                            { break; }
                    }
                    break;
                }
            // OPEN CHEST TO TAKE SKELETON KEY
            case 306:
                {
                    // Chest opened with item 39, which case 308 hands out. At state 0 the chest
                    // NPC is transported with (0, 0) after text 89 closes, the key is consumed,
                    // and tag 50, 83 or 94 solves puzzle 0, 1 or 2; any other tag solves nothing.
                    // Without the key, state 0 shows text 90, not waited on.
                    if (checkItem(39))
                    {
                        if (state == 0)
                        {
                            setandtype(TEXTDB.getText(89), false);
                            SoundEngine.Instance.playEffect(31);

                            while (textDisplay)
                            {
                                yield return null;
                            }

                            mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(0, 0);
                            Instance.removeItem(39);
                            switch (tag)
                            {
                                case 50: { mapEngine.Instance.solvePuzzle(0); break; }
                                case 83: { mapEngine.Instance.solvePuzzle(1); break; }
                                case 94: { mapEngine.Instance.solvePuzzle(2); break; }
                                default: { break; }
                            }
                        }
                    }
                    else
                    {
                        if (state == 0)
                        {
                            setandtype(TEXTDB.getText(90), false);
                        }
                    }
                    break;
                }
            // INTERACT WITH IIDA
            case 307:
                {
                    // Flag 10 of map 18's puzzle array replaces everything else here with text 91.
                    if (mapEngine.Instance.getPuzzleArray(18)[10])
                    {
                        setandtype(TEXTDB.getText(91), false);

                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        if (state == 0)
                        {
                            setandtype(TEXTDB.getText(92), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }


                            // The question from text 93 repeats until ANSWER is 0, with text 94
                            // after each other answer. The 0.05 s wait comes between setQuestion
                            // and the textDisplay poll.
                            while (true)
                            {
                                setQuestion(TEXTDB.getText(93));

                                yield return new WaitForSeconds(.05f);

                                while (Instance.textDisplay)
                                {
                                    yield return null;
                                }

                                if (ANSWER == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(94), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                            }

                            // After the player agrees, puzzle 0 and NPC state 1 are stored, so a
                            // later talk with state 1 goes straight to text 95.
                            mapEngine.Instance.solvePuzzle(0);
                            mapEngine.Instance.getNPC(tag).GetComponent<NPC>().state = 1;

                            setandtype(TEXTDB.getText(95), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        else
                        {
                            setandtype(TEXTDB.getText(95), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                    }
                    break;
                }
            // IIDA SCENE
            case 308:
                {
                    // This scene runs only on map 18; elsewhere it ends before locking movement.
                    // Tags 72, 99 and 95 are the NPC indices handled.
                    if (mapEngine.Instance.CURRENTMAP != 18)
                    {
                        yield break;
                    }

                    player.abletoMove = false;
                    switch (tag)
                    {
                        case 72:
                            {
                                if (state == 0)
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                                    setandtype(TEXTDB.getText(96), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    // The message for item 39 is started and the item added
                                    // without waiting for GAMEMESSAGE. NPC 72 then walks left 2
                                    // and down 3, each step waited on, before state 1 and puzzle 3
                                    // are stored.
                                    battleEngine.Instance.textureMNG.GameMessage(Instance.getItem(39).getName(), TEXTDB.getText(315), 2, true);

                                    Instance.addItem(39);

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().moveLEFT(1, 0);
                                    while (mapEngine.Instance.getNPC(72).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().moveLEFT(1, 0);
                                    while (mapEngine.Instance.getNPC(72).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().moveDOWN(1, 0);
                                    while (mapEngine.Instance.getNPC(72).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().moveDOWN(1, 0);
                                    while (mapEngine.Instance.getNPC(72).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().moveDOWN(1, 0);
                                    while (mapEngine.Instance.getNPC(72).GetComponent<NPC>().MOVING)
                                    {
                                        yield return null;
                                    }

                                    mapEngine.Instance.getNPC(72).GetComponent<NPC>().state = 1;
                                    mapEngine.Instance.solvePuzzle(3);
                                }
                                else
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                                    setandtype(TEXTDB.getText(97), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 99:
                            {
                                if (state == 0)
                                {
                                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                                    setandtype(TEXTDB.getText(98), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                    // Flash on the player's transition material: texture 1, white
                                    // with _Cutoff 1, then _Fade set to 0 and 1 with 0.1 s waits,
                                    // then black with _Cutoff raised by 0.01 per frame from 0
                                    // until it reaches 1, about 100 frames. It is held 0.5 s and
                                    // then reset to 0.
                                    player.battleTransition.TransitionMaterial.SetTexture("_TransitionTex", battleEngine.Instance.textureMNG.TransitionTextures[1]);
                                    float transition = 0;
                                    player.battleTransition.TransitionMaterial.color = Color.white;
                                    player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", 1);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Fade", 1);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.color = Color.black;

                                    while (transition < 1)
                                    {
                                        transition += 0.01f;
                                        player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", transition);
                                        yield return null;
                                    }

                                    yield return new WaitForSeconds(.50f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", 0);

                                    setandtype(TEXTDB.getText(99), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }

                                    // State 1 and puzzle 4 are stored before item 39 is given, and
                                    // movement is unlocked after a fixed 1 s rather than on
                                    // GAMEMESSAGE.
                                    mapEngine.Instance.getNPC(99).GetComponent<NPC>().state = 1;
                                    player.abletoMove = false;
                                    mapEngine.Instance.solvePuzzle(4);
                                    battleEngine.Instance.textureMNG.GameMessage(Instance.getItem(39).getName(), TEXTDB.getText(315), 2, true);

                                    Instance.addItem(39);
                                    yield return new WaitForSeconds(1f);
                                    player.abletoMove = true;
                                }
                                else
                                {
                                    setandtype(TEXTDB.getText(100), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }

                                    // Same flash as the state 0 branch, followed by text 560.
                                    // Nothing is stored in this branch.
                                    player.battleTransition.TransitionMaterial.SetTexture("_TransitionTex", battleEngine.Instance.textureMNG.TransitionTextures[1]);
                                    float transition = 0;
                                    player.battleTransition.TransitionMaterial.color = Color.white;
                                    player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", 1);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Fade", 1);
                                    yield return new WaitForSeconds(0.1f);
                                    player.battleTransition.TransitionMaterial.color = Color.black;

                                    while (transition < 1)
                                    {
                                        transition += 0.01f;
                                        player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", transition);
                                        yield return null;
                                    }

                                    yield return new WaitForSeconds(.50f);
                                    player.battleTransition.TransitionMaterial.SetFloat("_Cutoff", 0);
                                    setandtype(TEXTDB.getText(560), false);
                                    while (textDisplay)
                                    {
                                        yield return null;
                                    }
                                }
                                break;
                            }
                        case 95:
                            {
                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                                setandtype(TEXTDB.getText(101), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                break;
                            }
                        default: { break; }
                    }

                    player.abletoMove = true;
                    break;
                }
            // SUMMON KEBK
            case 309:
                {

                    // State 0 shows text 102 and starts battle 30900. Any other state transports
                    // the NPC with (0, 0), solves puzzle 10 and starts portalEngine(16, 12, 6)
                    // without waiting on it.
                    if (state == 0)
                    {
                        player.abletoMove = false;
                        setandtype(TEXTDB.getText(102), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                        player.callBattle(30900);
                    }
                    else
                    {
                        mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(0, 0);
                        mapEngine.Instance.solvePuzzle(10);
                        StartCoroutine(mapEngine.Instance.portalEngine(16, 12, 6));
                    }


                    break;
                }
            // CARAVAN NPCS
            case 310:
            case 311:
                {
                    // Caravan NPCs on map 2: tags 8, 11, 12 and 13 show texts 103 to 106. Movement
                    // is not locked in this case.
                    mapEngine.Instance.getNPC(tag).GetComponent<NPC>().facePlayer();
                    if (mapEngine.Instance.CURRENTMAP == 2)
                    {
                        if (tag == 8)
                        {
                            setandtype(TEXTDB.getText(103), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        else if (tag == 11)
                        {
                            setandtype(TEXTDB.getText(104), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        else if (tag == 12)
                        {
                            setandtype(TEXTDB.getText(105), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                        else if (tag == 13)
                        {
                            setandtype(TEXTDB.getText(106), false);
                            while (textDisplay)
                            {
                                yield return null;
                            }
                        }
                    }
                    break;
                }
            // NORMAL SIGN
            case 312:
                {
                    // setSign runs as its own coroutine and this event ends at once.
                    StartCoroutine(battleEngine.Instance.textureMNG.setSign());
                    break;
                }
            // DESOLATE GOLDWOOD
            case 313:
                {
                    break;
                }
            // OPTIONAL DARKSOLDIER (SKIP)
            case 314:
                {
                    // Three branches on state: 0 shows text 466 and starts battle 31400; 1 is the
                    // aftermath; 3 is a scripted chase. State 2 has no branch and does nothing.
                    switch (state)
                    {
                        case 0:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(466), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                player.callBattle(31400);
                                break;
                            }
                        case 1:
                            {
                                player.abletoMove = false;
                                while (Instance.gameState != GAMESTATE.MAP)
                                {
                                    yield return null;
                                }
                                yield return new WaitForSeconds(0.5f);
                                setandtype(TEXTDB.getText(467), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                // During the fade, NPC 0 is transported with (1, 1), puzzle 0 is
                                // solved, cell 1147 is rebuilt with floor 67, and NPC tag is
                                // transported with (1, 2). Effect 57 then descends as in case 267.
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.75f));
                                yield return new WaitForSeconds(1f);
                                mapEngine.Instance.getNPC(0).GetComponent<NPC>().transportNPC(1, 1);
                                mapEngine.Instance.solvePuzzle(0);
                                mapEngine.Instance.destroyFloor(1147);
                                mapEngine.Instance.buildFloor(67, 1147);
                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(1, 2);
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1f));
                                yield return new WaitForSeconds(1f);

                                GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[57], new Vector3(((int)player.transform.position.x), (((int)player.transform.position.y) + (16 * 4))), Quaternion.identity);
                                SoundEngine.Instance.playEffect(7);
                                for (int i = 0; i < 24; i++)
                                {
                                    splitEffect.transform.position -= new Vector3(0, 2);
                                    yield return new WaitForSeconds(0.125f);
                                }

                                SoundEngine.Instance.playEffect(41);
                                yield return new WaitForSeconds(1f);
                                Destroy(splitEffect);
                                player.abletoMove = true;
                                break;
                            }
                        case 3:
                            {
                                player.abletoMove = false;
                                setandtype(TEXTDB.getText(468), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                // Music stops for the scene, and startMusic brings it back at the
                                // end. The player is moved with gmPlayerMove(2) and MOVEP is
                                // polled until that move ends.
                                SoundEngine.Instance.stopMusic();
                                battleEngine.Instance.textureMNG.cameraShake(2);

                                Input_Manager.Instance.gmPlayerMove(2);
                                while (player.MOVEP)
                                {
                                    yield return null;
                                }

                                player.setDirection(4);
                                SoundEngine.Instance.playEffect(10);
                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                // buildNPC(ID, 75, tag) builds an NPC of this same event type at
                                // cell 75 under index tag, the index the moves below use. Its
                                // moves are not waited on MOVING; each is paced by a fixed 1 s
                                // wait with effect 10.
                                mapEngine.Instance.buildNPC(ID, 75, tag);

                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveLEFT(1, 0);

                                battleEngine.Instance.textureMNG.cameraShake(2);

                                yield return new WaitForSeconds(1f);

                                // NPC 0's openChest(false) runs one second after the new NPC's
                                // first step, and one frame passes before text 469.
                                mapEngine.Instance.getNPC(0).GetComponent<NPC>().openChest(false);

                                yield return null;

                                setandtype(TEXTDB.getText(469), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }

                                yield return new WaitForSeconds(1f);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveDOWN(1, 0f);
                                battleEngine.Instance.textureMNG.cameraShake(1);
                                SoundEngine.Instance.playEffect(10);
                                yield return new WaitForSeconds(1f);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveDOWN(1, 0f);
                                SoundEngine.Instance.playEffect(10);
                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveRIGHT(1, 0);

                                battleEngine.Instance.textureMNG.cameraShake(1);

                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveRIGHT(1, 0);
                                yield return new WaitForSeconds(1f);
                                SoundEngine.Instance.playEffect(10);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveDOWN(1, 0f);
                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().moveRIGHT(1, 0);

                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                // The NPC is transported with (20, 1) at the end of its route. A
                                // last effect and two more seconds pass before movement returns
                                // and the music starts again.
                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(20, 1);

                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(10);

                                yield return new WaitForSeconds(1f);
                                player.abletoMove = true;
                                SoundEngine.Instance.startMusic();
                                break;
                            }
                        default:
                            { break; }

                    }
                    break;
                }
            // FERAL KEBK BATTLE
            case 315:
                {
                    break;
                }
            // SKIP THE CHURCH
            case 317:
                {
                    // Movement is locked at the top and unlocked at the end for every state, so in
                    // state 0 it is unlocked right after callBattle(31700) returns.
                    player.abletoMove = false;
                    switch (state)
                    {
                        case 0:
                            {
                                setandtype(TEXTDB.getText(470), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                yield return new WaitForSeconds(1f);
                                setandtype(TEXTDB.getText(471), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                player.callBattle(31700);
                                break;
                            }
                        case 1:
                            {
                                player.abletoMove = false;
                                while (Instance.gameState != GAMESTATE.MAP)
                                {
                                    yield return null;
                                }
                                yield return new WaitForSeconds(0.5f);
                                setandtype(TEXTDB.getText(472), false);
                                while (textDisplay)
                                {
                                    yield return null;
                                }
                                // Same fade, transport and effect sequence as case 267, with
                                // effect 58. The NPC is transported with (-10, 80), and puzzle 7
                                // is solved after the effect.
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.75f));
                                yield return new WaitForSeconds(1f);
                                mapEngine.Instance.getNPC(tag).GetComponent<NPC>().transportNPC(-10, 80);
                                StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1f));
                                yield return new WaitForSeconds(1f);

                                SoundEngine.Instance.playEffect(7);
                                GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[58], new Vector3(((int)player.transform.position.x), (((int)player.transform.position.y) + (16 * 4))), Quaternion.identity);
                                for (int i = 0; i < 24; i++)
                                {
                                    splitEffect.transform.position -= new Vector3(0, 2);
                                    yield return new WaitForSeconds(0.125f);
                                }

                                SoundEngine.Instance.playEffect(41);
                                yield return new WaitForSeconds(1f);
                                Destroy(splitEffect);
                                mapEngine.Instance.solvePuzzle(7);
                                break;
                            }
                        default:
                            { break; }
                    }
                    player.abletoMove = true;
                    break;
                }
            // INTERACT WITH SUPPLY CRATE IN DESOLATE GOLDWOOD
            case 318:
                {
                    // Supply crate. The first use solves puzzle 0 and shows text 473. Every later
                    // use shows text 474 and starts battle 31800.
                    if (mapEngine.Instance.getPuzzle(0) == false)
                    {
                        mapEngine.Instance.solvePuzzle(0);
                        setandtype(TEXTDB.getText(473), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        player.abletoMove = false;
                        setandtype(TEXTDB.getText(474), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                        player.callBattle(31800);
                    }
                    break;
                }
            // UNKNOWN OPTION MENU [320 is the flash]
            case 319:
                {
                    // Ending choice. battleEngine's menuOption carries the answer to the rest of
                    // this case and to case 320: 1 for ANSWER 0, and 0 otherwise. CoordinateMod is
                    // applied at (-7, 4) before waiting for gameState MAP, with movement locked
                    // again every frame.
                    battleEngine.Instance.menuOption = 0;
                    player.abletoMove = false;
                    mapEngine.Instance.CoordinateMod(true, (-7), 4, 0, 1, false);

                    while (Instance.gameState != GAMESTATE.MAP)
                    {
                        player.abletoMove = false;
                        yield return null;
                    }

                    yield return new WaitForSeconds(0.5f);
                    setandtype(TEXTDB.getText(475), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }
                    yield return new WaitForSeconds(0.5f);
                    // Music stops right after the question opens, and movement is unlocked 0.05 s
                    // later while textDisplay is polled.
                    setQuestion(TEXTDB.getText(476));
                    SoundEngine.Instance.stopMusic();
                    yield return new WaitForSeconds(0.05f);
                    player.abletoMove = true;

                    while (Instance.textDisplay)
                    {
                        yield return null;
                    }

                    // Any answer other than 0: text 477, then a white 3 s fade that is started
                    // without waiting.
                    if (ANSWER != 0)
                    {
                        battleEngine.Instance.menuOption = 0;
                        player.abletoMove = false;
                        yield return new WaitForSeconds(1.00f);
                        setandtype(TEXTDB.getText(477), false);
                        while (Instance.textDisplay)
                        {
                            yield return null;
                        }
                        battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetColor("_Color", Color.white);
                        battleEngine.Instance.textureMNG.hexis.normal.textColor = Color.white;
                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 3f));
                    }
                    else
                    {
                        battleEngine.Instance.menuOption = 1;
                        player.abletoMove = false;
                        yield return new WaitForSeconds(1.00f);
                        setandtype(TEXTDB.getText(478) + " " + player.getName() + "!", false);
                        while (Instance.textDisplay)
                        {
                            yield return null;
                        }
                        // Answer 0: an NPC of event type 265 is built at cell 157 (2008 - 1851) as
                        // index 6 and walks up five steps in total. The player is moved in
                        // direction 2 midway, and MOVEP is waited on.
                        mapEngine.Instance.buildNPC(265, 2008 - 1851, 6);
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0);
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }
                        player.setAnimation(1);

                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0);
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }

                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0);
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }

                        Input_Manager.Instance.MovePlayer(2);

                        while (player.MOVEP)
                        {
                            yield return null;
                        }

                        player.abletoMove = false;

                        yield return new WaitForSeconds(0.25f);
                        player.setAnimation(3);

                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0);
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveUP(1, 0);
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }

                        // Effect 25 at (112, -72), from 24×2 + 16×4 and -(24×3), is shown for
                        // 0.225 s. Effect 52 then sits 8 px higher for 5 s during the white fade,
                        // and clearSpells runs after 5 s more.
                        GameObject splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[25], new Vector3(((24 * 2) + (16 * 4)), (-((24) * 3))), Quaternion.identity);
                        SoundEngine.Instance.playEffect(17);
                        yield return new WaitForSeconds(0.225f);
                        Destroy(splitEffect);
                        SoundEngine.Instance.playEffect(13);

                        battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetColor("_Color", Color.white);
                        battleEngine.Instance.textureMNG.hexis.normal.textColor = Color.white;
                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 3f));

                        // NIGHTMARE EFFECT
                        splitEffect = Instantiate(battleEngine.Instance.textureMNG.battleSpells[52], new Vector3(((24 * 2) + (16 * 4)), (-((24) * 3) + 8)), Quaternion.identity);
                        yield return new WaitForSeconds(5f);
                        Destroy(splitEffect);
                        yield return new WaitForSeconds(5f);
                        battleEngine.Instance.textureMNG.clearSpells();
                    }

                    // Every map object is moved by (-32, 32), background objects are removed, and
                    // every NPC other than type 265 is destroyed. The scene's own NPC is left for
                    // the ending, and so is the trigger 319 whose coroutine runs this event.
                    Vector3 mapOffset = new Vector3(-32, 32, 0);
                    GameObject[] mapObjects = GameObject.FindGameObjectsWithTag("MAP");
                    for (int i = 0; i < mapObjects.Length; i++)
                    { // Camera effect
                        mapObjects[i].transform.position = mapOffset;
                    }
                    GameObject[] backgroundObjects = GameObject.FindGameObjectsWithTag("BACKGROUND");
                    for (int i = 0; i < backgroundObjects.Length; i++)
                    { // Camera effect
                        Destroy(backgroundObjects[i]);
                    }
                    GameObject[] npcObjects = GameObject.FindGameObjectsWithTag("NPC");
                    for (int i = 0; i < npcObjects.Length; i++)
                    { // Camera effect
                        GameObject npcObject = npcObjects[i];
                        if (npcObject.GetComponent<NPC>() != null && npcObject.GetComponent<NPC>().ID != 265 && npcObject.GetComponent<NPC>().ID != 319)
                        {
                            Destroy(npcObject);
                        }
                    }
                    // After the objects are cleared, the camera background is set to white and the
                    // screen fades in over 5 s, which is waited in full.
                    player.playerCam.backgroundColor = Color.white;

                    StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 5f));
                    yield return new WaitForSeconds(5f);

                    // Only when menuOption is 1 does NPC 6 speak text 479 and walk down 6 at
                    // double Animator speed before being destroyed.
                    if (battleEngine.Instance.menuOption == 1)
                    {
                        StartCoroutine(SoundEngine.Instance.PlayMusic(7, true, false, 0.1f));
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().Animation(3);
                        setandtype(TEXTDB.getText(479), false);
                        while (Instance.textDisplay)
                        {
                            yield return null;
                        }
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().moveDOWN(6, 0);
                        mapEngine.Instance.getNPC(6).GetComponentInChildren<Animator>().speed = 2.0f;
                        while (mapEngine.Instance.getNPC(6).GetComponent<NPC>().MOVING)
                        {
                            yield return null;
                        }
                        mapEngine.Instance.getNPC(6).GetComponent<NPC>().destroy();
                    }

                    // Cell 247 gets floor 34. Cells 322 and 323 are cleared, given floor 124 and
                    // cleared again, so they end with no floor built here. An NPC of type 277 is
                    // built at cell 246 as index 6.
                    mapEngine.Instance.destroyFloor(247);
                    mapEngine.Instance.buildFloor(34, 247);

                    mapEngine.Instance.destroyFloor(322);
                    mapEngine.Instance.destroyFloor(323);
                    mapEngine.Instance.buildFloor(124, 322);
                    mapEngine.Instance.buildFloor(124, 323);
                    mapEngine.Instance.destroyFloor(322);
                    mapEngine.Instance.destroyFloor(323);

                    mapEngine.Instance.buildNPC(277, 246, 6);

                    // The 14 cells come in pairs 10 apart (62 and 72, 107 and 117, and so on).
                    // Each is cleared, given floor 67 and cleared again, in three passes over the
                    // whole list.
                    int[] floorCells = new int[14] { 62, 72, 107, 117, 122, 132, 212, 222, 227, 237, 272, 282, 287, 297 };
                    foreach (int cell in floorCells)
                    {
                        mapEngine.Instance.destroyFloor(cell);
                    }

                    foreach (int cell in floorCells)
                    {
                        mapEngine.Instance.buildFloor(67, cell);
                    }

                    foreach (int cell in floorCells)
                    {
                        mapEngine.Instance.destroyFloor(cell);
                    }

                    player.abletoMove = true;
                    break;
                }
            // FLASH SOLO (DataSave)
            case 320:
                {
                    // Text 480 and a line of dots are each waited on; everything after them runs
                    // only on map 0.
                    setandtype(TEXTDB.getText(480), false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    setandtype(". . . . . . .", false);
                    while (textDisplay)
                    {
                        yield return null;
                    }

                    if (mapEngine.Instance.CURRENTMAP == 0)
                    {
                        // resetAll, a covered HUD, and black transition and camera colours come
                        // before a 2 s fade, which is given a 4 s wait.
                        mapEngine.Instance.resetAll();
                        battleEngine.Instance.textureMNG.coverHUD = true;
                        player.abletoMove = false;
                        yield return new WaitForSeconds(0.225f);

                        battleEngine.Instance.textureMNG.battleTransition.TransitionMaterial.SetColor("_Color", Color.black);
                        player.playerCam.backgroundColor = Color.black;
                        battleEngine.Instance.textureMNG.hexis.normal.textColor = Color.white;
                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 2f));
                        yield return new WaitForSeconds(4f);

                        // menuOption 0, set by any non-zero answer in case 319, adds a scene on
                        // map 2 with music 0: fade in, 5 s, fade out, 3 s.
                        if (battleEngine.Instance.menuOption == 0)
                        {
                            mapEngine.Instance.CURRENTMAP = 2;
                            player.getStartingPoint();
                            mapEngine.Instance.buildMap();
                            StartCoroutine(SoundEngine.Instance.PlayMusic(0, true, false, 0.1f));
                            StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 2f));
                            yield return new WaitForSeconds(5f);
                            StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 2f));
                            yield return new WaitForSeconds(3f);
                        }

                        // gameState is GAMEOVER while creditRoll runs, and CREDITROLL is polled
                        // only after 0.05 s.
                        gameState = GAMESTATE.GAMEOVER;
                        StartCoroutine(battleEngine.Instance.textureMNG.creditRoll());
                        yield return new WaitForSeconds(.05f);

                        while (battleEngine.Instance.textureMNG.CREDITROLL)
                        {
                            yield return null;
                        }

                        yield return new WaitForSeconds(3f);
                        print("DATA LOADED");

                        // Rebuilds the start of a game on map 3, as case 1 does. The team is
                        // cleared first, so the member from insertMonster is team[0], whose HP is
                        // then set from MAX HP. LoadNG runs after that and getStartingPoint last.
                        mapEngine.Instance.destroyBG(0);
                        mapEngine.Instance.CURRENTMAP = 3;
                        mapEngine.Instance.destroyMap(false);
                        mapEngine.Instance.buildMap();

                        player.team.Clear();
                        insertMonster(100, 1, false);
                        player.updateStats();
                        player.team[0].stats["HP"] = player.team[0].stats["MAX HP"];
                        LoadNG();
                        player.getStartingPoint();

                        Instance.gameState = GAMESTATE.MAP;
                        Instance.playersprite.enabled = true;
                        Instance.gameMSG = "";

                        // The HUD stays covered until the 2 s fade-in ends. player.resetAll runs
                        // and puzzles 1 and 2 are solved before text 481.
                        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 2f));
                        yield return new WaitForSeconds(2f);
                        battleEngine.Instance.textureMNG.coverHUD = false;

                        player.resetAll();
                        mapEngine.Instance.solvePuzzle(1);
                        mapEngine.Instance.solvePuzzle(2);
                        setandtype(TEXTDB.getText(481), false);
                        while (textDisplay)
                        {
                            yield return null;
                        }
                        // Item 47 is added and the game is saved while its message is still up.
                        // Movement is unlocked once GAMEMESSAGE clears.
                        battleEngine.Instance.textureMNG.GameMessage(Instance.getItem(47).getName(), TEXTDB.getText(315), 3, true);

                        Instance.addItem(47);
                        SaveData();
                        while (battleEngine.Instance.textureMNG.GAMEMESSAGE)
                        {
                            yield return null;
                        }
                        player.abletoMove = true;

                    }
                    break;
                }
            default:
                { break; }
        }
    }
}
