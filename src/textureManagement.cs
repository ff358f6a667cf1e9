/*
 * Drives most on-screen presentation: sign and pop-up message text, wrapping of item and spell
 * descriptions into three lines, full-screen shader effects, camera shake, map-specific particles
 * and scrolling clouds, the battle background, enemy sprite placement and battle spell objects.
 * Most effects run as coroutines that set a public bool flag (SETSIGN, GAMEMESSAGE, CAMERASHAKE,
 * PLAYERDAMAGE, SCREENWARP, screenFadeRunning) while active; the sign, message, shake and damage
 * routines return at once if their flag is already set. Text goes into the shared textLines array
 * and is wiped through GameManager.clearLines when a message ends. The shader effects all write to
 * battleTransition.TransitionMaterial, swapping it between screenEffects[0] (fade) and
 * screenEffects[1] (wave) and setting every parameter they need on entry. The current map number
 * from mapEngine selects the sign text, particles, clouds, light colour and battle background.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class textureManagement : MonoBehaviour
{
    public float GameSize = 0;
    public float toggleGameSize = 0;
    public GUIStyle hexis;
    public GUIStyle battleHexis;
    /// <summary>
    /// The SimpleBlit whose TransitionMaterial every screen effect here replaces and animates; only
    /// one effect's material can be active at a time.
    /// </summary>
    public SimpleBlit battleTransition;
    public bool coverHUD = false;
    public mainMenu mainMenu;
	public Texture2D pointer;
	public Texture2D selector;
    public GameObject[] battleSpells;
    /// <summary>
    /// Only element 0 is read here, as the _TransitionTex of the fade material.
    /// </summary>
    public Texture2D[] TransitionTextures;
    /// <summary>
    /// Enemy sprite prefabs indexed by enemy ID in setSprite; element 16 also serves enemy ID 100.
    /// </summary>
    public GameObject[] monsterSprite;
    public GameObject[] feralSprite;
    /// <summary>
    /// Element 0 is driven through _Fade, _Cutoff and _TransitionTex, and element 1 through
    /// _Amplitude, _Frequency, _Speed, _Scale and _Blend.
    /// </summary>
    public Material[] screenEffects;
    public Texture2D[] hudElements;
    public GameObject[] hudMap;
    public GameObject[] bitMapCharacters;

    public int SelectX = 0;
    public int SelectY = 0;
    public int SelectZ = 0;

    /// <summary>
    /// True only while screenFade is running, so callers can poll it and wait for a fade to finish.
    /// </summary>
    public bool screenFadeRunning = false;

    public float expBar = 0;
    /// <summary>
    /// Keeps skillDisplayAnim looping while true; setting it false from outside ends the loop after
    /// its current 0.25 s wait.
    /// </summary>
    public bool showSkill = false;
    /// <summary>
    /// Cycles 2, 1, 0, 2 ... once every 0.25 s while the skill display runs on the map.
    /// </summary>
    int skillFlick = 0;

    public bool SHOWSTATS = false;
    public float dynamicX = 0;
    public float dynamicY = 0;

    /// <summary>
    /// Set for the whole life of one setSign run, from the start until the closing press of A.
    /// </summary>
    bool SETSIGN = false;


    /// <summary>
    /// True for the two seconds a game message is shown; new messages that arrive meanwhile are
    /// dropped.
    /// </summary>
    public bool GAMEMESSAGE = false;
    /// <summary>
    /// Half the summed character width of message line one, recomputed for each message.
    /// </summary>
    int gameStringWidth = 0;
    /// <summary>
    /// Half the width of message line two, measured with characterLength's second argument set to 1
    /// instead of the default.
    /// </summary>
    int gameStringWidth2 = 0;
    public int textFade = 0;

    public bool SCREENWARP = false;
    /// <summary>
    /// True while CameraShake runs; a second shake requested meanwhile is ignored, not queued.
    /// </summary>
    public bool CAMERASHAKE = false;
    /// <summary>
    /// Guards PlayerDamage so overlapping hits do not restart the red flash or stack shakes.
    /// </summary>
    bool PLAYERDAMAGE = false;
    public bool BATTLESPELLANIM = false;
    public bool DAMAGEANIM = false;

    public int testY = 0;
    public int testX = 0;

    public bool CREDITROLL = false;
    public int cRoll = 0;


    /// <summary>
    /// Starts the looping skill display; the loop runs until showSkill is set false elsewhere.
    /// </summary>
    public void skillDisplay()
    {
        StartCoroutine(skillDisplayAnim());
    }

    /// <summary>
    /// Fills the sign text for the player's map and position, then keeps it on screen until A is
    /// pressed again. SETSIGN makes repeat calls do nothing until the first one ends.
    /// </summary>
    public IEnumerator setSign()
    {
        if (!SETSIGN)
        {
            SETSIGN = true;
            GameManager.Instance.textDisplay = true;

            // Each case writes only the lines it needs; a line it leaves alone keeps its earlier
            // value. A position that matches no branch shows no new text but still waits for A.
            switch (mapEngine.Instance.CURRENTMAP)
            {
                case 1:
                    if (GameManager.Instance.player.gridX == 3 && GameManager.Instance.player.gridY == 4)
                    {
                        textLines[0] = GameManager.Instance.TEXTDB.getText(577);
                    }
                    else if(GameManager.Instance.player.gridX == 2 && GameManager.Instance.player.gridY == 3)
                    {
                        textLines[0] = "^ " + GameManager.Instance.TEXTDB.getText(486);
                        textLines[1] = "< " + GameManager.Instance.TEXTDB.getText(487);
                    }
                    else
                    {
                        if (GameManager.Instance.player.gridX == 2 && GameManager.Instance.player.gridY == 6)
                        {
                            textLines[0] = "^ " + GameManager.Instance.TEXTDB.getText(488);
                        }
                    }
                    break;
                case 2:

                    // ppy is negated, so case 13 matches a player at ppy == -13; the y coordinate
                    // grows more negative going down.
                    switch(GameManager.Instance.player.ppy * -1)
                    {
                        case 13:
                            textLines[0] = "^ " + GameManager.Instance.TEXTDB.getText(486);
                            textLines[1] = "< " + GameManager.Instance.TEXTDB.getText(487);
                            break;
                        case 20:
                            textLines[0] = GameManager.Instance.TEXTDB.getText(577);
                            break;
                    }

                    break;
                case 3:
                    textLines[0] = "^ " + GameManager.Instance.TEXTDB.getText(488);
                    break;
                case 9:

                    // Map 9 tests grid cells like map 1, while map 23 below tests ppx and ppy.
                    if(GameManager.Instance.player.gridX == 2 && GameManager.Instance.player.gridY == 4)
                    {
                        textLines[0] = "< " + GameManager.Instance.TEXTDB.getText(489);
                        textLines[1] = "DANGER!";
                        textLines[2] = "TURN BACK NOW!";
                    }
                    else if (GameManager.Instance.player.gridX == 2 && GameManager.Instance.player.gridY == 1)
                    {
                        textLines[0] = "< " + GameManager.Instance.TEXTDB.getText(579);
                        textLines[1] = "^ " + GameManager.Instance.TEXTDB.getText(580);
                        textLines[2] = "v " + GameManager.Instance.TEXTDB.getText(486);
                    }
                    break;
                case 20:
                    textLines[0] = GameManager.Instance.TEXTDB.getText(581);
                    textLines[1] = GameManager.Instance.TEXTDB.getText(582);
                    textLines[2] = "";
                    break;
                case 23:
                    if(GameManager.Instance.player.ppy == -13 && GameManager.Instance.player.ppx == 7)
                    {
                        textLines[0] = GameManager.Instance.TEXTDB.getText(583);
                        textLines[1] = GameManager.Instance.TEXTDB.getText(584);
                        textLines[2] = GameManager.Instance.TEXTDB.getText(585);
                    }
                    else if (GameManager.Instance.player.ppy == -26 && GameManager.Instance.player.ppx == 3)
                    {
                        textLines[0] = GameManager.Instance.TEXTDB.getText(586);
                        textLines[1] = GameManager.Instance.TEXTDB.getText(587);
                        textLines[2] = "";
                    }
                    else if (GameManager.Instance.player.ppy == -28 && GameManager.Instance.player.ppx == 7)
                    {
                        textLines[0] = GameManager.Instance.TEXTDB.getText(588);
                        textLines[1] = "";
                        textLines[2] = "";
                    }
                    else if (GameManager.Instance.player.ppy == -26 && GameManager.Instance.player.ppx == 11)
                    {
                        textLines[0] = GameManager.Instance.TEXTDB.getText(491);
                        textLines[1] = GameManager.Instance.TEXTDB.getText(492);
                        textLines[2] = "";
                    }
                    break;
                case 24:
                    textLines[0] = GameManager.Instance.TEXTDB.getText(493);
                    textLines[1] = "";
                    textLines[2] = "";
                    break;
                // Maps 21 and 22 write no text yet still set textDisplay and wait for A like any
                // other map.
                case 21:
                case 22:
                    break;
            }

            // A short wait before clearing A, so the press that opened the sign is not read as the
            // press that closes it.
            yield return new WaitForSeconds(0.05f);
            Input_Manager.Instance.A_PRESSED = false;
            // Polled once per frame; the coroutine holds here for as long as A stays unpressed.
            while (!Input_Manager.Instance.A_PRESSED)
            {
                yield return null;
            }
            
            // The flag is cleared and the lines are wiped only at a new press of A, so the sign
            // text stays visible until then.
            SETSIGN = false;
            GameManager.Instance.clearLines();
            GameManager.Instance.textDisplay = false;
        }
    }

    /// <summary>
    /// Wraps an item description into up to three lines no wider than 146 width units. Returns six
    /// ints as three Substring(start, length) pairs: [0]/[1] for line one, [2]/[3] for line two,
    /// [4]/[5] for line three. Line one always starts at 0, and pairs not reached stay 0.
    /// </summary>
    public int[] setItemDescription(int ID)
    {
        int[] resultArr = new int[6];

        resultArr[0] = 0;

        // Every character, spaces included, adds its width here, so a space at the end of a line
        // counts toward that line.
        int lineWidth = 0; //Keeps track of where we are in the sentence.
        int breakCount = 0;
        int maxLineWidth = 146; // Max length before breaking
        bool wordStart = false; // Everytime the wordStart variable is false and we get a new character, we run wordCheck to see if
        //adding this word would go past the maximum length allowed.
        int lastChar = 0;

        // Width is measured per character, so the check runs only at the first non-space character
        // of each word.
        for (int i = 0; i < GameManager.Instance.getItem(ID).getDesc().Length; i++)
        {
            if (GameManager.Instance.getItem(ID).getDesc()[i].ToString() != " ")
            {
                if (!wordStart)
                {
                    // wordCheck gives the width of the word starting at i; the break happens
                    // before that word if it would push the line past 146, for example 140 used
                    // plus a 10-wide word is 150.
                    int wordWidth = GameManager.Instance.wordCheck(i, true, GameManager.Instance.getItem(ID).getDesc(), true);
                    wordStart = true;
                    if (wordWidth + lineWidth > maxLineWidth)
                    {
                        // breakCount counts breaks already made. The first break only records where line
                        // one ends; the second break closes lines two and three and returns at
                        // once, so text past a third break still lands in line three.
                        switch (breakCount)
                        {
                            case 0:
                                // lastChar is the index of the character before the new word,
                                // normally the separating space, so it is also the length of line
                                // one. For "AB CD" breaking before C at index 3, lastChar is 2 and
                                // line one is "AB".
                                resultArr[1] = lastChar;
                                break;
                            case 1:
                                // Line two starts at the end of line one; if that spot is the
                                // separating space, the start moves one past it and the length
                                // shrinks to match.
                                resultArr[2] = resultArr[1];
                                resultArr[3] = lastChar - resultArr[2];

                                if (GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[2], 1).ToString() == " ")
                                {
                                    resultArr[2] = resultArr[1] + 1;
                                    resultArr[3] = lastChar - resultArr[2];
                                }
                                // Line three starts at the space before the word that overflowed
                                // and runs to the end of the text, again skipping a leading space.
                                resultArr[4] = lastChar;
                                resultArr[5] = GameManager.Instance.getItem(ID).getDesc().Length - lastChar;

                                if (GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[4], 1).ToString() == " ")
                                {
                                    resultArr[4] = lastChar + 1;
                                    resultArr[5] = GameManager.Instance.getItem(ID).getDesc().Length - lastChar - 1;
                                }
                                // Returning here stops the scan, so line three takes all remaining
                                // text however wide it is.
                                return resultArr;
                        }
                        breakCount++;
                        lineWidth = 0;
                    }
                }
            }
            else
            {
                wordStart = false;
            }

            // Widths are added after the check, so the first character of the new word counts
            // toward the new line because lineWidth has just been reset to 0.
            lineWidth += GameManager.Instance.characterLength(GameManager.Instance.getItem(ID).getDesc()[i].ToString().ToUpper(), 0);
            // Records the last index visited; after the loop it is Length - 1.
            lastChar = i;
        }

        // Reached only if the loop ends with no second break. With no break, line one is the whole
        // text, Length characters long. With one break, line two runs from just past line one's
        // end to the last character, and line three is left as a zero-length span at Length - 1.
        switch (breakCount)
        {
            case 0:
                resultArr[1] = lastChar + 1;
                print(GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[0], resultArr[1]));
                break;
            case 1:
                resultArr[2] = resultArr[1] + 1;
                if (GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[2], 1) == " ")
                {
                    print("asdasd");
                }

                resultArr[3] = lastChar - resultArr[2] + 1;
                resultArr[4] = lastChar;
                resultArr[5] = GameManager.Instance.getItem(ID).getDesc().Length - lastChar - 1;
                print(GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[0], resultArr[1]));
                print(GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[2], resultArr[3]));
                print(GameManager.Instance.getItem(ID).getDesc().Substring(resultArr[4], resultArr[5]));
                return resultArr;
        }

        return resultArr;
    }

    /// <summary>
    /// Same wrapping as setItemDescription, applied to the move's description, with the same
    /// six-int layout of three start/length pairs and the same 146 width limit.
    /// </summary>
    public int[] setSpellDesc(int ID)
    {
        int[] resultArr = new int[6];

        resultArr[0] = 0;
        
        int lineWidth = 0; //Keeps track of where we are in the sentence.
        int breakCount = 0;
        int maxLineWidth = 146; // Max length before breaking
        bool wordStart = false; // Everytime the wordStart variable is false and we get a new character, we run wordCheck to see if
        //adding this word would go past the maximum length allowed.
        int lastChar = 0;

        for(int i = 0; i < GameManager.Instance.getMove(ID).description.Length; i++)
        {
            if (GameManager.Instance.getMove(ID).description[i].ToString() != " ")
            {
                if (!wordStart)
                {
                    int wordWidth = GameManager.Instance.wordCheck(i, true, GameManager.Instance.getMove(ID).description, true);
                    wordStart = true;
                    // Same break rule as for items: the word's width plus the width already used
                    // on this line must not exceed maxLineWidth.
                    if (wordWidth + lineWidth > maxLineWidth)
                    {
                        switch (breakCount)
                        {
                            case 0:
                                resultArr[1] = lastChar;
                                print(GameManager.Instance.getMove(ID).description.Substring(resultArr[0], resultArr[1]));
                                break;
                            case 1:
                                // As for items, line two starts at line one's end, or one past it
                                // if that spot is the separating space.
                                resultArr[2] = resultArr[1];
                                resultArr[3] = lastChar - resultArr[2];
                                
                                if (GameManager.Instance.getMove(ID).description.Substring(resultArr[2], 1).ToString() == " ")
                                {
                                    resultArr[2] = resultArr[1] + 1;
                                    resultArr[3] = lastChar - resultArr[2];
                                }
                                resultArr[4] = lastChar;
                                resultArr[5] = GameManager.Instance.getMove(ID).description.Length - lastChar;
                                
                                if (GameManager.Instance.getMove(ID).description.Substring(resultArr[4], 1).ToString() == " ")
                                {
                                    resultArr[4] = lastChar + 1;
                                    resultArr[5] = GameManager.Instance.getMove(ID).description.Length - lastChar - 1;
                                }
                                // Exits at the second break, so everything from there on lands in
                                // line three.
                                return resultArr;
                        }
                        breakCount++;
                        lineWidth = 0;
                    }
                }
            }
            else
            {
                wordStart = false;
            }
            
            lineWidth += GameManager.Instance.characterLength(GameManager.Instance.getMove(ID).description[i].ToString().ToUpper(),0);
            lastChar = i;
        }

        // Without a second break, the spans are finished here in the same way as in
        // setItemDescription; with no break the returned line one covers the whole description.
        switch (breakCount)
        {
            case 0:
                resultArr[1] = lastChar + 1;
                break;
            case 1:
                resultArr[2] = resultArr[1] + 1;
                if (GameManager.Instance.getMove(ID).description.Substring(resultArr[2], 1) == " ")
                {
                    
                }

                resultArr[3] = lastChar - resultArr[2] + 1;
                resultArr[4] = lastChar;
                resultArr[5] = GameManager.Instance.getMove(ID).description.Length - lastChar - 1;
                print(GameManager.Instance.getMove(ID).description.Substring(resultArr[0], resultArr[1]));
                print(GameManager.Instance.getMove(ID).description.Substring(resultArr[2], resultArr[3]));
                print(GameManager.Instance.getMove(ID).description.Substring(resultArr[4], resultArr[5]));
                return resultArr;
        }

        return resultArr;
    }

    /// <summary>
    /// Holds whenever the game is not on the map or the menu has paused it, so the flicker neither
    /// advances nor counts time then. Otherwise it steps skillFlick every 0.25 s.
    /// </summary>
    IEnumerator skillDisplayAnim()
    {
        showSkill = true;
        do
        {
            while (GameManager.Instance.gameState != GAMESTATE.MAP || mainMenu.gamePause)
            {
                yield return null;
            }

            // Decrementing and wrapping below 0 back to 2 gives the repeating sequence 2, 1, 0.
            skillFlick--;
            if (skillFlick < 0)
            {
                skillFlick = 2;
            }

            yield return new WaitForSeconds(0.25f);
        } while (showSkill);
    }

    /// <summary>
    /// Fire-and-forget entry point; the message shows for about two seconds, and a call made while
    /// one is showing adds no text.
    /// </summary>
    public void GameMessage(string line1, string line2, int icon = -1, bool playMusic = true)
    {
        StartCoroutine(gameMessage(line1, line2, icon, playMusic));
    }

    IEnumerator gameMessage(string line1, string line2, int icon = -1, bool playMusic = true)
    {
        // The sound effect and the music drop come before the GAMEMESSAGE check, so they run on
        // every call, including calls whose text is then dropped.
        if (playMusic)
        {
            SoundEngine.Instance.playEffect(32);
        }
        SoundEngine.Instance.lowerMusicTemp(0);
        if (GAMEMESSAGE)
            yield break;

        textLines[0] = line1;
        textLines[1] = line2;
        // The icon index is held for the message's lifetime and reset to -1 when it closes.
        gameMessageIcon = icon;
        
        GAMEMESSAGE = true;

        int line1Width = 0;
        int line2Width = 0;

        // Widths are summed per character with the same measure used for wrapping; line one uses
        // the default second argument and line two passes 1.
        foreach (char chr in textLines[0])
        {
            line1Width += GameManager.Instance.characterLength(chr.ToString());
        }

        gameStringWidth = line1Width / 2;

        foreach (char chr in textLines[1])
        {
            line2Width += GameManager.Instance.characterLength(chr.ToString(),1);
        }

        gameStringWidth2 = line2Width / 2;

        // After the fixed two-second display, music volume is restored to music_volume and the
        // shared text lines are cleared.
        yield return new WaitForSeconds(2f);
        SoundEngine.Instance.raiseMusicVolume(SoundEngine.Instance.music_volume, false);
        GameManager.Instance.clearLines();
        gameMessageIcon = -1;
        GAMEMESSAGE = false;
    }

    /// <summary>
    /// The player camera is expected to hold two children of its own, so a third child at index 2
    /// is taken to be the particle that setParticle added.
    /// </summary>
    public void removeParticle()
    {
        if (GameManager.Instance.player.playerCam.transform.childCount == 3)
        {
            Destroy(GameManager.Instance.player.playerCam.transform.GetChild(2).gameObject);
        }
    }

    public void setParticle()
    {
        // The count check keeps repeated calls from stacking more than one particle object under
        // the camera.
        if (GameManager.Instance.player.playerCam.transform.childCount < 3)
        {
            switch (mapEngine.Instance.CURRENTMAP)
            {
                case 2:
                case 3:
                case 11:
                    // Parented to the camera with worldPositionStays false, so the effect follows
                    // the view; only maps 2, 3 and 11 get it.
                    Instantiate(particleObjects[0], GameManager.Instance.player.playerCam.transform, false);
                    break;
            }
        }
    }

    /// <summary>
    /// With warpIn true, the wave amplitude ramps up over 40 steps of 0.05 s, about 2 s, and then
    /// _Blend goes from 0 to 1 in 0.01 steps. With warpIn false, it starts at amplitude 0.5, fades
    /// _Blend down, and then lowers the amplitude.
    /// </summary>
    public IEnumerator screenWarp(bool warpIn = true)
    {
        SCREENWARP = true;


        float transition = 2;
        float rate = 0.005f;
        float setting = 0f;

        if (warpIn)
        {
            SoundEngine.Instance.playEffect(42);
            battleTransition.TransitionMaterial = screenEffects[1];
            battleTransition.TransitionMaterial.SetFloat("_Amplitude", 0f);
            battleTransition.TransitionMaterial.SetFloat("_Frequency", 0.25f);
            battleTransition.TransitionMaterial.SetFloat("_Speed", 2f);
            battleTransition.TransitionMaterial.SetFloat("_Scale", 1f);
            battleTransition.TransitionMaterial.SetFloat("_Blend", 0f);

            // Each step adds rate to the amplitude and then grows rate by 0.0001, so after n steps
            // the amplitude is 0.005n + 0.0001 * n(n-1)/2; at n = 40 that is 0.2 + 0.078, about
            // 0.28.
            while (transition > 0)
            {
                transition -= 0.05f;
                setting += rate;
                battleTransition.TransitionMaterial.SetFloat("_Amplitude", setting);
                yield return new WaitForSeconds(0.05f);
                rate += 0.0001f;
            }

            transition = 0;
            // About 100 steps of 0.02 s, so the blend takes roughly two seconds; the SetFloat
            // after the loop pins it at exactly 1 despite float drift.
            while(transition < 1)
            {
                transition += 0.01f;
                battleTransition.TransitionMaterial.SetFloat("_Blend", transition);
                yield return new WaitForSeconds(0.02f);
            }
            battleTransition.TransitionMaterial.SetFloat("_Blend", 1);
        }
        else
        {
            battleTransition.TransitionMaterial = screenEffects[1];
            battleTransition.TransitionMaterial.SetFloat("_Amplitude", 0.5f);
            battleTransition.TransitionMaterial.SetFloat("_Frequency", 0.25f);
            battleTransition.TransitionMaterial.SetFloat("_Speed", 2f);
            battleTransition.TransitionMaterial.SetFloat("_Scale", 1f);
            battleTransition.TransitionMaterial.SetFloat("_Blend", 0f);


            // transition still starts at 2 here, so _Blend is fed values from 1.95 down to about 0
            // over about 40 steps of 0.05 s.
            while (transition > 0)
            {
                transition -= 0.05f;
                battleTransition.TransitionMaterial.SetFloat("_Blend", transition);
                yield return new WaitForSeconds(0.05f);
            }

            setting = battleTransition.TransitionMaterial.GetFloat("_Amplitude");
            battleTransition.TransitionMaterial.SetFloat("_Blend", 0);

            // rate stays at 0.005 on this path, so 0.5 falls to 0 in about 100 steps of 0.02 s,
            // roughly two seconds; the final SetFloat clears any small negative overshoot.
            while (setting > 0)
            {
                transition += 0.05f;
                setting -= rate;
                battleTransition.TransitionMaterial.SetFloat("_Amplitude", setting);
                yield return new WaitForSeconds(0.02f);
            }

            battleTransition.TransitionMaterial.SetFloat("_Amplitude", 0);
        }

        SCREENWARP = false;
    }

    /// <summary>
    /// Fades through screenEffects[0], moving _Fade toward 1 when on is true and toward 0 when it
    /// is false. The fade material stays in place when it finishes.
    /// </summary>
    public IEnumerator screenFade(bool on, float duration = 1f)
    {
        battleTransition.TransitionMaterial = screenEffects[0];
        screenFadeRunning = true;
        battleTransition.TransitionMaterial.SetTexture("_TransitionTex", TransitionTextures[0]);

        // The step is added once per frame, not per second, so duration scales a frame count. A
        // duration of 1 gives 100 frames, about 1.7 s at 60 fps; a duration of 0 makes the rate
        // infinite.
        float rate = 0.01f/duration;
        if (on)
        {
            float transition = 0;
            battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
            battleTransition.TransitionMaterial.SetFloat("_Cutoff", 1);
            while (transition < 1)
            {
                transition += rate;
                battleTransition.TransitionMaterial.SetFloat("_Fade", transition);
                yield return null;
            }
        }
        else
        {
            float transition = 1;
            battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
            battleTransition.TransitionMaterial.SetFloat("_Cutoff", 1);
            while (transition > 0)
            {
                transition -= rate;
                battleTransition.TransitionMaterial.SetFloat("_Fade", transition);
                yield return null;
            }
        }

        screenFadeRunning = false;
    }

    /// <summary>
    /// Sets the SpriteLight child camera's background to darkBlueColor on the listed maps. Other
    /// maps leave whatever colour it already had, so nothing here switches it back.
    /// </summary>
    public void lightColor()
    {
        Camera spriteLightCam = GameManager.Instance.player.playerCam.transform.Find("SpriteLight").GetComponent<Camera>();
        switch (mapEngine.Instance.CURRENTMAP)
        {
            case 10:
            case 15:
            case 17:
            case 25:
            case 26:
            case 27:

                spriteLightCam.backgroundColor = darkBlueColor;
                break;
        }
    }

    public void poisonAnimation()
    {
        StartCoroutine(PoisonAnimation());
    }
    /// <summary>
    /// A brief wobble: small wave amplitude for 0.125 s, then the fade material is put back. Values
    /// left on screenEffects[1] are reset by the next effect that uses it.
    /// </summary>
    IEnumerator PoisonAnimation()
    {
        battleTransition.TransitionMaterial = screenEffects[1];
        battleTransition.TransitionMaterial.SetFloat("_Amplitude", 0.01f);
        battleTransition.TransitionMaterial.SetFloat("_Frequency", 0.25f);
        battleTransition.TransitionMaterial.SetFloat("_Speed", 2f);
        battleTransition.TransitionMaterial.SetFloat("_Scale", 1f);
        battleTransition.TransitionMaterial.SetFloat("_Blend", 0f);
        yield return new WaitForSeconds(0.125f);
        battleTransition.TransitionMaterial = screenEffects[0];
    }

    /// <summary>
    /// Axis 1 gives a shorter, stronger vertical shake of 0.75 s at magnitude 1.5; any other axis
    /// gives 1 s at magnitude 0.6.
    /// </summary>
    public void cameraShake(int axis = 2)
    {
        if (axis == 1)
            StartCoroutine(CameraShake(0.75f, 1.5f, axis));
        else
            StartCoroutine(CameraShake(1f, 0.6f, axis));
    }

    public void scrollingBG()
    {
        StartCoroutine(ScrollingBG());
    }

    /// <summary>
    /// Runs only on maps 14 and 19, for as long as the player stays on that map, then destroys the
    /// clouds and sets the camera background back to black. Other maps end it after one frame.
    /// </summary>
    IEnumerator ScrollingBG()
    {
        int maxClouds;
        int cloudCount;
        int frames;
        GameObject[] clouds;
        int[] speed;

        switch (mapEngine.Instance.CURRENTMAP)
        {
            case 14:
                GameManager.Instance.player.playerCam.backgroundColor = new Color32(0, 120, 248, 255);
                maxClouds = 9;
                cloudCount = 0;
                frames = 0;
                clouds = new GameObject[maxClouds];
                speed = new int[maxClouds];

                // The loop stops while cloudCount + 1 is still below maxClouds, so it creates
                // maxClouds - 1 clouds, eight here, one per frame. The last array slot stays null,
                // which is why the update loop checks for null.
                while (cloudCount + 1 < maxClouds)
                {
                    clouds[cloudCount] = Instantiate(particleObjects[1], GameManager.Instance.player.playerCam.transform, false);
                    // Spawns 112 units right of the camera at a random height: Range(1, 11) gives
                    // 1 to 10, so y is 72 - 16k above the camera, from +56 down to -88.
                    clouds[cloudCount].transform.position = new Vector3(GameManager.Instance.player.playerCam.transform.position.x + 112f, GameManager.Instance.player.playerCam.transform.position.y + 72f + UnityEngine.Random.Range(1, 11) * -16);
                    cloudCount++;
                    // Integer Range excludes its upper bound, so the first speeds are 1 to 5 while
                    // respawned clouds get 1 to 4.
                    speed[cloudCount - 1] = UnityEngine.Random.Range(1, 6);
                    yield return null;
                }

                while (mapEngine.Instance.CURRENTMAP == 14)
                {
                    // Clouds move only when frames reaches 5, after which the counter restarts, so
                    // they step once every five frames. A cloud of speed 3 moves 1.5 units left
                    // per step.
                    if (frames == 5)
                    {
                        for (int i = 0; i < maxClouds; i++)
                        {
                            if (clouds[i] != null)
                            {
                                // A cloud that has passed 112 units left of the camera is reused
                                // at the right edge with a new height and speed rather than
                                // destroyed.
                                if (clouds[i].transform.position.x <= GameManager.Instance.player.playerCam.transform.position.x - 112f)
                                {
                                    clouds[i].transform.position = new Vector3(GameManager.Instance.player.playerCam.transform.position.x + 112f, GameManager.Instance.player.playerCam.transform.position.y + 72f + UnityEngine.Random.Range(1, 11) * -16);
                                    speed[i] = UnityEngine.Random.Range(1, 5);
                                }
                                else
                                {
                                    clouds[i].transform.position -= new Vector3(speed[i] / 2f, 0f);
                                }
                            }
                        }
                        frames = 0;
                    }
                    frames++;
                    yield return null;
                }

                for (int i = 0; i < clouds.Length; i++)
                {
                    Destroy(clouds[i]);
                }
                GameManager.Instance.player.playerCam.backgroundColor = Color.black;
                yield break;
            case 19:
                GameManager.Instance.player.playerCam.backgroundColor = new Color32(248, 184, 248, 255);
                maxClouds = 12;
                cloudCount = 0;
                frames = 0;
                clouds = new GameObject[maxClouds];
                speed = new int[maxClouds];

                while (cloudCount + 1 < maxClouds)
                {
                    clouds[cloudCount] = Instantiate(particleObjects[2]);
                    // Map 19 clouds are not parented to the camera. They spawn over the player's
                    // current screen, 15 tiles of 16 units wide, at a random column and 48 units
                    // above the screen top. For gridX 2 and gridY 1 that is x from 480 to 704 and
                    // y = -128.
                    clouds[cloudCount].transform.position = new Vector3(GameManager.Instance.player.gridX * 15 * 16 + UnityEngine.Random.Range(0, 15) * 16, GameManager.Instance.player.gridY * 11 * -16 + 48);
                    cloudCount++;
                    speed[cloudCount - 1] = UnityEngine.Random.Range(4, 10);
                    yield return null;
                }

                while (mapEngine.Instance.CURRENTMAP == 19)
                {
                    if (frames == 5)
                    {
                        for (int i = 0; i < maxClouds; i++)
                        {
                            if (clouds[i] != null)
                            {
                                // A cloud is recycled once it falls 48 units below the screen
                                // bottom, at y -400 for gridY 1, or once it lies left of the
                                // current screen after the player changes screens.
                                if (clouds[i].transform.position.y <= (GameManager.Instance.player.gridY + 1) * -16 * 11 - 48 || clouds[i].transform.position.x < GameManager.Instance.player.gridX * 15 * 16)
                                {
                                    clouds[i].transform.position = new Vector3(GameManager.Instance.player.gridX * 15 * 16 + UnityEngine.Random.Range(0, 15) * 16, GameManager.Instance.player.gridY * 11 * -16 + 48);
                                    speed[i] = UnityEngine.Random.Range(4, 10);
                                }
                                else
                                {
                                    clouds[i].transform.position -= new Vector3(0f, speed[i] / 2f);
                                }
                            }
                        }
                        frames = 0;
                    }
                    frames++;

                    // Unlike map 14, this loop freezes while the menu is paused, a battle is on or
                    // a battle transition runs, so the clouds hold still meanwhile.
                    while (battleEngine.Instance.textureMNG.mainMenu.gamePause || GameManager.Instance.gameState == GAMESTATE.BATTLE || battleEngine.Instance.inTransition)
                    {
                        yield return null;
                    }
                    yield return null;
                }

                for (int i = 0; i < clouds.Length; i++)
                {
                    Destroy(clouds[i]);
                }
                GameManager.Instance.player.playerCam.backgroundColor = Color.black;
                break;
        }

        yield return null;
    }

    /// <summary>
    /// Shakes whichever camera is active: the battle camera during battle, otherwise the player
    /// camera. Each frame it draws a random offset of up to magnitude and adds it to the starting
    /// position, then puts the camera back when time is up.
    /// </summary>
    IEnumerator CameraShake(float duration, float magnitude, int axis)
    {
        //axis = 0 x axis shaking
        //axis = 1 y axis shaking;
        if (CAMERASHAKE)
            yield break;

        CAMERASHAKE = true;
        
        float elapsed = 0.0f;

        Camera cam = GameManager.Instance.player.playerCam;
        if(GameManager.Instance.gameState == GAMESTATE.BATTLE)
        {
            cam = GameManager.Instance.player.battleCam;
        }

        // The world position is captured once but written back as localPosition, and z is forced
        // to -1 during the shake.
        Vector3 originalPos = cam.transform.position;
        float x = 0;
        float y = 0;
        while (elapsed < duration)
        {
            // An axis value outside 0 to 2 leaves x and y at 0, so the camera holds still for the
            // whole duration.
            switch (axis)
            {
                case 0:
                    x = UnityEngine.Random.Range(-1f, 1f) * magnitude;
                    y = 0;
                    break;
                case 1:
                    x = 0;
                    y = UnityEngine.Random.Range(-1f, 1f) * magnitude;
                    break;
                case 2:
                    x = UnityEngine.Random.Range(-1f, 1f) * magnitude;
                    y = UnityEngine.Random.Range(-1f, 1f) * magnitude;
                    break;
            }

            cam.transform.localPosition = new Vector3(x + originalPos.x,y + originalPos.y,-1f);

            elapsed += Time.deltaTime;
            yield return null;
        }

        cam.transform.localPosition = originalPos;
        CAMERASHAKE = false;
    }

    /// <summary>
    /// Looks up the background object by name on each call and picks a sprite from
    /// battleBackgrounds by the current map; map 28 and maps not listed keep the sprite already
    /// there.
    /// </summary>
    public void setBattleBG()
    {
        GameObject bg = GameObject.Find("battleBackground");
        switch (mapEngine.Instance.CURRENTMAP)
        {
            case 0:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[11];
                break;
            case 1:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[12];
                break;
            case 2:
            case 3:
            case 4:
            case 13:
            case 24:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[0];
                break;
            case 5:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[1];
                break;
            case 6:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[4];
                break;
            case 7:
            case 8:
            case 11:
            case 12:
            case 19:
            case 20:
            case 21:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[10];
                break;
            case 10:
            case 15:
            case 17:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[2];
                break;
            case 9:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[3];
                break;
            case 14:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[5];
                break;
            case 16:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[6];
                break;
            case 18:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[7];
                break;
            case 22:
            case 23:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[8];
                break;
            case 25:
            case 26:
            case 27:
                bg.GetComponent<SpriteRenderer>().sprite = battleBackgrounds[9];
                break;
            case 28:
                break;
        }
    }

    /// <summary>
    /// Places a newly spawned enemy sprite at an offset chosen by enemy ID, with 800, 400 as the
    /// default position.
    /// </summary>
    public void setSprite()
    {
        int x;
        int y;


        // The position comes from the first team member's ID, while the prefab and the storage
        // slot come from the last member; on a one-member team they are the same.
        switch (GameManager.Instance.cpuTeam[0].ID)
        {
            case 0:
                x = 795;
                y = 404;
                break;
            case 1:
                x = 798;
                y = 404;
                break;
            case 2:
                x = 802;
                y = 408;
                break;
            case 3:
                x = 800;
                y = 400;
                break;
            case 5:
                x = 800;
                y = 394;
                break;
            case 6:
                x = 803;
                y = 404;
                break;
            case 7:
                x = 800;
                y = 403;
                break;
            case 8:
                x = 800;
                y = 408;
                break;
            case 9:
                x = 800;
                y = 424;
                break;
            case 10:
                x = 800;
                y = 404;
                break;
            case 11:
                x = 800;
                y = 412;
                break;
            case 12:
                x = 800;
                y = 392;
                break;
            case 13:
                x = 800;
                y = 408;
                break;
            case 14:
                x = 798;
                y = 404;
                break;
            case 15:
                x = 802;
                y = 408;
                break;
            case 18:
            case 36:
                x = 800;
                y = 408;
                break;
            case 19:
                x = 788;
                y = 406;
                break;
            case 20:
                x = 794;
                y = 404;
                break;
            case 22:
                x = 800;
                y = 420;
                break;
            case 23:
                x = 800;
                y = 411;
                break;
            case 24:
                x = 808;
                y = 416;
                break;
            case 25:
                x = 792;
                y = 416;
                break;
            case 26:
                x = 800;
                y = 410;
                break;
            case 27:
                x = 800;
                y = 408;
                break;
            case 28:
                x = 800;
                y = 410;
                break;
            case 29:
                x = 800;
                y = 412;
                break;
            case 30:
                x = 800;
                y = 412;
                break;
            case 31:
                x = 800;
                y = 408;
                break;
            case 35:
                x = 794;
                y = 412;
                break;
            case 37:
                x = 794;
                y = 404;
                break;
            case 38:
                x = 803;
                y = 408;
                break;
            case 39:
                x = 800;
                y = 412;
                break;
            case 100:
                x = 800;
                y = 410;
                // ID 100 has no prefab at its own index and uses monsterSprite[16] instead, then
                // returns early so the general spawn below does not run.
                MonsterSprite[GameManager.Instance.cpuTeam.Count-1] = Instantiate(monsterSprite[16], new Vector3(x, y), Quaternion.identity);
                MonsterSprite[0].GetComponent<Animator>().SetBool("damage", false);
                return;
            default:
                x = 800;
                y = 400;
                break;
        }

        MonsterSprite[GameManager.Instance.cpuTeam.Count-1] = Instantiate(monsterSprite[GameManager.Instance.cpuTeam[GameManager.Instance.cpuTeam.Count - 1].ID], new Vector3(x,y), Quaternion.identity);
        // The damage flag is cleared on slot 0, which is also the spawned slot when the team has
        // one member.
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", false);
    }
    
    public void playerDamage()
    {
        StartCoroutine(PlayerDamage());
    }

    /// <summary>
    /// Shakes the view vertically, plays the hit sound and turns the battle camera background red
    /// for 0.75 s before restoring black; PLAYERDAMAGE drops repeat calls during that time.
    /// </summary>
    IEnumerator PlayerDamage()
    {
        if (PLAYERDAMAGE)
            yield break;

        PLAYERDAMAGE = true;

        cameraShake(1);
        SoundEngine.Instance.playEffect(26);
        GameManager.Instance.player.battleCam.backgroundColor = new Color32(168, 16, 0, 255);
        yield return new WaitForSeconds(0.75f);
        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
        PLAYERDAMAGE = false;
    }

    /// <summary>
    /// Starts the player hit effect only when playerSide() is false and battleEngine reports
    /// moveHits as false.
    /// </summary>
    void initPlayerDamage()
    {
        if (!playerSide())
        {
            if (!battleEngine.Instance.moveHits)
            {
                playerDamage();
            }
        }
    }

    /// <summary>
    /// Runs damageCycle with sound effect 33 only when moveHits is false and the first queued
    /// command is not on the CPU side.
    /// </summary>
    void initDamageCycle()
    {
        if (!battleEngine.Instance.moveHits)
        {
            if (!battleEngine.Instance.COMMANDS[0].cpuSide)
            {
                damageCycle();
                SoundEngine.Instance.playEffect(33);
            }
        }
    }

    /// <summary>
    /// Same conditions as initDamageCycle but without the sound effect.
    /// </summary>
    void initCycleMute()
    {
        if (!battleEngine.Instance.moveHits)
        {
            if (!battleEngine.Instance.COMMANDS[0].cpuSide)
            {
                damageCycle();
            }
        }
    }

    /// <summary>
    /// Instantiates spell prefab ID at world position x, y and keeps it in BattleSpells[slot] so
    /// destroySpell can remove it through the same slot.
    /// </summary>
    public void spawnSpell(int ID, int x, int y, int slot = 0)
    {
        BattleSpells[slot] = Instantiate(battleSpells[ID],new Vector3(x,y),Quaternion.identity);
    }

    public void destroySpell(int slot = 0)
    {
        // Unity's overloaded null check also treats an already destroyed object as null, so
        // calling this twice on a slot is harmless.
        if(BattleSpells[slot] != null)
        {
            Destroy(BattleSpells[slot]);
        }
    }

    /// <summary>
    /// Removes every object tagged "BATTLE SPELLS", whether or not spawnSpell created it; slots in
    /// BattleSpells then compare equal to null once destruction completes at the end of the frame.
    /// </summary>
    public void clearSpells()
    {
        foreach (GameObject objectToDelete in GameObject.FindGameObjectsWithTag("BATTLE SPELLS"))
        {
            Destroy(objectToDelete);
        }
    }
}
