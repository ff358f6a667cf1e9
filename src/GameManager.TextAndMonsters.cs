/*
 * Drives GameManager's dialog box and its monster progression. setandtype, setQuestion and preType
 * store the message in gameMSG and start a typing coroutine. That coroutine appends the message
 * letter by letter to the three textLines strings on battleEngine.Instance.textureMNG, using
 * characterLength and wordCheck to wrap whole words and transposeLines to scroll when the box is
 * full. The textDisplay flag marks a message in progress: TypeEffect drops any call made while it
 * is set, and gainEXP and waitForText poll it to wait for text to finish. gainEXP fills experience
 * into a monster and calls monsterlevelup on each level reached, which refreshes stats and hands
 * off to moveLearner; insertMonster and feralMonster build cpuTeam by cloning templates and
 * levelling them one step at a time. rotateVisited, Save and gameOverReset work with the
 * visitedAreas flags and the map to resume on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Blocks all input for half a second and then lifts the block. It only runs when started with
    /// StartCoroutine; calling it directly just builds the iterator and changes nothing.
    /// </summary>
    public IEnumerator inputDelay()
    {
        Input_Manager.Instance.disableInput = true;

        yield return new WaitForSeconds(0.5f);

        Input_Manager.Instance.disableInput = false;
    }

    /// <summary>
    /// Entry point for ordinary messages. TypeEffect types gameMSG, not its message parameter, so
    /// gameMSG must hold the text before the coroutine starts. question is false here, so the box
    /// waits for A and then clears; with inputDisable set, waitForText also keeps input off until
    /// typing ends.
    /// </summary>
    public void setandtype(string msg, bool inputDisable = false)
    {
        gameMSG = null;
        gameMSG = msg;

        StartCoroutine(TypeEffect(msg, false, true));

        if (inputDisable)
        {
            StartCoroutine(waitForText());
        }
    }
    /// <summary>
    /// Keeps disableInput on until the current message finishes. textDisplay is polled once per
    /// frame, and TypeEffect clears it only at its very end, after any A-press wait and the closing
    /// fade.
    /// </summary>
    IEnumerator waitForText()
    {
        Input_Manager.Instance.disableInput = true;

        while(textDisplay)
        {
            yield return null;
        }

        Input_Manager.Instance.disableInput = false;
    }

    /// <summary>
    /// Forwards the object ID to mapEngine.objInteract with a fixed second argument of 2.
    /// </summary>
    void npcStateChange(int ID)
    {
        mapEngine.Instance.objInteract(ID, 2);
    }

    /// <summary>
    /// Sums characterLength over every character in the chosen font table, spaces included, giving
    /// the pixel width of the whole string. For example "HI." in font 0 is 7 + 7 + 5 = 19, because
    /// each width already includes the one-pixel gap.
    /// </summary>
    public int customWordCheck(string message, int fontType) 
    {
        int totalWidth = 0;

        for (int i = 0; i < message.Length; i++)
        {
            totalWidth += characterLength(message[i].ToString(), fontType);
        }

        return totalWidth;
    }

    public int wordCheck(int mark, bool custom = false, string message = "", bool stopAfterSpace = true) // this method gets the size of the next word, so the game can decide whether to word wrap the text when it reaches the maximum dialog length
    {
        // Widths here always come from font 0, because characterLength is called without a font
        // argument. This holds even when TypeEffect lays the text out in font 1.
        int wordWidth = 0;
        int letterCount = 0;

        if (!custom)
        {
            // Walks forward from mark until it reaches a space, stopping one short of the string's
            // end, so the final character of the message is not counted. For gameMSG "GO HOME" and
            // mark 3 it adds H, O and M at 7 each and returns 21. A mark that points at a space
            // returns 0. mark must be below the length, or the first index read throws.
            while (gameMSG[mark + letterCount].ToString() != " " && (mark + letterCount + 1) < gameMSG.Length)
            {
                wordWidth += characterLength(gameMSG[mark + letterCount].ToString());

                letterCount++;
            }
        }
        else
        {
            // Same scan, run over the message argument instead of gameMSG.
            while (message[mark + letterCount].ToString() != " " && (mark + letterCount + 1) < message.Length)
            {
                wordWidth += characterLength(message[mark + letterCount].ToString());

                letterCount++;
            }
        }

        return wordWidth;
    }
    public int characterLength(string letter, int fontType = 0) // each letter in the font is different in terms of pixel size, this short list handles that. Font for battle is different to the map.
    {
        // Upper-casing first makes the lookup case-insensitive, so 'w' and 'W' get the same width.
        string upperLetter = letter.ToUpper();

        int width = 0;
        switch (fontType)
        {
            // Font 0, which TypeEffect uses for battle, intro, title menu, blacksmith and shop
            // text. Apostrophe and full stop are 4; X, Q and W are 7; everything else, space
            // included, is 6. The letter gap is added after this.
            case 0:
                switch (upperLetter)
                {
                    case "'":
                    case ".":
                        width += 4;
                        break;

                    case "X":
                    case "Q":
                    case "W":
                        width += 7;
                        break;

                    default:
                        width += 6;
                        break;
                }
                break;

            // Font 1, which TypeEffect uses for map dialog and every other state not listed for
            // font 0. Apostrophe, full stop and comma are 2; I, T and Y are 3; M, Q and W are 5;
            // space and every other character are 4.
            case 1:
                switch (upperLetter)
                {
                    case "'":
                    case ".":
                    case ",":
                        width += 2;
                        break;

                    case "I":
                    case "T":
                    case "Y":
                        width += 3;
                        break;

                    case "M":
                    case "Q":
                    case "W":
                        width += 5;
                        break;

                    case " ":
                        width += 4;
                        break;

                    default:
                        width += 4;
                        break;
                }
                break;
        }

        // Any fontType other than 0 or 1 matches no case, so the result is just this 1.
        width += 1; // spacing between each letter 

        return width;
    }

    void transposeLines()
    {
        if (gameState == GAMESTATE.BATTLE)
        {
            battleEngine.Instance.textureMNG.textLines[0] = battleEngine.Instance.textureMNG.textLines[1];
            battleEngine.Instance.textureMNG.textLines[1] = "";
        }
        else
        { 
            battleEngine.Instance.textureMNG.textLines[0] = battleEngine.Instance.textureMNG.textLines[1];
            battleEngine.Instance.textureMNG.textLines[1] = battleEngine.Instance.textureMNG.textLines[2];
            battleEngine.Instance.textureMNG.textLines[2] = "";
        }
    }
    /// <summary>
    /// Empties all three text lines. TypeEffect does the same when it starts, and non-question
    /// messages call this once A has been pressed.
    /// </summary>
    public void clearLines()
    {
        battleEngine.Instance.textureMNG.textLines[0] = "";
        battleEngine.Instance.textureMNG.textLines[1] = "";
        battleEngine.Instance.textureMNG.textLines[2] = "";
    }
    /// <summary>
    /// Asks a yes/no question. ANSWER is set to -1 so callers can tell that no choice has been made
    /// yet; TypeEffect writes the chosen menuOption into ANSWER and clears QUESTION once A is
    /// pressed. The current menuOption is saved in creationOption first, because TypeEffect resets
    /// menuOption to 0 for the yes/no cursor.
    /// </summary>
    public void setQuestion(string q) 
    {
        ANSWER = -1;
        creationOption = menuOption;
        QUESTION = true;

        gameMSG = null;

        gameMSG = q;

        StartCoroutine(TypeEffect(q, true));
    }
    /// <summary>
    /// Tests only the first character, and only against upper-case vowels. So "apple" returns false
    /// while "APPLE" returns true, and an empty string throws because it has no index 0.
    /// </summary>
    public bool checkVowel(string text)
    {
       
        if (new char[] { 'A', 'E', 'I', 'O', 'U' }.Contains(text[0]))
        {
            return true;
        }
        return false;
    }
    public IEnumerator TypeEffect(string message, bool question = false, bool yesno = true) 
    {
        // Only one message types at a time. A call made while textDisplay is set ends here, and
        // its text is dropped rather than queued.
        if (textDisplay)
            yield break;

        textDisplay = true;

        // buttons[4] stays active for the whole message and is switched off only at the very end.
        buttons[4].SetActive(true);

        battleEngine.Instance.textureMNG.textLines[0] = "";
        battleEngine.Instance.textureMNG.textLines[1] = "";
        battleEngine.Instance.textureMNG.textLines[2] = "";

        float displaySpeed = 0.02f;

        // Text speed setting 1 is the slowest at 0.03 s per character and 3 the fastest at 0.01 s;
        // any other value keeps 0.02 s. Intro text overrides all of these with 0.12 s.
        switch (gameTextSpeed)
        {
            case 1:
                displaySpeed = 0.03f;
                break;
            case 3:
                displaySpeed = 0.01f;
                break;
        }

        int currentLine = 0;

        if (gameState == GAMESTATE.INTRO)
            displaySpeed = 0.12f;

        int maxLines; // if battle or intro, lines left-justified rather than centered so one line must move to allow a whole new line of space
        int lineMax; 
        // Battle and intro boxes hold two lines of 120 pixels, so maxLines, the last usable line
        // index, is 1. Every other state has three lines of 118 pixels, so its last index is 2.
        if (gameState == GAMESTATE.BATTLE || gameState == GAMESTATE.INTRO)
        {
            lineMax = 120;
            maxLines = 1; 
        }
        else
        {
            lineMax = 118; 
            maxLines = 2; 
        }

        int currentLineLength = 0;

        // wordMeasured makes wordCheck run once per word, at the word's first non-space character.
        // A space clears the flag so the following word gets measured.
        bool wordMeasured = false; 

        for (int i = 0; i < gameMSG.Length; i++) // begin message loop. Every letter is printed to the page, dependent on the game state of the message. 
        {
            if (gameMSG[i].ToString() != " ")
            {
                if (wordMeasured == false)
                {
                    int size = wordCheck(i);
                    wordMeasured = true;

                    // Wrap test: the whole next word must fit on the current line. On the map,
                    // with 110 pixels already used and a 14-pixel word, 124 > 118, so the word
                    // starts on the next line, or after a scroll if the box is full.
                    if (size + currentLineLength > lineMax)
                    {
                        if (currentLine >= maxLines) // pauses everything, creates pause in display
                        {
                            // Battle and intro scroll on their own after one character delay.
                            // Other states wait for a fresh A press and keep inputWait set while
                            // they wait.
                            if (gameState == GAMESTATE.BATTLE || gameState == GAMESTATE.INTRO)
                            {
                                yield return new WaitForSeconds(displaySpeed);
                            }
                            else
                            {
                                inputWait = true;
                                // A_PRESSED is cleared before waiting so that a press made earlier
                                // cannot skip the pause.
                                Input_Manager.Instance.A_PRESSED = false;

                                while(!Input_Manager.Instance.A_PRESSED)
                                {
                                    yield return null;
                                }

                                inputWait = false;
                            }
                            // Stepping i back makes the loop revisit the character that triggered
                            // the wrap. wordMeasured is still true, so the word is not measured
                            // again, and the character is written to the freshly emptied last line
                            // instead of being lost.
                            i--;
                            currentLineLength = 0;
                            transposeLines();

                            // After a scroll, typing continues on the last line: index 1 in the
                            // two-line layout, index 2 in the three-line one.
                            currentLine = (gameState == GAMESTATE.BATTLE || gameState == GAMESTATE.INTRO) ? 1 : 2;
                            
                            continue;
                        }
                        else
                        {
                            currentLine++;
                            currentLineLength = 0;
                        }
                    }
                }
            }
            else
            {
                wordMeasured = false;
            }

            // Map text plays sound 43 on every fourth character index (0, 4, 8 and so on), spaces
            // included, unless mainMenu.gamePause is set.
            if (gameState == GAMESTATE.MAP)
            {
                if (battleEngine.Instance.textureMNG.mainMenu.gamePause == false)
                {
                    if (i % 4 == 0)
                    {
                        SoundEngine.Instance.playEffect(43);
                    }
                }
            }

            // These states measure in font 0; all others, including the map, measure in font 1.
            // Every character is stored upper-cased, matching the upper-cased lookup in
            // characterLength.
            if (gameState == GAMESTATE.BATTLE || gameState == GAMESTATE.INTRO || gameState == GAMESTATE.TITLE_MENU || gameState == GAMESTATE.BLACKSMITH || gameState == GAMESTATE.SHOP)
            {
                battleEngine.Instance.textureMNG.textLines[currentLine] += gameMSG[i].ToString().ToUpper();
                currentLineLength += characterLength(gameMSG[i].ToString().ToUpper());
            }
            else
            {
                battleEngine.Instance.textureMNG.textLines[currentLine] += gameMSG[i].ToString().ToUpper();
                currentLineLength += characterLength(gameMSG[i].ToString().ToUpper(), 1);
            }

            yield return new WaitForSeconds(displaySpeed);
           }
        // Battle and intro end with a timed fade and need no button. After 0.325 s, textFade goes
        // 0, 1, 2 in 0.125 s steps and then back to 0.
        if (gameState == GAMESTATE.BATTLE || gameState == GAMESTATE.INTRO)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    yield return new WaitForSeconds(0.325f);
                }

                battleEngine.Instance.textureMNG.textFade = i;
 
                yield return new WaitForSeconds(0.125f);
            }
           
            battleEngine.Instance.textureMNG.textFade = 0;
        }
        else
        {
            // Other states set inputWait. A plain message holds until A is pressed, while a
            // question waits only 0.05 s so that the yes/no step below takes over the input.
            inputWait = true;

            if (question == false)
            {
                Input_Manager.Instance.A_PRESSED = false;

                while (!Input_Manager.Instance.A_PRESSED)
                {
                    yield return null;
                }

                inputWait = false;
            }
            else
            {
                yield return new WaitForSeconds(0.05f);
                inputWait = false;
            }
        }

        if (question == false)
        {
            clearLines();
        }
        else
        {

            // The yes/no cursor always starts on index 0; setQuestion has already saved the
            // earlier menuOption in creationOption.
            menuOption = 0;

            switch (currentLine)
            {
                case 1:
                    transposeLines();
                    break;

                case 2:
                    transposeLines();
                    transposeLines();
                    break;
            }

            if (yesno)
            {
                ynDisplay = true;

                // The two choices come from text entries 561 and 562, each indented by two spaces.
                battleEngine.Instance.textureMNG.textLines[1] = "  " + TEXTDB.getText(561);
                battleEngine.Instance.textureMNG.textLines[2] = "  " + TEXTDB.getText(562);
                
                yield return new WaitForSeconds(0.05f);

                Input_Manager.Instance.A_PRESSED = false;

                while (!Input_Manager.Instance.A_PRESSED)
                {
                    yield return null;
                }

                QUESTION = false;
                
                // ANSWER takes whatever menuOption holds when A is pressed. With yesno false none
                // of this block runs: QUESTION stays true, ANSWER stays -1, and the text stays on
                // screen for the caller to handle.
                ANSWER = menuOption;
                ynDisplay = false;
                clearLines();
            }
        }

        buttons[4].SetActive(false);

        // Clearing textDisplay last releases waitForText, gainEXP and any later TypeEffect call.
        textDisplay = false;
    }

    /// <summary>
    /// Works like setandtype, but runs preTypeEffect, which only types while the game is in the
    /// intro state.
    /// </summary>
    void preType(string message)
    {
        gameMSG = null;
        gameMSG = message;

        StartCoroutine(preTypeEffect(message));
    }

    public IEnumerator preTypeEffect(string message) // used to get text ready so players are not waiting for previous lines to be consumed before seeing the next set
    {
        textDisplay = true;

        // Uses the two-line battle and intro layout with a fixed 0.06 s delay, ignoring the text
        // speed setting. Unlike TypeEffect, it does not check textDisplay first, so it starts even
        // while another message is typing.
        int maxLines = 1;

        float displaySpeed = 0.06f;

        int currentLine = 0;

        int lineMax = 120;

        int currentLineLength = 0;

        bool wordMeasured = false;

        bool interrupted = false;

        for (int i = 0; i < gameMSG.Length; i++) // begin message loop. Every letter is printed to the page, dependent on the game state of the message. 
        {
            if (gameMSG[i].ToString() != " ")
            {
                if (wordMeasured == false)
                {
                    int size = wordCheck(i);
                    wordMeasured = true;

                    if ((size + currentLineLength) > lineMax)
                    {
                         if (currentLine >= maxLines) // pauses everything, creates pause in display
                         {
                            // In the intro a full box scrolls after one delay, as in TypeEffect.
                            // In any other state the loop stops with interrupted set, and the fade
                            // below still runs.
                            if (gameState == GAMESTATE.INTRO)
                            {
                                yield return new WaitForSeconds(displaySpeed);
                            }
                            else
                            {
                                print("22s1");
                                interrupted = true;
                                break; // if script encounters input-wait break immediately
                            }

                            i--;
                            currentLineLength = 0;
                            transposeLines();

                            currentLine = 1;
                            continue;
                         }
                        else
                        {
                            currentLine++;
                            currentLineLength = 0;
                        }
                    }
                }
            }
            else
            {
                wordMeasured = false;
            }

            // Characters are written only in the intro state. If the state is anything else when a
            // character is reached, textDisplay is cleared and the coroutine ends at once,
            // skipping the fade and leaving the lines as they are.
            if (gameState == GAMESTATE.INTRO)
            {
                battleEngine.Instance.textureMNG.textLines[currentLine] += gameMSG[i].ToString().ToUpper();
                currentLineLength += characterLength(gameMSG[i].ToString().ToUpper());

                if (gameState == GAMESTATE.INTRO)
                {
                    yield return new WaitForSeconds(displaySpeed);
                }
                else // escape input-based state
                {
                    print("s1");
                    interrupted = true;
                    break; // if script encounters input-wait break immediately
                }
            }
            else
            {
                    textDisplay = false;
                    yield break;
            }
        }

        if (!interrupted)
            print("sdasd2");

        // textDisplay is released before the closing fade, so anything polling it resumes while
        // the fade is still playing. The lines are cleared only after the fade.
        textDisplay = false;

        print("ENDING");
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                yield return new WaitForSeconds(0.325f);
            }

            battleEngine.Instance.textureMNG.textFade = i;

            yield return new WaitForSeconds(0.125f);
        }

        battleEngine.Instance.textureMNG.textFade = 0;
        clearLines();

        textDisplay = false;
    }
    /// <summary>
    /// Announces the experience gained, then fills it into indv over many short ticks. Each
    /// level-up brings a sound, a stat copy, a message, a heal and a stats screen held until A.
    /// GAINEXP is set for the whole run and cleared one second after the last tick.
    /// </summary>
    public IEnumerator gainEXP(monster indv, int exp)
    {
        bool expsound = false;

        GAINEXP = true;

        // Waits for any message already on screen, since a setandtype call made while textDisplay
        // is set would be dropped.
        while (Instance.textDisplay)
            yield return null;

        // With exp of 0 or less, nothing is announced and the tick loop below never runs.
        if (exp > 0)
        {
            Instance.setandtype(indv.name + " " + TEXTDB.getText(482) + " " + exp +" " + TEXTDB.getText(483));

            while (Instance.textDisplay)
                yield return null; // waits until text is finished
        }

        // Each tick adds a fiftieth of the amount needed for the next level, so filling a bar
        // takes about 50 ticks whatever that amount is. The rate is fixed here from EXPtoNextLvl
        // as it stands at the start.
        float gainRate = indv.EXPtoNextLvl / 50f;

        int expLeft = exp;

        float remainder = 0;

        while(expLeft > 0)
        {

            if(expsound == false)
            {
                expsound = true;
                SoundEngine.Instance.playEffect(23); // sfx
            }

            // Whole points are added each tick, and the fractions pile up in remainder, which is
            // paid out once it passes 1. With EXPtoNextLvl 125 the rate is 2.5: the ticks add 2,
            // then 2, then 2 + 1 when remainder reaches 1.5, leaving 0.5. Once expLeft is no more
            // than the rate, the last tick adds whatever is left.
            if(expLeft > gainRate)
            {
                indv.currentExp += (int)System.Math.Floor(gainRate);

                remainder += gainRate % 1;

                expLeft -= (int)System.Math.Floor(gainRate);

                if (remainder > 1)
                {

                    indv.currentExp += (int)System.Math.Floor(remainder);

                    expLeft -= (int)System.Math.Floor(remainder);

                    remainder -= (float)System.Math.Floor(remainder);
                }
            }
            else
            {
                indv.currentExp += expLeft;
                expLeft = 0;
            }
            
            yield return new WaitForSeconds(0.045f);

            // The bar is scaled to 0–50 and is always drawn from player.team[0], not from indv.
            battleEngine.Instance.textureMNG.expBar = ((float)player.team[0].currentExp / player.team[0].EXPtoNextLvl) * 50;

            // On a level-up, excess experience carries into the new level. The current
            // player.team[0] stats are copied into cpuTeam[0] before monsterlevelup changes them,
            // so cpuTeam[0] keeps the pre-level values.
            if (indv.currentExp >= indv.EXPtoNextLvl)
            {
                SoundEngine.Instance.playEffect(24);
                SoundEngine.Instance.lowerMusicTemp(0, false);
                expsound = false;
                battleEngine.Instance.textureMNG.expBar = 0;
                indv.currentExp = indv.currentExp - indv.EXPtoNextLvl;
                Instance.cpuTeam[0].stats["MAX HP"] = player.team[0].stats["MAX HP"];
                Instance.cpuTeam[0].stats["MAX MP"] = player.team[0].stats["MAX MP"];
                Instance.cpuTeam[0].stats["ATT"] = player.team[0].stats["ATT"];
                Instance.cpuTeam[0].stats["DEF"] = player.team[0].stats["DEF"];
                Instance.cpuTeam[0].stats["S.ATT"] = player.team[0].stats["S.ATT"];
                Instance.cpuTeam[0].stats["S.DEF"] = player.team[0].stats["S.DEF"];
                Instance.cpuTeam[0].stats["SPEED"] = player.team[0].stats["SPEED"];
                monsterlevelup(indv, true);
                setandtype(TEXTDB.getText(484)+" " + indv.name + " " + TEXTDB.getText(485) + " " + indv.level + ".");
                // Heals half of MAX HP, read after the level-up has been applied.
                healAmount(player.team[0].stats["MAX HP"] / 2);
                while (Instance.textDisplay)
                    yield return null; // waits until text is finished

                yield return new WaitForSeconds(0.25f);
                SoundEngine.Instance.raiseMusicVolume(SoundEngine.Instance.music_volume, false);
                battleEngine.Instance.textureMNG.SHOWSTATS = true;

                // The stats screen stays up until a fresh A press; the loop then resumes with any
                // experience still left.
                Input_Manager.Instance.A_PRESSED = false;
                while (!Input_Manager.Instance.A_PRESSED)
                {
                    yield return null;
                }
                battleEngine.Instance.textureMNG.SHOWSTATS = false;

            }
        }

        // Stops the tick sound once all experience is in, then holds GAINEXP for one more second.
        SoundEngine.Instance.stopEffect();

        yield return new WaitForSeconds(1f);

        GAINEXP = false;
    }
    /// <summary>
    /// Raises indv's level by one, then refreshes stats and checks for a new move. With isPlayer
    /// set, stats are refreshed through player.updateStats rather than indv.updatestats, and every
    /// level divisible by 5 shows the skill display and grants one skill point.
    /// </summary>
    public void monsterlevelup(monster indv, bool isPlayer = false)
    {
        indv.level++;
        if (isPlayer)
        {
            player.updateStats();

            if (indv.level % 5 == 0)
            {
                battleEngine.Instance.textureMNG.skillDisplay();
                player.skillPoints++;
            }
             
        }
        else
        {
            indv.updatestats();
        }
        // moveLearner runs on every single level-up, which is what lets its exact-level table
        // catch each level as it is reached.
        moveLearner(indv);
    }
    public void moveLearner(monster indv) //what moves do monsters get at which level?
    {
        // move2learn is only used when a table entry matches; every unmatched ID or level returns
        // before reaching the spell assignment at the end.
        Move move2learn = null;

        switch (indv.ID) // MONSTER ID, which means second is a list of LEVELS and what MOVES they learn. from 1 to 5 or 1 to 2
        {
            case 0://1
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[18];
                        break;
                    default:
                        return;
                }
                break;

            case 1://2
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[17];
                        break;
                    default:
                        return;
                }

                break;

            case 2://3
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[18];
                        break;
                    default:
                        return;
                }

                break;

            case 3: //4

                switch (indv.level)
                {
                    case 2:
                       move2learn = ALL_MOVES[19];
                        break;
                    default:
                        return;
                }

                break;

            case 4: //5

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[20];
                        break;
                    default:
                        return;
                }

                break;

            case 5: //6

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[11];
                        break;
                    default:
                        return;
                }

                break;

            // The table matches exact levels only. For ID 6, level 2 gives ALL_MOVES[5], level 5
            // gives ALL_MOVES[6], and level 3 gives nothing.
            case 6: //7
                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[5];
                        break;

                    case 5:
                        move2learn = ALL_MOVES[6];
                        break;

                    default:
                        return;
                }
                break;

            case 7: //8
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[2];
                        break;

                    default:
                        return;
                }
                break;

            case 8: //9
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[9];
                        break;

                    default:
                        return;
                }
                break;

            case 9: //10

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[21];
                        break;

                    case 7:
                        move2learn = ALL_MOVES[22];
                        break;

                    default:
                        return;
                }

                break;

            // IDs 10, 13, 16, 17 and 22 learn nothing at any level, and neither does any ID above
            // 37, which falls to default.
            case 10: //11
                return;

            case 11: //12

                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[29];
                        break;

                    default:
                        return;
                }

                break;

            case 12://13
                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[16];
                        break;

                    default:
                        return;
                }

                break;

            case 13:
                return;

            case 14: //15

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[4];
                        break;

                    default:
                        return;
                }

                break;

            case 15: //16

                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[23];
                        break;

                    default:
                        return;
                }

                break;

            case 16:
                return;
            case 17:
                return;

            case 18: //19

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[3];
                        break;

                    default:
                        return;
                }

                break;

            case 19: //20

                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[1];
                        break;

                    default:
                        return;
                }
                break;

            case 20: //21

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[25];
                        break;

                    default:
                        return;
                }
                break;

            case 21: //22

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[26];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[17];
                        break;

                    default:
                        return;
                }

                break;
            case 22:
                return;

            case 23: //24

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[27];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[28];
                        break;

                    default:
                        return;
                }
                break;

            case 24: //25

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[22];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[30];
                        break;

                    default:
                        return;
                }

                break;

            case 25: //26
                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[4];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[32];
                        break;

                    default:
                        return;
                }

                break;

            case 26: //27

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[24];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[30];
                        break;

                    case 15:
                        move2learn = ALL_MOVES[31];
                        break;

                    default:
                        return;
                }

                break;

            case 27: //28

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[8];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[34];
                        break;

                    default:
                        return;
                }

                break;

            case 28: //29

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[33];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[34];
                        break;

                    default:
                        return;
                }
                break;

            case 29: //30

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[33];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[34];
                        break;

                    case 15:
                        move2learn = ALL_MOVES[35];
                        break;

                    default:
                        return;
                }
                break;

            case 30: //31

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[14];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[28];
                        break;

                    default:
                        return;
                }
                break;

            case 31: //32

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[10];
                        break;
                    case 8:
                        move2learn = ALL_MOVES[36];
                        break;

                    default:
                        return;
                }

                break;

            case 32: //33

                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[15];
                        break;

                    default:
                        return;
                }

                break;

            case 33: //34

                switch (indv.level)
                {
                    case 2:
                        move2learn = ALL_MOVES[24];
                        break;

                    default:
                        return;
                }
                break;

            case 34: //35

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[0];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[16];
                        break;

                    default:
                        return;
                }
                break;

            case 35: //36

                switch (indv.level)
                {
                   case 5:
                        move2learn = ALL_MOVES[0];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[7];
                        break;

                    case 15:
                        move2learn = ALL_MOVES[13];
                        break;

                    default:
                        return;
                }

                break;

            case 36: //37

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[6];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[24];
                        break;

                    default:
                        return;
                }

                break;

            case 37: //38

                switch (indv.level)
                {
                    case 5:
                        move2learn = ALL_MOVES[12];
                        break;

                    case 8:
                        move2learn = ALL_MOVES[25];
                        break;

                    default:
                        return;
                }

                break;

            default:
                return;
        }

        // With four or more spells, the new move overwrites slot 0 through assignSpell; otherwise
        // addSpell adds it.
        if (indv.getSpellCount() >= 4)
            indv.assignSpell(move2learn, 0);
        else
            indv.addSpell(move2learn);
    }

    /// <summary>
    /// Clones a template into cpuTeam or player.team, then levels the clone up level times. The
    /// result is the template's own level plus level, with moveLearner run at each step. On the
    /// player side, ID 100 clones CHARACTER_CLASS[0] instead of an ALL_MONSTERS entry. Player-side
    /// clones are also levelled with isPlayer false, so they use their own updatestats and grant no
    /// skill points.
    /// </summary>
    public void insertMonster(int ID, int level, bool cpuSide = true)
    {
        if(cpuSide)
        {
            cpuTeam.Add(monster.Clone(ALL_MONSTERS[ID]));

            for (int i = 0; i < level; i++)
                monsterlevelup(cpuTeam[cpuTeam.Count - 1], false);
        }
        else
        {
            if(ID == 100)
                player.team.Add(monster.Clone(CHARACTER_CLASS[0]));
            else
                player.team.Add(monster.Clone(ALL_MONSTERS[ID]));

            for (int i = 0; i < level; i++)
                monsterlevelup(player.team[player.team.Count - 1], false);
        }
    }
    public void feralMonster(bool custom = false, int battleID = 0) // create feral monsters that players will battle against based upon what map they are currently on OR a custom list via STORY SCRIPT
    {
        // cpuTeam is emptied first, so each call builds a fresh opposing team.
        cpuTeam.Clear();

        int level;

        if (!custom)
        {
            // Random encounter: the current map picks how many level-ups to apply, and battleID
            // picks the species. UnityEngine.Random.Range with int bounds excludes the upper
            // bound, so map 3 gives 1 or 2 level-ups and map 1 gives 55 to 64. Maps with an empty
            // case, or no case at all, leave cpuTeam empty.
            switch (mapEngine.Instance.CURRENTMAP)
            {
                case 1:
                    level = UnityEngine.Random.Range(55, 65);
                    insertMonster(battleID, level);
                    break;
                default:
                    break;
                case 2:
                    break;
                case 3:
                    level = UnityEngine.Random.Range(1, 3);
                    insertMonster(battleID, level);
                    break;
                case 4:
                    break;
                case 5:
                    level = UnityEngine.Random.Range(4, 8);
                    insertMonster(battleID, level);
                    break;
                case 6:
                    level = UnityEngine.Random.Range(12, 18);
                    insertMonster(battleID, level);
                    break;
                case 7:
                    break;
                case 8:
                    break;

                case 9:
                    level = UnityEngine.Random.Range(3, 6);
                    insertMonster(battleID, level);
                    break;

                case 10:
                    level = UnityEngine.Random.Range(3, 7);
                    insertMonster(battleID, level);
                    break;

                case 11:
                    break;

                case 12:
                    break;

                case 13:
                    level = UnityEngine.Random.Range(12, 16);
                    insertMonster(battleID, level);
                    break;

                case 14:
                    level = UnityEngine.Random.Range(20, 26);
                    insertMonster(battleID, level);
                    break;

                case 15:
                    level = UnityEngine.Random.Range(10, 16);
                    insertMonster(battleID, level);
                    break;

                case 16:
                    level = UnityEngine.Random.Range(27, 33);
                    insertMonster(battleID, level);
                    break;

                case 17:
                    insertMonster(battleID, 30);
                    break;

                case 18:
                    insertMonster(battleID, 32);
                    break;

                case 19:
                    break;

                case 20:
                    break;

                case 21:
                    break;

                case 22:
                    level = UnityEngine.Random.Range(35, 41);
                    insertMonster(battleID, level);
                    break;

                case 23:
                    level = UnityEngine.Random.Range(35, 41);
                    insertMonster(battleID, level);

                    break;

                case 24:
                    level = UnityEngine.Random.Range(2, 6);
                    insertMonster(battleID, level);
                    break;

                case 25:
                    level = UnityEngine.Random.Range(20, 26);
                    insertMonster(battleID, level);
                    break;

                case 26:
                    insertMonster(battleID, 30);
                    break;

                case 27:
                    level = UnityEngine.Random.Range(32, 36);
                    insertMonster(battleID, level);
                    break;

                case 28:
                    level = UnityEngine.Random.Range(35, 41);
                    insertMonster(battleID, level);
                    break;

                // Map 100 ignores battleID. ALL_MONSTERS[9] is set straight to level 9 and its
                // stats are refreshed, so moveLearner never runs for it.
                case 100:
                    cpuTeam.Add(monster.Clone(ALL_MONSTERS[9]));
                    int lastIndex = cpuTeam.Count - 1;
                    cpuTeam[lastIndex].level = 9;
                    cpuTeam[lastIndex].updatestats();
                    break;

            }
        }
        else
        {
            // Scripted battles: battleID alone selects a fixed species and a fixed level-up count.
            switch (battleID)
            {
                case 190:
                    insertMonster(25, 25);
                    break;

                case 10000: // ------------------------------------ PUTRID CAVE
                    insertMonster(10, 30);// BARRON - (190A - B69)
                    break;

                case 10001:
                    insertMonster(10, 45);// BARRON - (190C - E69)
                    break;

                case 26400: // ------------------------------------ G508 FOREST

                    insertMonster(2, 10);// LUCKIE - (221A - BC8)
                    break;

                case 26500:
                case 26501:
                    insertMonster(13, 6);// ZARPE - (223A - BE8)
                    break;

                case 26700: // ------------------------------------ DAWSON COVE
                    insertMonster(15, 25); // COCO (250A / B - D28/31)
                    break;

                case 27800: // ------------------------------------ BLAXION CLIFFS

                    insertMonster(19, 20); // SKUMPER (257A - E08)
                    break;

                case 28100: // ------------------------------------ FOGGY WOODS

                    // This battle puts the player's lead monster itself into cpuTeam, rather than
                    // a Clone of a template.
                    cpuTeam.Add(player.team[0]);

                    break;


                case 30500: // ------------------------------------ TWILIGHT ROAD

                    insertMonster(23, 35); // MILLS (281A - E88)
                    break;

                case 30900: // ------------------------------------ STARLET FOREST

                    insertMonster(26, 35); // BEBEY (287A - FC8)
                    break;

                case 31400: // -------------------------------------REGALIS CASTLE - RYGA (288A - FE8)

                    insertMonster(29, 50); // RYGA
                    break;

                case 31700: // -------------------------------------HIDDEN ROOM (314A - 195)

                    insertMonster(35, 50); // TOMI
                    break;

                case 31800: // -------------------------------------JUNGLE DEPTHS (315A - 1B5)

                    insertMonster(38, 65); // COCO
                    break;

                case 31900: // -------------------------------------JUNGLE DEPTHS
                    insertMonster(39, 65); // ZARPE

                    break;

                case 100: // DEFAULT - LOTS OF SLIMES BUT DUNGUN HAS RANDOM ENCOUNTER SETTING

                    // Range(0, 3) gives 0, 1 or 2, choosing among three species. The level-up
                    // count comes from battleEngine.Instance.menuOption.
                    int enemy = UnityEngine.Random.Range(0, 3);

                    if (enemy == 0)
                        insertMonster(12, battleEngine.Instance.menuOption);
                    else if (enemy == 1)
                        insertMonster(32, battleEngine.Instance.menuOption);
                    else
                        insertMonster(33, battleEngine.Instance.menuOption);

                    break;

                case 0: // NOT IN USE
              
                    // Adds one monster, then levels every cpuTeam member four times.
                    cpuTeam.Add(monster.Clone(ALL_MONSTERS[13]));

                    foreach (monster mn in cpuTeam)
                    {
                        for (int i = 0; i < 4; i++)
                            monsterlevelup(mn, false);
                    }
                    break;
            }
        }

        // Opponents of the same species get letter suffixes to tell them apart. When all three
        // match, they get A, B and C. With three where only the first and third match, names "X",
        // "Y", "X" become "X A", "Y", "X B". If not all three match, at most one pair can, so at
        // most one pair check fires. Teams of one, or of more than three, are left unchanged.
        switch (cpuTeam.Count)
        {
            case 2:
                if (cpuTeam[0].ID == cpuTeam[1].ID)
                {
                    cpuTeam[0].name = cpuTeam[0].name + " A";
                    cpuTeam[1].name = cpuTeam[1].name + " B";
                }
                break;

            case 3:
                if (cpuTeam[0].ID == cpuTeam[1].ID && cpuTeam[0].ID == cpuTeam[2].ID)
                {
                    cpuTeam[0].name = cpuTeam[0].name + " A";
                    cpuTeam[1].name = cpuTeam[1].name + " B";
                    cpuTeam[2].name = cpuTeam[2].name + " C";
                }
                else
                {
                    if (cpuTeam[0].ID == cpuTeam[1].ID)
                    {
                        cpuTeam[0].name = cpuTeam[0].name + " A";
                        cpuTeam[1].name = cpuTeam[1].name + " B";
                    }

                    if (cpuTeam[0].ID == cpuTeam[2].ID)
                    {
                        cpuTeam[0].name = cpuTeam[0].name + " A";
                        cpuTeam[2].name = cpuTeam[2].name + " B";
                    }

                    if (cpuTeam[1].ID == cpuTeam[2].ID)
                    {
                        cpuTeam[1].name = cpuTeam[1].name + " A";
                        cpuTeam[2].name = cpuTeam[2].name + " B";
                    }
                }
                break;

            default:
                break;
        }

    }



    /// <summary>
    /// Moves menuOption to the next (forward) or previous visited area, wrapping between 19 and 0,
    /// so area indices run from 0 to 19. limit caps the search at visitedAreas.Count() checks, and
    /// menuOption stays unchanged if nothing matches. With menuOption 3 and areas 0, 3 and 7
    /// visited, forward checks 4, 5 and 6 and stops on 7; backward checks 2 and 1 and stops on 0.
    /// </summary>
    public void rotateVisited(bool forward)
    {
        int limit = visitedAreas.Count();

        if (forward)
        {
            int current = menuOption + 1;

            while(limit > 0)
            {
                print((current));

                if (visitedAreas[current])
                {
                    menuOption = current;
                    break;
                }
                else
                {
                    // Forward wrap: setting current to -1 before the increment makes the next
                    // index checked 0.
                    if (current == 19)
                        current = -1;

                    limit--;
                    current++;
                }
            }
        }
        else
        {
            int current = menuOption - 1;

            while (limit > 0)
            {
                print((current));

                // Backward wrap happens before indexing, so one step back from 0 checks 19.
                if (current == -1)
                    current = 19;

                if (visitedAreas[current])
                {
                    menuOption = current;
                    break;
                }
                else
                {
                    limit--;
                    current--;
                }
            }
        }
    }

    /// <summary>
    /// Records the warp point for the current map in visitedAreas: maps 2, 9, 5, 7, 13, 16, 21 and
    /// 29 set indices 0 to 7 in that order. All maps except 0 then start specialAction 10. Map 0
    /// instead starts specialAction 320 and skips action 10. Maps not listed only start action 10.
    /// </summary>
    public void Save()
    {
        switch(mapEngine.Instance.CURRENTMAP)
        {
            case 0:
                StartCoroutine(specialAction(320, 0, 0));
                break;
            case 2:
                visitedAreas[0] = true;
                break;
            case 9:
                visitedAreas[1] = true;
                break;
            case 5:
                visitedAreas[2] = true;
                break;
            case 7:
                visitedAreas[3] = true;
                break;
            case 13:
                visitedAreas[4] = true;
                break;
            case 16:
                visitedAreas[5] = true;
                break;
            case 21:
                visitedAreas[6] = true;
                break;
            case 29:
                visitedAreas[7] = true;
                break;
        }

        if (mapEngine.Instance.CURRENTMAP != 0)
            StartCoroutine(specialAction(10, 0, 0));
    }    

    /// <summary>
    /// Restores the map to resume on after a game over. Only currentMap is taken from saveFile.dat
    /// under Application.persistentDataPath, which is read with BinaryFormatter through
    /// saveFileBinder; without that file, map 2 is used. Either way the player is placed at that
    /// map's starting point, the lead monster's hardStatus is cleared, and healAll runs.
    /// </summary>
    public void gameOverReset() 
    {
        if(File.Exists(Application.persistentDataPath + "/saveFile.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new saveFileBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/saveFile.dat", FileMode.Open); 

            playerData save = (playerData)bf.Deserialize(file);

            file.Close();

            mapEngine.Instance.CURRENTMAP = save.currentMap;

            player.getStartingPoint();

        }else
        {
            mapEngine.Instance.CURRENTMAP = 2; // start point
            player.getStartingPoint();
        }

        player.team[0].hardStatus = status.NONE;

        healAll();
    }
}
