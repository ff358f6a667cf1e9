/*
 * Draws every immediate-mode screen element of the game each time Unity calls OnGUI. It starts
 * with an optional floating icon message, then draws the screen selected by
 * GameManager.Instance.gameState: intro, title and options, name entry, map HUD and pause menu,
 * battle, shop or blacksmith. Overlays follow: the shared dialogue box, game-over text, the HUD
 * cover and the yes/no bullets. Positions are written in layout units, multiplied by GameSize and
 * shifted by dynamicX and dynamicY. Later calls paint over earlier ones, so block order sets
 * layering. The shared GUIStyles battleHexis and hexis are changed before draws and set back
 * afterwards, because their colour and alignment carry over.
 */
using UnityEngine;

public partial class textureManagement : MonoBehaviour {

	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event, so nothing here keeps
	/// state between calls except the two GUIStyles. Every value shown is read again from this
	/// class's fields or from the GameManager, mapEngine, battleEngine and SoundEngine singletons
	/// on each pass. The only lasting effects are the textColor and alignment left on battleHexis
	/// and hexis, and later blocks depend on them.
	/// </summary>
	void OnGUI() {
		// The floating message is drawn before the state switch. Any screen drawn below it
		// therefore paints on top of it where the two overlap. The message's colour is set to
		// white here and restored to black once the message is done.
		if(GAMEMESSAGE){
			battleHexis.normal.textColor = Color.white;
			int iconX = 0;
			int iconY = 0;
			// Maps gameMessageIcon to the corner of an 8-by-8 cell in the hudElements[0] sheet.
			// The column is (index % 4) * 8 and the row is 24 - 8 * (index / 4). For example, icon
			// 6 gives x 16, y 16, and icon 9 gives x 8, y 8. Indices outside 0 to 11 leave both at
			// 0, and -1 also skips the icon draw further down.
			switch(gameMessageIcon){
				case 0:
					iconX = 0;
					iconY = 24;
					break;
				case 1:
					iconX = 8;
					iconY = 24;
					break;
				case 2:
					iconX = 16;
					iconY = 24;
					break;
				case 3:
					iconX = 24;
					iconY = 24;
					break;
				case 4:
					iconX = 0;
					iconY = 16;
					break;
				case 5:
					iconX = 8;
					iconY = 16;
					break;
				case 6:
					iconX = 16;
					iconY = 16;
					break;
				case 7:
					iconX = 24;
					iconY = 16;
					break;
				case 8:
					iconX = 0;
					iconY = 8;
					break;
				case 9:
					iconX = 8;
					iconY = 8;
					break;
				case 10:
					iconX = 16;
					iconY = 8;
					break;
				case 11:
					iconX = 24;
					iconY = 8;
					break;
			}
			// The dark panel is 128 units wide starting at 16, so it spans 16 to 144 and is
			// centred on 80, the middle of the 160-unit layout width used across this method.
			GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,80 * GameSize + dynamicY,128 * GameSize,32 * GameSize),hudElements[16]);
            // gameStringWidth is treated as half the text width. The box starts at 80 minus that
            // value and is twice as wide, so it is always centred on 80. For example, a half-width
            // of 30 gives a box from 50 to 110.
            GUI.Box(new Rect((80 - gameStringWidth)*GameSize + dynamicX,96 * GameSize + dynamicY, gameStringWidth * 2 * GameSize, 6 * GameSize), textLines[0], battleHexis);
		 	// The second message line uses gameStringWidth2 and the hexis style instead of
		 	// battleHexis. It is centred on 80 in the same way, 8 units below the first line.
		 	GUI.Box(new Rect((80 - gameStringWidth2) * GameSize + dynamicX,104 * GameSize + dynamicY, gameStringWidth2 * 2 * GameSize, 6 * GameSize), textLines[1], hexis);
			// A value of -1 hides the icon. Any other value draws an 8-by-8 icon centred above the
			// text, at 76 to 84 horizontally.
			if(gameMessageIcon != -1){
				// DrawTextureWithTexCoords takes the source rectangle as fractions of the texture,
				// measured from the bottom-left in Unity's UV convention. For example, on a
				// 32-by-32 sheet, icon 5 at (8,16) becomes (0.25, 0.5) with size 0.25 by 0.25.
				GUI.DrawTextureWithTexCoords(new Rect(76 * GameSize + dynamicX,84 * GameSize + dynamicY,8 * GameSize,8 * GameSize), hudElements[0],new Rect((float)iconX/hudElements[0].width,(float)iconY/hudElements[0].height, 8f/hudElements[0].width, 8f/hudElements[0].height));
			}

			// The message left battleHexis white. It is reset to black here because the state
			// screens below assume black unless they set their own colour.
			battleHexis.normal.textColor = Color.black;
		}
		// Only one state block runs per call. The shop and blacksmith states also get more drawing
		// after this switch, which lands on top of their backgrounds drawn here.
		switch(GameManager.Instance.gameState)
		{
			case GAMESTATE.INTRO:
				// In the intro, the three text lines sit inside a 126-by-32 panel placed at the
				// same spot as the generic dialogue box near the end of the method. Each line is 8
				// units apart.
				if(GameManager.Instance.textDisplay){
					battleHexis.normal.textColor = Color.white;
					GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,104 * GameSize + dynamicY,126 * GameSize,32 * GameSize),hudElements[16]);
					GUI.Box(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], battleHexis);
					GUI.Box(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
					GUI.Box(new Rect(21 * GameSize + dynamicX, 125 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], battleHexis); 
					battleHexis.normal.textColor = Color.black;
				}
                break;
			case GAMESTATE.TITLE_MENU:
				// SelectX chooses the title subscreen. Value 0 is the main title menu and 2 is the
				// options screen. Value 1 draws nothing here; its dialogue box and yes/no bullets
				// are drawn near the end of the method.
				switch(SelectX){
                    case 0:
                        switch(GameManager.Instance.menuOption){
                            // A menuOption of -1 is the press-to-start prompt shown before the
                            // menu items appear. Nothing is drawn while
                            // GameManager.Instance.PRETITLE is set.
                            case -1:
                                // The integer part of Time.time is odd every other whole second.
                                // On those seconds the prompt is drawn in the special colour. On
                                // even seconds it uses whatever colour the style already holds, so
                                // the prompt blinks at a one-second rhythm.
                                if((int)Time.time%2 != 0){
                                    battleHexis.normal.textColor = new Color(0.0f,0.0f,1.0f - 0.01176471f);
                                }
                                // The title texts are drawn across the full 160-unit width with
                                // UpperCenter alignment, which centres them. Alignment goes back
                                // to UpperLeft right after.
                                battleHexis.alignment = TextAnchor.UpperCenter;
                                if(!GameManager.Instance.PRETITLE){
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,80 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(589),battleHexis);
                                }
                                battleHexis.alignment = TextAnchor.UpperLeft;
                                battleHexis.normal.textColor = Color.white;
                                break;
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                // menuOption values 0 to 3 are the main menu entries. Colour
                                // starts white so that only the entry matching menuOption turns
                                // red.
                                battleHexis.normal.textColor = Color.white;
                                if(SelectX == 0){
                                    battleHexis.alignment = TextAnchor.UpperCenter;
                                // With save data, three entries are drawn at rows 76, 86 and 96
                                // using texts 494, 495 and 496, and menuOption 0 to 2 selects
                                // them. Without save data only 495 and 496 are drawn, at rows 86
                                // and 96, and they take menuOption 0 and 1. The same text moves to
                                // a different index, so the input code must use the same mapping.
                                if(GameManager.Instance.gameData()){
                                    if(GameManager.Instance.menuOption == 0){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    // Each entry follows the same pattern: turn red if it is the
                                    // current option, draw the box, then reset to white. The reset
                                    // stops the highlight from spreading to the next entry.
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,76 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(494),battleHexis);
                                    battleHexis.normal.textColor = Color.white;
                                    if(GameManager.Instance.menuOption == 1){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,86 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(495),battleHexis);
                                    battleHexis.normal.textColor = Color.white;
                                    if(GameManager.Instance.menuOption == 2){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,96 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(496),battleHexis);
                                    battleHexis.normal.textColor = Color.white;
                                    if(GameManager.Instance.menuOption == 3){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    battleHexis.normal.textColor = Color.white;
                                }else{
                                    if(GameManager.Instance.menuOption == 0){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,86 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(495),battleHexis);
                                    battleHexis.normal.textColor = Color.white;
                                    if(GameManager.Instance.menuOption == 1){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    GUI.Box(new Rect(0 * GameSize + dynamicX,96 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(496),battleHexis);
                                    battleHexis.normal.textColor = Color.white;
                                    if(GameManager.Instance.menuOption == 2){
                                        battleHexis.normal.textColor = redColor;
                                    }
                                    battleHexis.normal.textColor = Color.white;
                                }
                                battleHexis.normal.textColor = Color.white;
                                    // Alignment goes back to UpperLeft here. Later blocks draw
                                    // left-aligned text without setting alignment themselves.
                                    battleHexis.alignment = TextAnchor.UpperLeft;
                                }
                                break;
                        }
                        break;
					// This options screen is repeated almost line for line as
					// GAMEMENUSTATE.OPTIONS in the pause menu. Any layout change here has to be
					// made in both places to keep them the same.
					case 2:
						battleHexis.normal.textColor = Color.white;
						// hudElements[17] is stretched into 1-unit lines. Four calls build a
						// rectangle outline from 8 to 155 across and 23 to 121 down. The same
						// technique draws every frame in this method.
						GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,23 * GameSize + dynamicY,147 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,23 * GameSize + dynamicY,1 * GameSize,98 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(154 * GameSize + dynamicX,23 * GameSize + dynamicY,1 * GameSize,98 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,120 * GameSize + dynamicY,147 * GameSize,1 * GameSize),hudElements[17]);

						// Each slider track is a pair of lines: a 47-unit line and a shorter
						// 43-unit line one unit below, inset by 2. The music and sound tracks sit
						// at rows 44 and 53. The third track at row 73 only exists in windowed
						// mode.
						GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,44 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,45 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,53 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,54 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
						if(!Screen.fullScreen){
							GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,73 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,74 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
						}

						//---HORIZONTAL SLIDERS---//
						for(int x = 0; x < 3; x++){
							switch(x){
								case 0:
									// The knob moves 4 units for every 10 points of volume from a
									// base of 102. A volume of 100 gives 102 + 10 * 4 = 142, and
									// the 7-unit knob then ends at 149, the right end of the
									// 47-unit track. A volume of 0 puts it at 102.
									GUI.DrawTexture(new Rect((102 + (SoundEngine.Instance.music_volume/10)*4) * GameSize + dynamicX,(43 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
									break;
								case 1:
									// The sound knob uses the same formula as the music knob, one
									// row lower. The row is 43 + x * 9 with x equal to 1, giving
									// 52.
									GUI.DrawTexture(new Rect((102 + (SoundEngine.Instance.sound_volume/10)*4) * GameSize + dynamicX,(43 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
									break;
								case 2:
									if(!Screen.fullScreen){
										// The windowed-only knob is placed by GameSize rather than
										// by a stored value, so it reflects the current scale.
										// GameSize 1 puts it at 102 and GameSize 4 at 132, 10
										// units per step.
										GUI.DrawTexture(new Rect((92.0f + (GameSize * 10)) * GameSize + dynamicX,(54 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
									}
									break;
							}
						}
						// Seven 6-by-6 bullets at rows 42 + 9x, from 42 to 96. Each one lines up
						// with a label below and with the cursor drawn at the bullet's row plus 2.
						for(int x = 0; x < 7; x++){
							GUI.DrawTexture(new Rect(13 * GameSize + dynamicX,(42 + x*9) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
						}

						// The labels fill the seven rows in order using texts 498 to 504, with 500
						// at row 60. Text 501 sits at row 69, next to the windowed-only slider.
						GUI.Box(new Rect(21 * GameSize + dynamicX,42 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(498), hexis);
						GUI.Box(new Rect(21 * GameSize + dynamicX,51 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(499), hexis);
						if(!Screen.fullScreen){
							GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
						}
						GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
						GUI.Box(new Rect(21 * GameSize + dynamicX,78 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(502), hexis);
						GUI.Box(new Rect(21 * GameSize + dynamicX,87 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(503), hexis);
						GUI.Box(new Rect(21 * GameSize + dynamicX,96 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(504), hexis);

						// Row 60 (text 500) is always drawn in dark grey. In full screen, text 501
						// at row 69 is also drawn in dark grey while the style still holds that
						// colour.
						hexis.normal.textColor = darkGray;
						GUI.Box(new Rect(21 * GameSize + dynamicX,60 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(500), hexis);
						if(Screen.fullScreen){
							GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
						}

						// The value column is centred in a 44-unit box starting at 102. Row 60
						// shows text 506 in full screen and 507 in windowed mode, in dark grey.
						hexis.alignment = TextAnchor.UpperCenter;
						hexis.normal.textColor = darkGray;
						if(Screen.fullScreen){
							GUI.Box(new Rect(102 * GameSize + dynamicX,60 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(506), hexis);
						}else{
							GUI.Box(new Rect(102 * GameSize + dynamicX,60 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(507), hexis);
						}
						// The remaining values are drawn in white.
						hexis.normal.textColor = Color.white;
						// A gameTextSpeed of 1 shows text 508 and 3 shows 509. Every other value,
						// including 2 or 0, falls to the default and shows 510.
						switch(GameManager.Instance.gameTextSpeed){
							case 1:
								GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(508), hexis);
								break;
							case 3:
								GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(509), hexis);
								break;
							default:
								GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(510), hexis);
								break;
						}
						// The animation row uses the same two texts as the full-screen row but
						// with the opposite test: animations off shows 507, otherwise 506.
						if(GameManager.Instance.gameAnimationsOff){
							GUI.Box(new Rect(102 * GameSize + dynamicX,87 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(507), hexis);
						}else{
							GUI.Box(new Rect(102 * GameSize + dynamicX,87 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(506), hexis);
						}
						// The last row always shows text 505. This is the row the cursor reaches
						// at menuOption 6.
						GUI.Box(new Rect(102 * GameSize + dynamicX,96 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(505), hexis);
						hexis.alignment = TextAnchor.UpperLeft;

						// menuOption 0 to 6 puts the 2-by-2 cursor inside the matching bullet: 44
						// + 9 * option, 2 units into the bullet. For example, option 3 lands at
						// row 71 inside the bullet at 69. Options 7 and 8 are the two buttons
						// below, so the cursor is hidden for them.
						if(GameManager.Instance.menuOption < 7){
							GUI.DrawTexture(new Rect(15 * GameSize + dynamicX,(44 + 9 * GameManager.Instance.menuOption) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
						}

						// Text 496 is the heading. It is the same text used for one title menu
						// entry and for one pause menu entry. The two buttons below (511 and 512)
						// turn red at menuOption 7 and 8.
						GUI.Box(new Rect(56 * GameSize + dynamicX,28 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(496), battleHexis);
						if(GameManager.Instance.menuOption == 7){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(62 * GameSize + dynamicX,110 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
						battleHexis.normal.textColor = Color.white;
						if(GameManager.Instance.menuOption == 8){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(109 * GameSize + dynamicX,110 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(512), battleHexis);
                        // Black is restored once the buttons are drawn. The states drawn after
                        // this one assume black unless they set their own colour.
                        battleHexis.normal.textColor = Color.black;
						break;
				}
				break;
			// The braces give this case its own scope, which keeps the name-entry locals out of
			// the rest of the switch.
			case GAMESTATE.CREATION: // Name Entry
			{
				// SelectX 0 and 2 are two name-entry pages with different headings (513 and 519)
				// and portraits (hudElements[18] and [33]). SelectX 1 is the two-choice page in
				// between.
				switch(SelectX){
					case 0:
						battleHexis.alignment = TextAnchor.UpperCenter;
						GUI.Box(new Rect(0 * GameSize + dynamicX,6 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(513),battleHexis);

						// The 48-unit portrait starts at 56, so it is centred on 80.
						// GameManager.Instance.tempName is drawn in the 41-unit box just above it
						// and shows the name as it is being typed.
						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,31 * GameSize + dynamicY,48 * GameSize,48 * GameSize), hudElements[18]);
						GUI.Box(new Rect(59 * GameSize + dynamicX,23 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.tempName, battleHexis);

						battleHexis.alignment = TextAnchor.UpperLeft;
					// letters is declared in this case. C# switch sections share one scope, so
					// case 2 below reuses the variable and only assigns it again.
					string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
						// Letters are split into rows: indices 0 to 9 go in row 0, 10 to 19 in row
						// 1, and 20 to 25 in row 2. x is 18 - 120 * row + 12 * index, which
						// restarts each row at 18. For example, K (index 10) lands at 18 in row 1,
						// and Z (index 25) at 78 in row 2.
						for(int x = 0; x < letters.Length; x++){
							int row = 0;
							if(x <= 9){
								row = 0;
							}else if(x <= 19){
								row = 1;
							}else{
								row = 2;
							}
							// menuOption 0 to 25 selects a letter and turns it red. The colour is
							// reset after each letter so only one is highlighted.
							if(GameManager.Instance.menuOption == x){
								battleHexis.normal.textColor = redColor;
							}
							GUI.Box(new Rect((18 - 120*row + x*12) * GameSize + dynamicX,(87 + row * 11) * GameSize + dynamicY,101 * GameSize,6 * GameSize), letters.Substring(x,1), battleHexis);
							battleHexis.normal.textColor = Color.white;
						}

						// The two buttons come after the letters: menuOption 26 highlights text
						// 514 and 27 highlights text 515. Both sit on row 120.
						if(GameManager.Instance.menuOption == 26){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(78 * GameSize + dynamicX,120 * GameSize + dynamicY,27 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(514), battleHexis);
						battleHexis.normal.textColor = Color.white;

						if(GameManager.Instance.menuOption == 27){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(112 * GameSize + dynamicX,120 * GameSize + dynamicY, 20 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(515), battleHexis);
						battleHexis.normal.textColor = Color.white;
						break;
					// This page shows two 32-by-32 portraits, hudElements[1] and [3], labelled 517
					// and 518. The skill page shows the same pairs again: [1] with 517 for
					// non-MAGE players and [3] with 518 for MAGE.
					case 1:
						GUI.Box(new Rect(30 * GameSize + dynamicX,6 * GameSize + dynamicY, 100 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(516), battleHexis);
						hexis.normal.textColor = Color.white;

						// hexis is made white and centred only for the two labels, then set back
						// to black and left-aligned.
						hexis.alignment = TextAnchor.UpperCenter;
						GUI.Box(new Rect(40 * GameSize + dynamicX,48 * GameSize + dynamicY, 32 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(517), hexis);
						GUI.Box(new Rect(88 * GameSize + dynamicX,48 * GameSize + dynamicY,32 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(518), hexis);
						hexis.normal.textColor = Color.black;
						hexis.alignment = TextAnchor.UpperLeft;

						GUI.DrawTexture(new Rect(40 * GameSize + dynamicX,56 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[1]);
						GUI.DrawTexture(new Rect(88 * GameSize + dynamicX,56 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[3]);

						GUI.DrawTexture(new Rect(53 * GameSize + dynamicX,90 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
						GUI.DrawTexture(new Rect(101 * GameSize + dynamicX,90 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);

						// The cursor x is 55 + 48 * menuOption. Option 0 gives 55, inside the
						// bullet at 53, and option 1 gives 103, inside the bullet at 101. Both
						// cursors sit 2 units into their bullets.
						GUI.DrawTexture(new Rect((55 + 48*GameManager.Instance.menuOption) * GameSize + dynamicX,92 * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
						break;
					// This page uses the same letter grid and button indices (26 and 27) as case
					// 0. Only the heading text and portrait differ, so changes to one grid should
					// also be made to the other.
					case 2:
						battleHexis.alignment = TextAnchor.UpperCenter;
						GUI.Box(new Rect(0 * GameSize + dynamicX,6 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(519),battleHexis);

						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,31 * GameSize + dynamicY,48 * GameSize,48 * GameSize), hudElements[33]);
						GUI.Box(new Rect(59 * GameSize + dynamicX,23 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.tempName, battleHexis);

						battleHexis.alignment = TextAnchor.UpperLeft;
						// This is the same letters variable declared in case 0. It is assigned
						// again rather than declared, because the whole switch block is one scope.
						letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
						for(int x = 0; x < letters.Length; x++){
							int row = 0;
							if(x <= 9){
								row = 0;
							}else if(x <= 19){
								row = 1;
							}else{
								row = 2;
							}
							if(GameManager.Instance.menuOption == x){
								battleHexis.normal.textColor = redColor;
							}
							GUI.Box(new Rect((18 - 120*row + x*12) * GameSize + dynamicX,(87 + row * 11) * GameSize + dynamicY,101 * GameSize,6 * GameSize), letters.Substring(x,1), battleHexis);
							battleHexis.normal.textColor = Color.white;
						}

						if(GameManager.Instance.menuOption == 26){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(78 * GameSize + dynamicX,120 * GameSize + dynamicY,27 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(514), battleHexis);
						battleHexis.normal.textColor = Color.white;

						if(GameManager.Instance.menuOption == 27){
							battleHexis.normal.textColor = redColor;
						}
						GUI.Box(new Rect(112 * GameSize + dynamicX,120 * GameSize + dynamicY, 20 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(515), battleHexis);
						battleHexis.normal.textColor = Color.white;
						break;
				}
				break;
			}
			// The MAP state shows either the full pause menu (while mainMenu.gamePause is set) or
			// the small top HUD.
			case GAMESTATE.MAP:
                if(mainMenu.gamePause){
                    //top menu section
                    GUI.DrawTexture(new Rect(-0.5f * GameSize + dynamicX,0 * GameSize + dynamicY,161 * GameSize,144 * GameSize),hudElements[16]);
                    // The left column is drawn for every menu page except OPTIONS. That page takes
                    // the whole area for its own frame.
                    if(mainMenu.menuState != GAMEMENUSTATE.OPTIONS){
						//normal rectangle
						battleHexis.normal.textColor = Color.white;
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,2 * GameSize + dynamicY,54 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,3 * GameSize + dynamicY,1 * GameSize,10 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,3 * GameSize + dynamicY,1 * GameSize,10 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,13 * GameSize + dynamicY,54 * GameSize,1 * GameSize),hudElements[17]);
						//map - level, gold
						battleHexis.alignment = TextAnchor.UpperRight;
						// The top box shows money with a G suffix. On the SKILL page it shows
						// "PTS. " followed by the player's unspent skill points instead.
						if(mainMenu.menuState != GAMEMENUSTATE.SKILL){
							GUI.Box(new Rect(9 * GameSize + dynamicX,5 * GameSize + dynamicY,41 * GameSize,6 * GameSize),GameManager.Instance.player.money + "G",battleHexis);
						}else{
							GUI.Box(new Rect(9 * GameSize + dynamicX,5 * GameSize + dynamicY,41 * GameSize,6 * GameSize),"PTS. " + GameManager.Instance.player.skillPoints,battleHexis);
						}
						battleHexis.alignment = TextAnchor.UpperLeft;

						//big rectangle
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,16 * GameSize + dynamicY,54 * GameSize,1 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,16 * GameSize + dynamicY,1 * GameSize,72 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,16 * GameSize + dynamicY,1 * GameSize,72 * GameSize),hudElements[17]);
						GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,87 * GameSize + dynamicY,54 * GameSize,1 * GameSize),hudElements[17]);
						// Seven bullets at rows 19 + 10x, one for each label below. The cursor and
						// the row markers drawn by the sub-pages sit 2 units inside these bullets.
						for(int x = 0; x < 7; x++){
							GUI.DrawTexture(new Rect(5 * GameSize + dynamicX,(19 + x*10) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
						}

						// The labels are fixed in this order: STATS, ITEMS, EQUIP, SKILL, then
						// texts 590, 496 and 591. The sub-pages mark their row at 21 + 10 * row:
						// STATS at 21, ITEMS at 31, EQUIP at 41 and SKILL at 51. Reordering the
						// labels means updating those markers too.
						GUI.Box (new Rect (13 * GameSize + dynamicX, 19 * GameSize + dynamicY, 34 * GameSize, 6 * GameSize), "STATS", battleHexis);
						GUI.Box (new Rect (13 * GameSize + dynamicX, 29 * GameSize + dynamicY, 34 * GameSize, 6 * GameSize), "ITEMS", battleHexis);
						GUI.Box (new Rect (13 * GameSize + dynamicX, 39 * GameSize + dynamicY, 34 * GameSize, 6 * GameSize), "EQUIP", battleHexis);
						GUI.Box (new Rect (13 * GameSize + dynamicX, 49 * GameSize + dynamicY, 34 * GameSize, 6 * GameSize), "SKILL", battleHexis);
						GUI.Box(new Rect (13 * GameSize + dynamicX,59 * GameSize + dynamicY,34 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(590), battleHexis);
						GUI.Box(new Rect (13 * GameSize + dynamicX,69 * GameSize + dynamicY,34 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(496), battleHexis);
						GUI.Box(new Rect (13 * GameSize + dynamicX,79 * GameSize + dynamicY,34 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(591), battleHexis);
					}
					//right-hand rectangles
					if(mainMenu.menuState != GAMEMENUSTATE.NEUTRAL && mainMenu.menuState != GAMEMENUSTATE.OPTIONS){
						// Pages other than SKILL, SPELLS and MONSTERSTONE get one tall right
						// frame, from column 76 to 157 and row 2 to 117.
						if(mainMenu.menuState != GAMEMENUSTATE.SKILL && mainMenu.menuState != GAMEMENUSTATE.SPELLS && mainMenu.menuState != GAMEMENUSTATE.MONSTERSTONE){
							GUI.DrawTexture(new Rect(76 * GameSize + dynamicX,2 * GameSize + dynamicY,81 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(76 * GameSize + dynamicX,3 * GameSize + dynamicY,1 * GameSize,114 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(156 * GameSize + dynamicX,3 * GameSize + dynamicY,1 * GameSize,114 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(76 * GameSize + dynamicX,116 * GameSize + dynamicY,81 * GameSize,1 * GameSize),hudElements[17]);
						}else if((mainMenu.menuState == GAMEMENUSTATE.SPELLS && !GameManager.Instance.player.USINGSPELL) || mainMenu.menuState == GAMEMENUSTATE.MONSTERSTONE){
							GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,2 * GameSize + dynamicY,80 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,2 * GameSize + dynamicY,1 * GameSize,74 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(156 * GameSize + dynamicX,2 * GameSize + dynamicY,1 * GameSize,74 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,75 * GameSize + dynamicY,80 * GameSize,1 * GameSize),hudElements[17]);
							// Each spell row is 10 units apart starting at row 16, with a bullet
							// at 80 and the name at 88. The loop runs once per spell, so an empty
							// spell list draws nothing.
							for(int x = 0; x < GameManager.Instance.player.team[0].getSpellCount(); x++){
								GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*10) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
								GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*10) * GameSize + dynamicY,65 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].getSpell(x).getName(), battleHexis);
							}
							// The cursor and description need a spell at menuOption. They are
							// skipped when the list is empty, so getSpell is never called with an
							// empty list.
							if(GameManager.Instance.player.team[0].getSpellCount() > 0){
								if(GameManager.Instance.textDisplay){
									// While a message is showing, the live cursor is replaced by
									// the static hudElements[17] marker at creationOption. That
									// marker keeps the chosen row visible.
									GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + GameManager.Instance.creationOption * 10) * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
								}else{
									GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + GameManager.Instance.menuOption * 10) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									// setSpellDesc returns three (start, length) pairs, one per
									// description line, for Substring. The pairs must stay inside
									// the description's length, or Substring throws
									// ArgumentOutOfRangeException.
									int[] spellDesc = setSpellDesc(GameManager.Instance.player.team[0].getSpell(GameManager.Instance.menuOption).ID);
									GUI.Box(new Rect(7 * GameSize + dynamicX,108 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].getSpell(GameManager.Instance.menuOption).description.Substring(spellDesc[0],spellDesc[1]), battleHexis);
									GUI.Box(new Rect(7 * GameSize + dynamicX,116 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].getSpell(GameManager.Instance.menuOption).description.Substring(spellDesc[2],spellDesc[3]), battleHexis);
									GUI.Box(new Rect(7 * GameSize + dynamicX,124 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].getSpell(GameManager.Instance.menuOption).description.Substring(spellDesc[4],spellDesc[5]), battleHexis);
								}
							}
							// The description frame (rows 104 to 142) is only drawn when no
							// message is showing. This keeps it from overlapping the dialogue box,
							// which uses that area.
							if(!GameManager.Instance.textDisplay){
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,104 * GameSize + dynamicY,154 * GameSize,1 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,105 * GameSize + dynamicY,1 * GameSize,36 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(156 * GameSize + dynamicX,105 * GameSize + dynamicY,1 * GameSize,36 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,154 * GameSize,1 * GameSize),hudElements[17]);
							}
						}
						// The lower right frame (rows 118 to 142) is used by every open page
						// except SPELLS, SKILL and MONSTERSTONE, which draw their own lower areas.
						if(mainMenu.menuState != GAMEMENUSTATE.SPELLS && mainMenu.menuState != GAMEMENUSTATE.SKILL && mainMenu.menuState != GAMEMENUSTATE.MONSTERSTONE){
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,118 * GameSize + dynamicY,154 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,119 * GameSize + dynamicY,1 * GameSize,22 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(156 * GameSize + dynamicX,119 * GameSize + dynamicY,1 * GameSize,22 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,154 * GameSize,1 * GameSize),hudElements[17]);
						}
					}
					// The body of the selected pause page is drawn last, on top of the frames
					// above.
					switch(mainMenu.menuState){
						case GAMEMENUSTATE.NEUTRAL:
							//small cursor
							if(!(GameManager.Instance.QUITPROMPT)){
								GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,(21 + 10 * GameManager.Instance.menuOption) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
							}else{
								GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,(21 + 10 * SelectZ) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
							}
							break;
						// The stats page: a 48-by-48 portrait, a strip of four covered cells, the
						// player's name and level, and seven stat rows.
						case GAMEMENUSTATE.STATS:
							// The static marker at row 21 shows that the first left entry (STATS)
							// is the open page.
							GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,21 * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), hudElements[17]);
							// An equippedSpell of 1 shows portrait hudElements[23]. Any other
							// value shows hudElements[18], the same portrait used on the first
							// name-entry page.
							if(GameManager.Instance.player.equippedSpell == 1){
								GUI.DrawTexture(new Rect(93 * GameSize + dynamicX,12 * GameSize + dynamicY,48 * GameSize,48 * GameSize), hudElements[23]);
							}else{
								GUI.DrawTexture(new Rect(93 * GameSize + dynamicX,12 * GameSize + dynamicY,48 * GameSize,48 * GameSize), hudElements[18]);
							}
							// hudElements[24] is drawn as a 69-by-16 strip, and four 16-unit cells
							// over it start at 4, 21, 38 and 55, 17 units apart. Each cell is
							// covered with the dark hudElements[16] square until its
							// getPuzzleArray flag is true. A cell shows only once its flag is set.
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,95 * GameSize + dynamicY,69 * GameSize,16 * GameSize), hudElements[24]);
							if(!mapEngine.Instance.getPuzzleArray(6)[6]){
								GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,95 * GameSize + dynamicY,16 * GameSize,16 * GameSize), hudElements[16]);
							}
							if(!mapEngine.Instance.getPuzzleArray(14)[14]){
								GUI.DrawTexture(new Rect(21 * GameSize + dynamicX,95 * GameSize + dynamicY,16 * GameSize,16 * GameSize), hudElements[16]);
							}
							if(!mapEngine.Instance.getPuzzleArray(23)[0]){
								GUI.DrawTexture(new Rect(38 * GameSize + dynamicX,95 * GameSize + dynamicY,16 * GameSize,16 * GameSize), hudElements[16]);
							}
							if(!mapEngine.Instance.getPuzzleArray(28)[7]){
								GUI.DrawTexture(new Rect(55 * GameSize + dynamicX,95 * GameSize + dynamicY,16 * GameSize,16 * GameSize), hudElements[16]);
							}
							// The three-letter labels map onto stat keys: SPA is S.ATT, SPD is
							// S.DEF and SPE is SPEED. Equipment and battle panels use the same
							// mapping, for example spdef is shown as SPD and speed as SPE.
							GUI.Box(new Rect(82 * GameSize + dynamicX,5 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.player.getName().ToUpper(), battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,61 * GameSize + dynamicY,13 * GameSize,6 * GameSize), "HP", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,69 * GameSize + dynamicY,13 * GameSize,6 * GameSize), "MP", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,77 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,85 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,93 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,101 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
							GUI.Box(new Rect(82 * GameSize + dynamicX,109 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
							// The values are right-aligned, so numbers of different lengths line
							// up on the right edge at 152. Alignment goes back to UpperLeft after
							// the last stat.
							battleHexis.alignment = TextAnchor.UpperRight;
							GUI.Box(new Rect(125 * GameSize + dynamicX,5 * GameSize + dynamicY,27 * GameSize,6 * GameSize), "L" + GameManager.Instance.player.team[0].level, battleHexis);
							// HP and MP are shown as current over maximum, for example "35/60".
							// The other stats show a single value.
							GUI.Box(new Rect(103 * GameSize + dynamicX,61 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["HP"] + "/" + GameManager.Instance.player.team[0].stats["MAX HP"], battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,69 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["MP"] + "/" + GameManager.Instance.player.team[0].stats["MAX MP"], battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,77 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["ATT"] + "", battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,85 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["DEF"] + "", battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,93 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["S.ATT"] + "", battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,101 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["S.DEF"] + "", battleHexis);
							GUI.Box(new Rect(103 * GameSize + dynamicX,109 * GameSize + dynamicY,49 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["SPEED"] + "", battleHexis);
							battleHexis.alignment = TextAnchor.UpperLeft;
							break;
						// The item page has four tabs chosen by SelectX: 0 keys, 1 items, 2
						// crafting materials and 3 weapons. Each tab lists entries 17 units apart,
						// starting at index SelectY.
						case GAMEMENUSTATE.ITEM:
							battleHexis.alignment = TextAnchor.UpperCenter;
							switch(SelectX){
								// The tab heading is centred. Alignment goes back to left right
								// after so that the list draws left-aligned.
								case 0:
									GUI.Box(new Rect(85 * GameSize + dynamicX,5 * GameSize + dynamicY,64 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(592), battleHexis);
									battleHexis.alignment = TextAnchor.UpperLeft;
									// Entries are drawn at index x + SelectY, so SelectY is the
									// scroll offset. The loop stops after drawing x = 5, so at
									// most six entries (x 0 to 5) show, ending at row 101 plus a
									// second line at 108.
									for(int x = 0; x < GameManager.Instance.player.getKeyCount(); x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
										// Each entry takes two lines. nameOne is at the row and
										// nameTwo is 7 units lower, indented by 7. This is why
										// rows are 17 units apart instead of 8.
										GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getKey(x+SelectY).nameOne(), battleHexis);
										GUI.Box(new Rect(95 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getKey(x+SelectY).nameTwo(), battleHexis);
										// For keys, an "E" in a fixed colour marks the one that
										// matches the equipped spell. The colour goes back to
										// white after each entry.
										battleHexis.normal.textColor = new Color(0.0f,0.34509805f,0.972549f);
										// Key ID 35 is marked when equippedSpell is 1, ID 36 when
										// it is 3, and ID 44 when it is 4. Other keys never get
										// the mark.
										switch(GameManager.Instance.player.getKey(x+SelectY).ID){
											case 35:
												if(GameManager.Instance.player.equippedSpell == 1){
													GUI.Box(new Rect(148 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), "E", battleHexis);
												}
												break;
											case 36:
												if(GameManager.Instance.player.equippedSpell == 3){
													GUI.Box(new Rect(148 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), "E", battleHexis);
												}
												break;
											case 44:
												if(GameManager.Instance.player.equippedSpell == 4){
													GUI.Box(new Rect(148 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), "E", battleHexis);
												}
												break;
										}
										battleHexis.normal.textColor = Color.white;
										if(x > 4){
											break;
										}
									}
									// The down arrow appears when there are entries below the six
									// shown, that is when SelectY + 6 is less than the count. For
									// example, with 8 keys it shows at SelectY 0 (5 < 7) and
									// disappears at SelectY 2 (7 < 7 is false), when entries 2 to
									// 7 fill the list.
									if(5 + SelectY < GameManager.Instance.player.getKeyCount() - 1){
										// (int)(Time.time * 5) changes every 0.2 seconds. Its
										// parity moves the arrow up and down by one unit so that
										// it bobs.
										if((int)(Time.time * 5)%2==0){
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,112 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
										}else{
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,111 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
										}
									}
									// The up arrow appears whenever the list is scrolled. Its
									// negative height draws the same arrow texture upside down,
									// spanning rows 12 to 16.
									if(SelectY > 0){
										if((int)(Time.time * 5)%2==0){
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,16 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
										}else{
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,17 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
										}
									}
									// The description shows only when the tab has entries and
									// SelectZ is -1, meaning no action row is open. Its index
									// menuOption + SelectY is the absolute position in the bag,
									// not the visible row.
									if(GameManager.Instance.player.getKeyCount() > 0 && SelectZ == -1){
										int[] keyDesc = setItemDescription(GameManager.Instance.player.getKey(GameManager.Instance.menuOption + SelectY).ID);
										// setItemDescription returns three (start, length) pairs
										// for Substring, as setSpellDesc does for spells. Keys and
										// items share this helper, so their IDs must match what it
										// expects.
										GUI.Box(new Rect(7 * GameSize + dynamicX,120 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getKey(GameManager.Instance.menuOption + SelectY).getDesc().Substring(keyDesc[0],keyDesc[1]), battleHexis);
										GUI.Box(new Rect(7 * GameSize + dynamicX,127 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getKey(GameManager.Instance.menuOption + SelectY).getDesc().Substring(keyDesc[2],keyDesc[3]), battleHexis);
										GUI.Box(new Rect(7 * GameSize + dynamicX,134 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getKey(GameManager.Instance.menuOption + SelectY).getDesc().Substring(keyDesc[4],keyDesc[5]), battleHexis);
									}
									break;
								// The item tab's heading is the literal "ITEM" rather than a text
								// ID. Entries come from getItemBag() instead of getKey().
								case 1:
									GUI.Box(new Rect(85 * GameSize + dynamicX,5 * GameSize + dynamicY,64 * GameSize,6 * GameSize), "ITEM", battleHexis);
									battleHexis.alignment = TextAnchor.UpperLeft;
									for(int x = 0; x < GameManager.Instance.player.getItemCount(); x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
										GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getItemBag()[x+SelectY].nameOne(), battleHexis);
										GUI.Box(new Rect(95 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getItemBag()[x+SelectY].nameTwo(), battleHexis);
										if(x > 4){
											break;
										}
									}
									// SelectZ 0 or higher opens an action row for the selected
									// item (texts 294, 293 and 511) under its name. It is hidden
									// while GameManager.Instance.USEITEM is set.
									if(SelectZ >= 0 && !GameManager.Instance.USEITEM){
										battleHexis.normal.textColor = Color.white;
										GUI.Box(new Rect(6 * GameSize + dynamicX,124 * GameSize + dynamicY,81 * GameSize,6 * GameSize), GameManager.Instance.player.getItemBag()[GameManager.Instance.menuOption + SelectY].getName(), battleHexis);
										// SelectZ picks which of the three actions is red. Each
										// case draws all three and resets to white after the red
										// one, so the colour never carries into the next draw.
										switch(SelectZ){
											case 0:
												battleHexis.normal.textColor = redColor;
												GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
												battleHexis.normal.textColor = Color.white;
												GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
												GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
												break;
											case 1:
												GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
												battleHexis.normal.textColor = redColor;
												GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
												battleHexis.normal.textColor = Color.white;
												GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
												break;
											case 2:
												GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
												GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
												battleHexis.normal.textColor = redColor;
												GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
												battleHexis.normal.textColor = Color.white;
												break;
										}
									}
									// These scroll arrows use the same rule as the key tab: the
									// down arrow appears when SelectY + 6 is less than the item
									// count, and the up arrow when SelectY is above 0.
									if(5 + SelectY < GameManager.Instance.player.getItemCount() - 1){
										if((int)(Time.time * 5)%2==0){
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,112 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
										}else{
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,111 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
										}
									}
									if(SelectY > 0){
										if((int)(Time.time * 5)%2==0){
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,16 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
										}else{
											GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,17 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
										}
									}
									// The description is shown only while the action row is closed
									// (SelectZ -1), because both use the bottom frame.
									if(GameManager.Instance.player.getItemCount() > 0 && SelectZ == -1){
										int[] itemDesc = setItemDescription(GameManager.Instance.player.getItem(GameManager.Instance.menuOption + SelectY).ID);
										GUI.Box(new Rect(7 * GameSize + dynamicX,120 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getItem(GameManager.Instance.menuOption + SelectY).getDesc().Substring(itemDesc[0],itemDesc[1]), battleHexis);
										GUI.Box(new Rect(7 * GameSize + dynamicX,127 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getItem(GameManager.Instance.menuOption + SelectY).getDesc().Substring(itemDesc[2],itemDesc[3]), battleHexis);
										GUI.Box(new Rect(7 * GameSize + dynamicX,134 * GameSize + dynamicY,146 * GameSize,6 * GameSize), GameManager.Instance.player.getItem(GameManager.Instance.menuOption + SelectY).getDesc().Substring(itemDesc[4],itemDesc[5]), battleHexis);
									}
									break;
								// The crafting tab draws its list from getCraftBag(). Here the
								// action row and scroll arrows are inside the row loop, so they
								// appear only when the bag has at least one entry.
								case 2:
									GUI.Box(new Rect(85 * GameSize + dynamicX,5 * GameSize + dynamicY,64 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(593), battleHexis);
									battleHexis.alignment = TextAnchor.UpperLeft;
									for(int x = 0; x < GameManager.Instance.player.getCraftCount(); x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
										GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getCraftBag()[x+SelectY].nameOne(), battleHexis);
										GUI.Box(new Rect(95 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getCraftBag()[x+SelectY].nameTwo(), battleHexis);
										if(x > 4){
											break;
										}
										// The action row reads menuOption + SelectY from the
										// crafting bag and uses the same three texts and x
										// positions as the item tab.
										if(SelectZ >= 0 && !GameManager.Instance.USEITEM){
											battleHexis.normal.textColor = Color.white;
											GUI.Box(new Rect(6 * GameSize + dynamicX,124 * GameSize + dynamicY,81 * GameSize,6 * GameSize), GameManager.Instance.player.getCraftBag()[GameManager.Instance.menuOption + SelectY].getName(), battleHexis);
											switch(SelectZ){
												case 0:
													battleHexis.normal.textColor = redColor;
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
													battleHexis.normal.textColor = Color.white;
													GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													break;
												case 1:
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
													battleHexis.normal.textColor = redColor;
													GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													battleHexis.normal.textColor = Color.white;
													GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													break;
												case 2:
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(294), battleHexis);
													GUI.Box(new Rect(43 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													battleHexis.normal.textColor = redColor;
													GUI.Box(new Rect(100 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													battleHexis.normal.textColor = Color.white;
													break;
											}
										}
										// The scroll arrows for crafting use the same conditions
										// as the other tabs, checked against getCraftCount().
										if(5 + SelectY < GameManager.Instance.player.getCraftCount() - 1){
											if((int)(Time.time * 5)%2==0){
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,112 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
											}else{
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,111 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
											}
										}
										if(SelectY > 0){
											if((int)(Time.time * 5)%2==0){
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,16 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
											}else{
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,17 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
											}
										}
									}
									break;
								// The weapon tab uses heading text 594, the same text as the
								// equipment list heading. Like crafting, its action row and arrows
								// are inside the row loop.
								case 3:
									GUI.Box(new Rect(85 * GameSize + dynamicX,5 * GameSize + dynamicY,64 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(594), battleHexis);
									battleHexis.alignment = TextAnchor.UpperLeft;
									for(int x = 0; x < GameManager.Instance.player.getWeaponCount(); x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
										GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getWeaponBag()[x+SelectY].nameOne(), battleHexis);
										GUI.Box(new Rect(95 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.player.getWeaponBag()[x+SelectY].nameTwo(), battleHexis);
										if(x > 4){
											break;
										}
										if(SelectZ >= 0 && !GameManager.Instance.USEITEM){
											battleHexis.normal.textColor = Color.white;
											// The action row heading joins nameOne and nameTwo
											// with a space, because the weapon name is split
											// across two lines in the list.
											GUI.Box(new Rect(6 * GameSize + dynamicX,124 * GameSize + dynamicY,81 * GameSize,6 * GameSize), GameManager.Instance.player.getWeaponBag()[GameManager.Instance.menuOption + SelectY].nameOne() + " " + GameManager.Instance.player.getWeaponBag()[GameManager.Instance.menuOption + SelectY].nameTwo(), battleHexis);
											switch(SelectZ){
												case 0:
													battleHexis.normal.textColor = redColor;
													// The weapon actions are "EQUIP", 293 and 511,
													// placed at 13, 56 and 113. These differ from the
													// 13, 43 and 100 used by the item and crafting tabs,
													// so each tab's positions are set separately.
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), "EQUIP", battleHexis);
													battleHexis.normal.textColor = Color.white;
													GUI.Box(new Rect(56 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													GUI.Box(new Rect(113 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													break;
												case 1:
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), "EQUIP", battleHexis);
													battleHexis.normal.textColor = redColor;
													GUI.Box(new Rect(56 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													battleHexis.normal.textColor = Color.white;
													GUI.Box(new Rect(113 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													break;
												case 2:
													GUI.Box(new Rect(13 * GameSize + dynamicX,133 * GameSize + dynamicY,21 * GameSize,6 * GameSize), "EQUIP", battleHexis);
													GUI.Box(new Rect(56 * GameSize + dynamicX,133 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(293), battleHexis);
													battleHexis.normal.textColor = redColor;
													GUI.Box(new Rect(113 * GameSize + dynamicX,133 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
													battleHexis.normal.textColor = Color.white;
													break;
											}
										}
										if(5 + SelectY < GameManager.Instance.player.getWeaponCount() - 1){
											if((int)(Time.time * 5)%2==0){
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,112 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
											}else{
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,111 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
											}
										}
										if(SelectY > 0){
											if((int)(Time.time * 5)%2==0){
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,16 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
											}else{
												GUI.DrawTexture(new Rect(148 * GameSize + dynamicX,17 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
											}
										}
									}
									break;
							}
							// The tab arrows hudElements[31] and [32] flank the heading. Every 0.2
							// seconds they step one unit inward (79 and 150) and back (78 and
							// 151), so they pulse toward each other.
							if((int)(Time.time * 5)%2==0){
								GUI.DrawTexture(new Rect(78 * GameSize + dynamicX,5 * GameSize + dynamicY,4 * GameSize,7 * GameSize), hudElements[31]);
								GUI.DrawTexture(new Rect(151 * GameSize + dynamicX,5 * GameSize + dynamicY,4 * GameSize,7 * GameSize), hudElements[32]);
							}else{
								GUI.DrawTexture(new Rect(79 * GameSize + dynamicX,5 * GameSize + dynamicY,4 * GameSize,7 * GameSize), hudElements[31]);
								GUI.DrawTexture(new Rect(150 * GameSize + dynamicX,5 * GameSize + dynamicY,4 * GameSize,7 * GameSize), hudElements[32]);
							}
							// The static marker at row 31 shows that the second left entry (ITEMS)
							// is the open page.
							GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,31 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
							// Without a yes/no prompt, the live cursor is at row 18 + 17 *
							// menuOption, but only if the current tab has entries. For example,
							// option 2 gives row 52, inside the bullet at 50.
							if(!GameManager.Instance.ynDisplay){
								if(SelectX == 0){
									if(GameManager.Instance.player.getKeyCount() > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									}
								}else if(SelectX == 1){
									if(GameManager.Instance.player.getItemCount() > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									}
								}else if(SelectX == 2){
									if(GameManager.Instance.player.getCraftCount() > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									}
								}else if(SelectX == 3 && GameManager.Instance.player.getWeaponCount() > 0){
									GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
								}
							}else{
								if(SelectX == 0){
									if(GameManager.Instance.player.getKeyCount() > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.creationOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
									}
								}else if(SelectX == 1){
									if(GameManager.Instance.player.getItemCount() > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.creationOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
									}
								}else if(SelectX == 2 && GameManager.Instance.player.getCraftCount() > 0){
									GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.creationOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
								}
							}
							break;
						// On the equipment page, SelectX 0 shows the four slots and what is
						// equipped in each. SelectX 1 to 5 browse
						// GameManager.Instance.filteredEquipBag.
						case GAMEMENUSTATE.EQUIP:
							// The static marker at row 41 shows that the third left entry (EQUIP)
							// is the open page.
							GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,41 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
							switch(SelectX){
								case 0:
									// The four slot bullets are at rows 5 + 29x: 5, 34, 63 and 92.
									// Slot names (595 to 598) sit beside them, and divider lines
									// at 31, 60 and 89 separate the slots.
									for(int x = 0; x < 4; x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(5 + 29 * x) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
									}
									GUI.Box(new Rect(88 * GameSize + dynamicX,5 * GameSize + dynamicY,60 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(595), battleHexis);
									GUI.Box(new Rect(88 * GameSize + dynamicX,34 * GameSize + dynamicY,60 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(596), battleHexis);
									GUI.Box(new Rect(88 * GameSize + dynamicX,63 * GameSize + dynamicY,60 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(597), battleHexis);
									GUI.Box(new Rect(88 * GameSize + dynamicX,92 * GameSize + dynamicY,60 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(598), battleHexis);
									GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,31 * GameSize + dynamicY,79 * GameSize,1 * GameSize), hudElements[17]);
									GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,60 * GameSize + dynamicY,79 * GameSize,1 * GameSize), hudElements[17]);
									GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,89 * GameSize + dynamicY,79 * GameSize,1 * GameSize), hudElements[17]);
									GUI.DrawTexture(new Rect(77 * GameSize + dynamicX,31 * GameSize + dynamicY,79 * GameSize,1 * GameSize), hudElements[17]);
									// The bottom frame heading shows the name of the item in the
									// selected slot, ending with a colon. Nothing is drawn there
									// for an empty slot.
									if(GameManager.Instance.player.getEquipped(GameManager.Instance.menuOption) != null){
										GUI.Box(new Rect(8 * GameSize + dynamicX,124 * GameSize + dynamicY,144 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(GameManager.Instance.menuOption).nameOne() + " " + GameManager.Instance.player.getEquipped(GameManager.Instance.menuOption).nameTwo() + ":", battleHexis);
									}
									// Each slot's equipped item is drawn right-aligned under the
									// slot name. nameOne is at x 82 and nameTwo one line down at
									// 89. Empty slots are skipped by the null checks.
									battleHexis.alignment = TextAnchor.UpperRight;
									if(GameManager.Instance.player.getEquipped(0) != null){
										GUI.Box(new Rect(82 * GameSize + dynamicX,15 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).nameOne(), battleHexis);
										GUI.Box(new Rect(89 * GameSize + dynamicX,23 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).nameTwo(), battleHexis);
									}
									if(GameManager.Instance.player.getEquipped(1) != null){
										GUI.Box(new Rect(82 * GameSize + dynamicX,44 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).nameOne(), battleHexis);
										GUI.Box(new Rect(89 * GameSize + dynamicX,52 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).nameTwo(), battleHexis);
									}
									if(GameManager.Instance.player.getEquipped(2) != null){
										GUI.Box(new Rect(82 * GameSize + dynamicX,73 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).nameOne(), battleHexis);
										GUI.Box(new Rect(89 * GameSize + dynamicX,81 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).nameTwo(), battleHexis);
									}
									if(GameManager.Instance.player.getEquipped(3) != null){
										GUI.Box(new Rect(82 * GameSize + dynamicX,102 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).nameOne(), battleHexis);
										GUI.Box(new Rect(89 * GameSize + dynamicX,110 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).nameTwo(), battleHexis);
									}
									battleHexis.alignment = TextAnchor.UpperLeft;
									// The bottom frame stats depend on the slot and the item ID.
									// Labels go at x 8, 59 and 110, and values at 30, 81 and 132.
									// ToString("000") pads values to three digits, so 7 shows as
									// "007", while 1234 keeps all four digits.
									switch(GameManager.Instance.menuOption){
										case 0:
											if(GameManager.Instance.player.getEquipped(0) != null){
												switch(GameManager.Instance.player.getEquipped(0).ID){
													// ID 13 shows three stats: HP, SPD (spdef) and DEF.
													// IDs 2 and 18 below show only HP and DEF. IDs that
													// are not listed show the name line only.
													case 13:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(110 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).spdef.ToString("000"), battleHexis);
														GUI.Box(new Rect(132 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).def.ToString("000"), battleHexis);
														break;
													case 2:
													case 18:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(0).def.ToString("000"), battleHexis);
														break;
												}
											}
											break;
										// Slot 1 items show attack-type stats chosen by ID. 0
										// shows ATT and SPA. 5 shows only SPA, and 6 only TRU. 7
										// shows SPA and EFF, 8 shows ATT and CRT, 12 shows ATT and
										// SPE, and 9 and 19 show ATT alone.
										case 1:
											if(GameManager.Instance.player.getEquipped(1) != null){
												switch(GameManager.Instance.player.getEquipped(1).ID){
													case 0:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).spatt.ToString("000"), battleHexis);
														break;
													case 5:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).spatt.ToString("000"), battleHexis);
														break;
													case 6:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "TRU", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).trueDamage.ToString("000"), battleHexis);
														break;
													case 7:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "EFF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).spatt.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).spellEffect.ToString("000"), battleHexis);
														break;
													case 8:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "CRT", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).critRate.ToString("000"), battleHexis);
														break;
													case 12:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).speed.ToString("000"), battleHexis);
														break;
													case 9:
													case 19:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(1).att.ToString("000"), battleHexis);
														break;
												}
											}
											break;
										// Slot 2 items: IDs 1, 4 and 11 show DEF and SHD. 10 shows
										// DEF, SPD and SHD. 14 and 17 show HP and SPD.
										case 2:
											if(GameManager.Instance.player.getEquipped(2) != null){
												switch(GameManager.Instance.player.getEquipped(2).ID){
													case 1:
													case 4:
													case 11:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SHD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).def.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).shieldRating.ToString("000"), battleHexis);
														break;
													case 10:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(110 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SHD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).def.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).spdef.ToString("000"), battleHexis);
														GUI.Box(new Rect(132 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).shieldRating.ToString("000"), battleHexis);
														break;
													case 14:
													case 17:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(2).spdef.ToString("000"), battleHexis);
														break;
												}
											}
											break;
										// Slot 3 items: IDs 3 and 16 show SPE and DEF, and 15
										// shows SPE and SPD.
										case 3:
											if(GameManager.Instance.player.getEquipped(3) != null){
												switch(GameManager.Instance.player.getEquipped(3).ID){
													case 3:
													case 16:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).speed.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).def.ToString("000"), battleHexis);
														break;
													case 15:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).speed.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.getEquipped(3).spdef.ToString("000"), battleHexis);
														break;
												}
											}
											break;
									}
									battleHexis.alignment = TextAnchor.UpperLeft;
									// The slot cursor is at row 7 + 29 * menuOption, 2 units into
									// each slot bullet. menuOption 3 gives row 94.
									GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(7 + 29 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								// In browse mode, SelectX 1 to 4 pick which slot's stat table to
								// use, with slot = SelectX - 1. SelectX 1 uses slot 0's ID table
								// and SelectX 4 uses slot 3's. SelectX 5 lists the bag but shows
								// no details.
								case 1:
								case 2:
								case 3:
								case 4:
								case 5:
									// The details read filteredEquipBag at menuOption + SelectY.
									// The Count check keeps an empty bag from being indexed.
									if(SelectX != 5 && GameManager.Instance.filteredEquipBag.Count > 0){
										GUI.Box(new Rect(8 * GameSize + dynamicX,124 * GameSize + dynamicY,144 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].nameOne() + " " + GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].nameTwo() + ":", battleHexis);
										switch(SelectX){
											case 1:
												// This table repeats the slot 0 table above, keyed
												// by the browsed item's ID instead of the equipped
												// one. The two tables must stay the same.
												switch(GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].ID){
													case 13:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(110 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spdef.ToString("000"), battleHexis);
														GUI.Box(new Rect(132 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].def.ToString("000"), battleHexis);
														break;
													case 2:
													case 18:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].def.ToString("000"), battleHexis);
														break;
												}
												break;
											case 2:
												// This table is the same as the slot 1 table above.
												switch(GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].ID){
													case 0:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spatt.ToString("000"), battleHexis);
														break;
													case 5:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spatt.ToString("000"), battleHexis);
														break;
													case 6:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "TRU", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].trueDamage.ToString("000"), battleHexis);
														break;
													case 7:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPA", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "EFF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spatt.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spellEffect.ToString("000"), battleHexis);
														break;
													case 8:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "CRT", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].critRate.ToString("000"), battleHexis);
														break;
													case 12:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].att.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].speed.ToString("000"), battleHexis);
														break;
													case 9:
													case 19:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "ATT", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].att.ToString("000"), battleHexis);
														break;
												}
												break;
											case 3:
												// This table is the same as the slot 2 table above.
												switch(GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].ID){
													case 1:
													case 4:
													case 11:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SHD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].def.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].shieldRating.ToString("000"), battleHexis);
														break;
													case 10:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(110 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SHD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].def.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spdef.ToString("000"), battleHexis);
														GUI.Box(new Rect(132 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].shieldRating.ToString("000"), battleHexis);
														break;
													case 14:
													case 17:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].maxhp.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spdef.ToString("000"), battleHexis);
														break;
												}
												break;
											case 4:
												// This table is the same as the slot 3 table above.
												switch(GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].ID){
													case 3:
													case 16:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "DEF", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].speed.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].def.ToString("000"), battleHexis);
														break;
													case 15:
														GUI.Box(new Rect(8 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPE", battleHexis);
														GUI.Box(new Rect(59 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "SPD", battleHexis);
														GUI.Box(new Rect(30 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].speed.ToString("000"), battleHexis);
														GUI.Box(new Rect(81 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[GameManager.Instance.menuOption + SelectY].spdef.ToString("000"), battleHexis);
														break;
												}
												break;
										}
									}
									GUI.Box(new Rect(85 * GameSize + dynamicX,5 * GameSize + dynamicY,64 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(594), battleHexis);
									battleHexis.alignment = TextAnchor.UpperLeft;
									// The filtered list follows the six-row, two-line layout of
									// the item tabs, with SelectY as the scroll offset. The
									// heading reuses text 594, the weapon tab heading.
									for(int x = 0; x < GameManager.Instance.filteredEquipBag.Count; x++){
										GUI.DrawTexture(new Rect(80 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
										GUI.Box(new Rect(88 * GameSize + dynamicX,(16 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[x+SelectY].nameOne(), battleHexis);
										GUI.Box(new Rect(95 * GameSize + dynamicX,(23 + x*17) * GameSize + dynamicY,55 * GameSize,6 * GameSize), GameManager.Instance.filteredEquipBag[x+SelectY].nameTwo(), battleHexis);
										if(x > 4){
											break;
										}
									}
									// The browse cursor is drawn only when the filtered bag has
									// entries, at row 18 + 17 * menuOption.
									if(GameManager.Instance.filteredEquipBag.Count > 0){
										GUI.DrawTexture(new Rect(82 * GameSize + dynamicX,(18 + 17 * GameManager.Instance.menuOption) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									}
									break;
							}
							break;
						// The skill page is a 2-by-2 grid of skill tracks. Each track has a
						// portrait, a gauge and stacked point blocks, and a detail frame below
						// lists the five unlocks of the selected track.
						case GAMEMENUSTATE.SKILL:
							// The static marker at row 51 shows that the fourth left entry (SKILL)
							// is the open page.
							GUI.DrawTexture(new Rect(7 * GameSize + dynamicX,51 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
							// menuOption picks a grid corner. 0 is top-left (69,5) and 1 is
							// top-right (112,5). 2 is bottom-left (69,48) and 3 is bottom-right
							// (112,48). Each cursor sits 2 units into the corner's bullet.
							switch(GameManager.Instance.menuOption){
								case 0:
									GUI.DrawTexture(new Rect(69 * GameSize + dynamicX,5 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 1:
									GUI.DrawTexture(new Rect(112 * GameSize + dynamicX,5 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 2:
									GUI.DrawTexture(new Rect(69 * GameSize + dynamicX,48 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 3:
									GUI.DrawTexture(new Rect(112 * GameSize + dynamicX,48 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
							}
							GUI.DrawTexture(new Rect(67 * GameSize + dynamicX,3 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(110 * GameSize + dynamicX,3 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(67 * GameSize + dynamicX,46 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(110 * GameSize + dynamicX,46 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							// Three corners have fixed right-aligned labels. The top-left label
							// depends on the player's class and is drawn further down.
							hexis.alignment = TextAnchor.UpperRight;
							GUI.Box(new Rect(117 * GameSize + dynamicX,3 * GameSize + dynamicY,32 * GameSize,6 * GameSize), "SAINT", hexis);
							GUI.Box(new Rect(74 * GameSize + dynamicX,46 * GameSize + dynamicY,32 * GameSize,6 * GameSize), "SENTRY", hexis);
							GUI.Box(new Rect(117 * GameSize + dynamicX,46 * GameSize + dynamicY,32 * GameSize,6 * GameSize), "ROGUE", hexis);
							hexis.alignment = TextAnchor.UpperLeft;
							// Skill value index x is placed on the grid as follows. 0 goes
							// top-left at (68,37) and 2 goes top-right at (111,37). 1 goes
							// bottom-left at (68,80) and 3 goes bottom-right at (111,80). The
							// detail switch below uses the same crossed mapping: menuOption 1
							// reads value 2, and menuOption 2 reads value 1.
							for(int x = 0; x < 4; x++){
								int barX = 0;
								int barY = 0;
								switch(x){
									case 0:
										barX = 68;
										barY = 37;
										break;
									case 2:
										barX = 111;
										barY = 37;
										break;
									case 1:
										barX = 68;
										barY = 80;
										break;
									case 3:
										barX = 111;
										barY = 80;
										break;
								}
								// Each skill point adds one 5-by-4 block, stacked upward 5 units
								// at a time from barY. For example, a value of 3 at the top-left
								// track draws blocks at rows 37, 32 and 27, inside the gauge that
								// spans rows 11 to 43.
								for(int y = 0; y < GameManager.Instance.player.getSkillValues()[x]; y++){
									GUI.DrawTexture(new Rect(barX * GameSize + dynamicX,(barY - y*5) * GameSize + dynamicY,5 * GameSize,4 * GameSize), hudElements[17]);
								}
							}
							// hudElements[6] is an 8-by-32 gauge drawn after the blocks, so it
							// paints over them.
							GUI.DrawTexture(new Rect(66 * GameSize + dynamicX,11 * GameSize + dynamicY,8 * GameSize,32 * GameSize), hudElements[6]);
							GUI.DrawTexture(new Rect(109 * GameSize + dynamicX,11 * GameSize + dynamicY,8 * GameSize,32 * GameSize), hudElements[6]);
							GUI.DrawTexture(new Rect(66 * GameSize + dynamicX,54 * GameSize + dynamicY,8 * GameSize,32 * GameSize), hudElements[6]);
							GUI.DrawTexture(new Rect(109 * GameSize + dynamicX,54 * GameSize + dynamicY,8 * GameSize,32 * GameSize), hudElements[6]);
							// The top-left track shows the class choice from name entry again.
							// MAGE players get text 518 with portrait hudElements[3], and everyone
							// else gets 517 with hudElements[1].
							if(GameManager.Instance.player.playerClass != PlayerManager.CLASS.MAGE){
								GUI.Box(new Rect(74 * GameSize + dynamicX,3 * GameSize + dynamicY,32 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(517), hexis);
								GUI.DrawTexture(new Rect(74 * GameSize + dynamicX,11 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[1]);
							}else{
								GUI.Box(new Rect(74 * GameSize + dynamicX,3 * GameSize + dynamicY,32 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(518), hexis);
								GUI.DrawTexture(new Rect(74 * GameSize + dynamicX,11 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[3]);
							}
							GUI.DrawTexture(new Rect(117 * GameSize + dynamicX,11 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[2]);
							GUI.DrawTexture(new Rect(74 * GameSize + dynamicX,54 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[4]);
							GUI.DrawTexture(new Rect(117 * GameSize + dynamicX,54 * GameSize + dynamicY,32 * GameSize,32 * GameSize), hudElements[5]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,88 * GameSize + dynamicY,154 * GameSize,1 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,88 * GameSize + dynamicY,1 * GameSize,54 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(156 * GameSize + dynamicX,88 * GameSize + dynamicY,1 * GameSize,54 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,154 * GameSize,1 * GameSize), hudElements[17]);
							// Text 599 is the heading of the detail frame. The five detail lines
							// below sit at rows 101 + 8y.
							GUI.Box(new Rect(7 * GameSize + dynamicX,91 * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(599), hexis);
							// Detail text IDs start at 107 with a per-track offset. Top-left uses
							// 0, or 5 for MAGE. Top-right uses 15, bottom-left 10 and bottom-right
							// 20. Each track covers five consecutive IDs.
							switch(GameManager.Instance.menuOption){
								case 0:
								{
									// MAGE players read IDs 112 to 116 instead of 107 to 111, so
									// each class has its own five unlock lines on the same track.
									int classOffset = 0;
									if(GameManager.Instance.player.playerClass == PlayerManager.CLASS.MAGE){
										classOffset = 5;
									}
									for(int y = 0; y < 5; y++){
										// Lines below the track's value are white and the rest are
										// dark grey. For example, a value of 2 shows the first two
										// lines white and the last three grey.
										if(y >= GameManager.Instance.player.getSkillValues()[0]){
											hexis.normal.textColor = darkGray;
										}else{
											hexis.normal.textColor = Color.white;
										}
										GUI.Box(new Rect(7 * GameSize + dynamicX,(101 + y*8) * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(107 + y + classOffset), hexis);
									}
									hexis.normal.textColor = Color.white;
									break;
								}
								// The top-right corner reads skill value index 2 and text IDs 122
								// to 126. This matches its bar position above.
								case 1:
									for(int y = 0; y < 5; y++){
										if(y >= GameManager.Instance.player.getSkillValues()[2]){
											hexis.normal.textColor = darkGray;
										}else{
											hexis.normal.textColor = Color.white;
										}
										GUI.Box(new Rect(7 * GameSize + dynamicX,(101 + y*8) * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(107 + y + 15), hexis);
									}
									hexis.normal.textColor = Color.white;
									break;
								// The bottom-left corner reads skill value index 1 and text IDs
								// 117 to 121.
								case 2:
									for(int y = 0; y < 5; y++){
										if(y >= GameManager.Instance.player.getSkillValues()[1]){
											hexis.normal.textColor = darkGray;
										}else{
											hexis.normal.textColor = Color.white;
										}
										GUI.Box(new Rect(7 * GameSize + dynamicX,(101 + y*8) * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(107 + y + 10), hexis);
									}
									hexis.normal.textColor = Color.white;
									break;
								// The bottom-right corner reads skill value index 3 and text IDs
								// 127 to 131.
								case 3:
									for(int y = 0; y < 5; y++){
										if(y >= GameManager.Instance.player.getSkillValues()[3]){
											hexis.normal.textColor = darkGray;
										}else{
											hexis.normal.textColor = Color.white;
										}
										GUI.Box(new Rect(7 * GameSize + dynamicX,(101 + y*8) * GameSize + dynamicY,63 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(107 + y + 20), hexis);
									}
									hexis.normal.textColor = Color.white;
									break;
							}
							break;
						// The braces scope mapIndex to this case. The page shows which map the
						// highlighted menu entry stands for.
						case GAMEMENUSTATE.WARPFLUTE:
						{
							battleHexis.normal.textColor = Color.white;
							int mapIndex = -1;
							// menuOption 0 to 7 map to map indices 2, 9, 5, 7, 13, 16, 21 and 29.
							// Any other option keeps -1, and nothing is drawn.
							switch(GameManager.Instance.menuOption){
								case 0:
									mapIndex = 2;
									break;
								case 1:
									mapIndex = 9;
									break;
								case 2:
									mapIndex = 5;
									break;
								case 3:
									mapIndex = 7;
									break;
								case 4:
									mapIndex = 13;
									break;
								case 5:
									mapIndex = 16;
									break;
								case 6:
									mapIndex = 21;
									break;
								case 7:
									mapIndex = 29;
									break;
							}
							// Text 600 and the map's name are drawn in the bottom frame only when
							// a valid map is selected and no yes/no prompt covers that area.
							if(mapIndex != -1 && !GameManager.Instance.ynDisplay){
								battleHexis.normal.textColor = Color.white;
								GUI.Box(new Rect(21 * GameSize + dynamicX,124 * GameSize + dynamicY,118 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(600), battleHexis);
								GUI.Box(new Rect(21 * GameSize + dynamicX,133 * GameSize + dynamicY,118 * GameSize,6 * GameSize), mapEngine.Instance.getMapName(mapIndex), battleHexis);
								battleHexis.normal.textColor = Color.black;
							}
							break;
						}
						// This page repeats the title options screen: same rows, sliders, cursor
						// and buttons. The pause backdrop is already drawn, and the left column is
						// skipped for this state.
						case GAMEMENUSTATE.OPTIONS:
							battleHexis.normal.textColor = Color.white;
							GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,23 * GameSize + dynamicY,147 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,23 * GameSize + dynamicY,1 * GameSize,98 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(154 * GameSize + dynamicX,23 * GameSize + dynamicY,1 * GameSize,98 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,120 * GameSize + dynamicY,147 * GameSize,1 * GameSize),hudElements[17]);

							GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,44 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,45 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,53 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
							GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,54 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
							if(!Screen.fullScreen){
								GUI.DrawTexture(new Rect(102 * GameSize + dynamicX,73 * GameSize + dynamicY,47 * GameSize,1 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,74 * GameSize + dynamicY,43 * GameSize,1 * GameSize),hudElements[17]);
							}

							//---HORIZONTAL SLIDERS---//
							for(int x = 0; x < 3; x++){
								switch(x){
									case 0:
										// The knob moves 4 units for every 10 points of music
										// volume, as on the title options screen. A volume of 50
										// gives 102 + 20 = 122.
										GUI.DrawTexture(new Rect((102 + (SoundEngine.Instance.music_volume/10)*4) * GameSize + dynamicX,(43 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
										break;
									case 1:
										GUI.DrawTexture(new Rect((102 + (SoundEngine.Instance.sound_volume/10)*4) * GameSize + dynamicX,(43 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
										break;
									case 2:
										if(!Screen.fullScreen){
											// The windowed-only knob is again placed from
											// GameSize, 92 + 10 * GameSize.
											GUI.DrawTexture(new Rect((92.0f + (GameSize * 10)) * GameSize + dynamicX,(54 + x * 9) * GameSize + dynamicY, 7 * GameSize, 4 * GameSize), hudElements[25]);
										}
										break;
								}
							}
							for(int x = 0; x < 7; x++){
								GUI.DrawTexture(new Rect(13 * GameSize + dynamicX,(42 + x*9) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
							}

							GUI.Box(new Rect(21 * GameSize + dynamicX,42 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(498), hexis);
							GUI.Box(new Rect(21 * GameSize + dynamicX,51 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(499), hexis);
							if(!Screen.fullScreen){
								GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
							}
							GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
							GUI.Box(new Rect(21 * GameSize + dynamicX,78 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(502), hexis);
							GUI.Box(new Rect(21 * GameSize + dynamicX,87 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(503), hexis);
							GUI.Box(new Rect(21 * GameSize + dynamicX,96 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(504), hexis);

							hexis.normal.textColor = darkGray;
							GUI.Box(new Rect(21 * GameSize + dynamicX,60 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(500), hexis);
							if(Screen.fullScreen){
								GUI.Box(new Rect(21 * GameSize + dynamicX,69 * GameSize + dynamicY,76 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(501), hexis);
							}

							hexis.alignment = TextAnchor.UpperCenter;
							hexis.normal.textColor = darkGray;
							if(Screen.fullScreen){
								GUI.Box(new Rect(102 * GameSize + dynamicX,60 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(506), hexis);
							}else{
								GUI.Box(new Rect(102 * GameSize + dynamicX,60 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(507), hexis);
							}
							hexis.normal.textColor = Color.white;
							switch(GameManager.Instance.gameTextSpeed){
								case 1:
									GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(508), hexis);
									break;
								case 3:
									GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(509), hexis);
									break;
								default:
									GUI.Box(new Rect(102 * GameSize + dynamicX,78 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(510), hexis);
									break;
							}
							if(GameManager.Instance.gameAnimationsOff){
								GUI.Box(new Rect(102 * GameSize + dynamicX,87 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(507), hexis);
							}else{
								GUI.Box(new Rect(102 * GameSize + dynamicX,87 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(506), hexis);
							}
							GUI.Box(new Rect(102 * GameSize + dynamicX,96 * GameSize + dynamicY,44 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(505), hexis);
							hexis.alignment = TextAnchor.UpperLeft;

							// The cursor rules match the title options screen: menuOption 0 to 6
							// are rows, and 7 and 8 are the buttons.
							if(GameManager.Instance.menuOption < 7){
								GUI.DrawTexture(new Rect(15 * GameSize + dynamicX,(44 + 9 * GameManager.Instance.menuOption) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
							}

							GUI.Box(new Rect(56 * GameSize + dynamicX,28 * GameSize + dynamicY,48 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(496), battleHexis);
							if(GameManager.Instance.menuOption == 7){
								battleHexis.normal.textColor = redColor;
							}
							GUI.Box(new Rect(62 * GameSize + dynamicX,110 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(511), battleHexis);
							battleHexis.normal.textColor = Color.white;
							if(GameManager.Instance.menuOption == 8){
								battleHexis.normal.textColor = redColor;
							}
							GUI.Box(new Rect(109 * GameSize + dynamicX,110 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(512), battleHexis);
							// Black is restored for the blocks drawn after the pause menu.
							battleHexis.normal.textColor = Color.black;
							break;
					}
                }else{
					//map HUD
					GUI.DrawTexture(new Rect(-0.5f * GameSize + dynamicX, -16 * GameSize + dynamicY, 161 * GameSize, 32 * GameSize),hudElements[16]);
					// The strip drawn just above starts 16 units above the top and is 32 tall, so
					// only its lower 16 units show. That gives a dark band from row 0 to 16 behind
					// this HUD.
					battleHexis.normal.textColor = Color.white;
					GUI.Box(new Rect(3 * GameSize + dynamicX,1 * GameSize + dynamicY, 41 * GameSize, 6 * GameSize), GameManager.Instance.player.getName().ToUpper(), battleHexis);
					battleHexis.alignment = TextAnchor.UpperRight;
					// Level, HP and MP are right-aligned. The HP and MP numbers end just before x
					// 32 and x 67.
					GUI.Box(new Rect(48 * GameSize + dynamicX,1 * GameSize + dynamicY, 27 * GameSize, 6 * GameSize), "L" + GameManager.Instance.player.team[0].level, battleHexis);
					GUI.Box(new Rect(12 * GameSize + dynamicX, 9 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["HP"] +"", battleHexis);
					GUI.Box(new Rect(47 * GameSize + dynamicX, 9 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["MP"] +"", battleHexis);
					// equippedSpell picks an 18-by-16 cell from the hudElements[14] sheet. 0 uses
					// (18,32), 1 uses (36,32), 2 uses (36,16), 3 uses (18,16), 4 uses (0,16), and
					// any other value uses (0,32). The shop innkeeper HUD repeats this table.
					switch(GameManager.Instance.player.equippedSpell){
						case 0:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(18f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
						case 1:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(36f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
						case 2:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(36f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
						case 3:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(18f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
						case 4:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(0f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
						default:
							GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(0f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
							break;
					}
					// Short status text goes at (123,9) and its 8-by-8 icon at (145,8), at the
					// right end of the HUD band.
					int statusX = 123;
					int statusY = 9;
					int statusIconX = 145;
					int statusIconY = 8;
					// Each listed status gets its own text colour, three-letter code and icon,
					// hudElements[26] to [30]. Any other status, including OUT here, draws
					// nothing, and each case resets to black after use.
					switch(GameManager.Instance.player.team[0].hardStatus){
						case status.ASLEEP:
							battleHexis.normal.textColor = new Color(0.59607846f,0.47058824f,0.972549f);
							GUI.Box(new Rect(statusX * GameSize + dynamicX, statusY * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), "SLP",battleHexis);
							GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[30]);
							battleHexis.normal.textColor = Color.black;
							break;
						case status.BURNED:
							battleHexis.normal.textColor = new Color(0.972549f,0.47058824f,0.34509805f);
							GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"BRN",battleHexis);
							GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[26]);
							battleHexis.normal.textColor = Color.black;
							break;
						case status.FROZEN:
							battleHexis.normal.textColor = new Color(0.23529412f,0.7372549f,0.9882353f);
							GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"FRZ",battleHexis);
							GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[27]);
							battleHexis.normal.textColor = Color.black;
							break;
						case status.PARALYZED:
							battleHexis.normal.textColor = new Color(0.972549f,0.72156864f,0);
							GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PRZ",battleHexis);
							GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[28]);
							battleHexis.normal.textColor = Color.black;
							break;
						case status.POISONED:
							battleHexis.normal.textColor = new Color(0.40784314f,0.26666668f,0.9882353f);
							GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PSN",battleHexis);
							GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[29]);
							battleHexis.normal.textColor = Color.black;
							break;
					}
					battleHexis.alignment = TextAnchor.UpperLeft;
					battleHexis.normal.textColor = Color.black;
					// The icons hudElements[20] and [21] sit just left of the HP and MP numbers
					// drawn above.
					GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,9 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[20]);
					GUI.DrawTexture(new Rect(38 * GameSize + dynamicX,9 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[21]);

					// While showSkill is set, the banner first draws the whole hudElements[15]
					// texture. Then it draws over it one 40-by-6 strip, with skillFlick choosing
					// the row: UV y = skillFlick * 6 / height. For example, skillFlick 2 starts 12
					// pixels up from the texture's bottom.
					if(showSkill){
						GUI.DrawTexture(new Rect(117 * GameSize + dynamicX,1 * GameSize + dynamicY,40 * GameSize,6 * GameSize), hudElements[15]);
						GUI.DrawTextureWithTexCoords(new Rect(117 * GameSize + dynamicX,1 * GameSize + dynamicY,40 * GameSize,6 * GameSize),hudElements[15],new Rect(0,skillFlick*6f/hudElements[15].height, 40f/hudElements[15].width, 6f/hudElements[15].height));
					}
				}
				break;
			// The battle screen draws, in order: an optional stats comparison, a combo animation,
			// the message text, the player's box, the command menus and the enemy's HP bar.
			case GAMESTATE.BATTLE:
				// The comparison panel lists the first enemy's stats in the column at 68 and the
				// player's at 99, with ">" between them at 92. Both columns show MAX HP and MAX
				// MP, not current values.
				if(SHOWSTATS){
					GUI.DrawTexture(new Rect(36 * GameSize + dynamicX,28 * GameSize + dynamicY,88 * GameSize,71 * GameSize),hudElements[16]);

					// Lines at rows 29, 38 and 97 with sides at 37 and 122 frame the panel, and
					// the row-38 line separates the "STATS" heading.
					GUI.DrawTexture(new Rect(37 * GameSize + dynamicX,29 * GameSize + dynamicY,86 * GameSize,1 * GameSize), hudElements[17]);
					GUI.DrawTexture(new Rect(37 * GameSize + dynamicX,38 * GameSize + dynamicY,86 * GameSize,1 * GameSize),hudElements[17]);
					GUI.DrawTexture(new Rect(37 * GameSize + dynamicX,97 * GameSize + dynamicY,86 * GameSize,1 * GameSize), hudElements[17]);
					GUI.DrawTexture(new Rect(37 * GameSize + dynamicX,29 * GameSize + dynamicY,1 * GameSize,69 * GameSize), hudElements[17]);
					GUI.DrawTexture(new Rect(122 * GameSize + dynamicX,29 * GameSize + dynamicY,1 * GameSize,69 * GameSize), hudElements[17]);

					battleHexis.normal.textColor = Color.white;

					GUI.Box(new Rect(63 * GameSize + dynamicX,31 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "STATS", battleHexis);

					GUI.Box(new Rect(41 * GameSize + dynamicX,41 * GameSize + dynamicY,20 * GameSize,6 * GameSize), "HP", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,49 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "MP", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,57 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "ATT", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,65 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "DEF", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,73 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "SPA", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,81 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "SPD", battleHexis);
					GUI.Box(new Rect(41 * GameSize + dynamicX,89 * GameSize + dynamicY,34 * GameSize,6 * GameSize), "SPE", battleHexis);

					battleHexis.alignment = TextAnchor.UpperRight;
					GUI.Box(new Rect(68 * GameSize + dynamicX,41 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["MAX HP"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,49 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["MAX MP"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,57 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["ATT"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,65 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["DEF"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,73 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["S.ATT"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,81 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["S.DEF"] + "", battleHexis);
					GUI.Box(new Rect(68 * GameSize + dynamicX,89 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.cpuTeam[0].stats["SPEED"] + "", battleHexis);

					GUI.Box(new Rect(99 * GameSize + dynamicX,41 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["MAX HP"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,49 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["MAX MP"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,57 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["ATT"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,65 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["DEF"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,73 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["S.ATT"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,81 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["S.DEF"] + "", battleHexis);
					GUI.Box(new Rect(99 * GameSize + dynamicX,89 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.player.team[0].stats["SPEED"] + "", battleHexis);
					battleHexis.alignment = TextAnchor.UpperLeft;

					GUI.Box(new Rect(92 * GameSize + dynamicX,41 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,49 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,57 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,65 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,73 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,81 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					GUI.Box(new Rect(92 * GameSize + dynamicX,89 * GameSize + dynamicY,3 * GameSize,6 * GameSize), ">", battleHexis);
					battleHexis.normal.textColor = Color.black;
				}
				// During a combo attack, hudElements[11] alternates between two 41-by-40 frames,
				// at x 0 and x 41 in the texture. (int)(Time.time * 10) changes every 0.1 seconds,
				// so the frames swap at that rate.
				if(battleEngine.Instance.COMBOATTACK){
					print(Time.time);
					if((int)(Time.time * 10)%2==0){
						GUI.DrawTextureWithTexCoords(new Rect(59 * GameSize + dynamicX,104 * GameSize + dynamicY,41 * GameSize,40 * GameSize),hudElements[11], new Rect(0f/hudElements[11].width,0f/hudElements[11].height,41f/hudElements[11].width,40f/hudElements[11].height));
					}else{
						GUI.DrawTextureWithTexCoords(new Rect(59 * GameSize + dynamicX,104 * GameSize + dynamicY,41 * GameSize,40 * GameSize),hudElements[11], new Rect(41f/hudElements[11].width,0f/hudElements[11].height,41f/hudElements[11].width,40f/hudElements[11].height));
					}
				}
				// textFade picks the text colour: 0 white, 1 light grey, 2 dark grey. Any other
				// value keeps the current colour. The first line always goes at the top.
				if(GameManager.Instance.textDisplay){
					switch(textFade){
						case 0:
							battleHexis.normal.textColor = Color.white;
							break;
						case 1:
							battleHexis.normal.textColor = lightGray;
							break;
						case 2:
							battleHexis.normal.textColor = darkGray;
							break;
					}
					GUI.Box(new Rect(28 * GameSize + dynamicX, 4 * GameSize + dynamicY, 104 * GameSize, 6 * GameSize), textLines[0], battleHexis);
					if(!GameManager.Instance.ynDisplay){
                        GUI.Box(new Rect(28 * GameSize + dynamicX, 14 * GameSize + dynamicY, 104 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
                        GUI.Box(new Rect(28 * GameSize + dynamicX, 26 * GameSize + dynamicY, 104 * GameSize, 6 * GameSize), textLines[2], battleHexis); 
					}else{
                        GUI.Box(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
                        GUI.Box(new Rect(21 * GameSize + dynamicX, 125 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], battleHexis); 
					}
					battleHexis.normal.textColor = Color.black;
				}
				// The player's box spans columns 107 to 157 and rows 116 to 142. The experience
				// bar is drawn one line above it at row 114, expBar units wide.
				GUI.DrawTexture(new Rect(107*GameSize + dynamicX,116 * GameSize + dynamicY,50 * GameSize,1 * GameSize),hudElements[17]);
				GUI.DrawTexture(new Rect(107*GameSize + dynamicX,116 * GameSize + dynamicY,1 * GameSize,26 * GameSize),hudElements[17]);
				GUI.DrawTexture(new Rect(156*GameSize + dynamicX,116 * GameSize + dynamicY,1 * GameSize,26 * GameSize),hudElements[17]);
				GUI.DrawTexture(new Rect(107*GameSize + dynamicX,141 * GameSize + dynamicY,50 * GameSize,1 * GameSize),hudElements[17]);

				GUI.DrawTexture(new Rect(107*GameSize + dynamicX,114 * GameSize + dynamicY,expBar * GameSize,1 * GameSize), hudElements[12]);

				// The battle status list matches the map HUD's, moved to (128,106) and (149,105).
				// OUT is added here with white text and no icon.
				switch(GameManager.Instance.player.team[0].hardStatus){
					case status.ASLEEP:
						battleHexis.normal.textColor = new Color(0.59607846f,0.47058824f,0.972549f);
                    
						GUI.Box(new Rect(128 * GameSize + dynamicX, 106 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), "SLP", battleHexis);
                        GUI.DrawTexture(new Rect(149*GameSize + dynamicX,105 * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[30]);
						battleHexis.normal.textColor = Color.black;
						break;
					case status.BURNED:
						battleHexis.normal.textColor = new Color(0.972549f,0.47058824f,0.34509805f);
						GUI.Box(new Rect(128 * GameSize + dynamicX,106 * GameSize + dynamicY,20 * GameSize,6 * GameSize),"BRN", battleHexis);
						GUI.DrawTexture(new Rect(149*GameSize + dynamicX,105 * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[26]);
						battleHexis.normal.textColor = Color.black;
						break;
					case status.FROZEN:
						battleHexis.normal.textColor = new Color(0.23529412f,0.7372549f,0.9882353f);
						GUI.Box(new Rect(128 * GameSize + dynamicX,106 * GameSize + dynamicY,20 * GameSize,6 * GameSize),"FRZ", battleHexis);
                        GUI.DrawTexture(new Rect(149*GameSize + dynamicX,105 * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[27]);
						battleHexis.normal.textColor = Color.black;
						break;
					case status.PARALYZED:
                        battleHexis.normal.textColor = new Color(0.972549f,0.72156864f,0);
                        GUI.Box(new Rect(128 * GameSize + dynamicX,106 * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PRZ", battleHexis);
                        GUI.DrawTexture(new Rect(149*GameSize + dynamicX,105 * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[28]);
                        battleHexis.normal.textColor = Color.black;
                        break;
					case status.POISONED:
						battleHexis.normal.textColor = new Color(0.40784314f,0.26666668f,0.9882353f);
						GUI.Box(new Rect(128 * GameSize + dynamicX,106 * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PSN", battleHexis);
						GUI.DrawTexture(new Rect(149*GameSize + dynamicX,105 * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[29]);
						battleHexis.normal.textColor = Color.black;
						break;
					case status.OUT:
						battleHexis.normal.textColor = Color.white;
						GUI.Box(new Rect(128 * GameSize + dynamicX,106 * GameSize + dynamicY,20 * GameSize,6 * GameSize),"OUT", battleHexis);
						battleHexis.normal.textColor = Color.black;
						break;
				}
				GUI.DrawTexture(new Rect(109 * GameSize + dynamicX,125 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[20]);
				GUI.DrawTexture(new Rect(109 * GameSize + dynamicX,133 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[21]);

				battleHexis.alignment = TextAnchor.UpperCenter;
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(117 * GameSize + dynamicX, 118 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize), GameManager.Instance.player.getName().ToUpper(), battleHexis);
				battleHexis.alignment = TextAnchor.UpperRight;

                GUI.Box(new Rect(118 * GameSize + dynamicX, 125 * GameSize + dynamicY, 13 * GameSize, 6 * GameSize), "HP", battleHexis);
                // Negative HP is shown as "0", so a hit that overshoots never shows a minus value.
                if(GameManager.Instance.player.team[0].stats["HP"] < 0){
                    GUI.Box(new Rect(134 * GameSize + dynamicX, 125 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), "0", battleHexis);
                }else{
                    GUI.Box(new Rect(134 * GameSize + dynamicX, 125 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["HP"] +"", battleHexis);
                }
				// The MP label and value are hidden in the SPELLS and TARGET menus, because those
				// menus draw their MP preview in the same place at (118,133).
				if(!(battleEngine.Instance.menuSwitch == battleEngine.MENUSTATE.SPELLS || battleEngine.Instance.menuSwitch == battleEngine.MENUSTATE.TARGET)){
					GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), "MP", battleHexis);
					GUI.Box(new Rect(134 * GameSize + dynamicX, 133 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["MP"] +"", battleHexis);
				}
				battleHexis.normal.textColor = Color.black;
				battleHexis.alignment = TextAnchor.UpperLeft;

				// Command menus are drawn only in the DECISION state. Each one has its own frame
				// and places its cursor 2 units into the bullet of
				// battleEngine.Instance.menuOption's row.
				if(battleEngine.Instance.currentState == battleEngine.BATTLESTATE.DECISION){
					switch(battleEngine.Instance.menuSwitch){
						case battleEngine.MENUSTATE.MAIN:
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,122 * GameSize + dynamicY,51 * GameSize,1 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,122 * GameSize + dynamicY,1 * GameSize,19 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(53 * GameSize + dynamicX,122 * GameSize + dynamicY,1 * GameSize,19 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,51 * GameSize,1 * GameSize), hudElements[17]);

							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,125 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,133 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);

							battleHexis.normal.textColor = Color.white;
							// The main menu has two entries, texts 601 and 603, at rows 125 and
							// 133. The cursor goes at 127 or 135.
							GUI.Box(new Rect(14 * GameSize + dynamicX,125 * GameSize + dynamicY,34 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(601), battleHexis);
							GUI.Box(new Rect(14 * GameSize + dynamicX,133 * GameSize + dynamicY,20 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(603), battleHexis);
                            battleHexis.normal.textColor = Color.black;
							battleHexis.alignment = TextAnchor.UpperLeft;

							switch(battleEngine.Instance.menuOption){
								case 0:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,127 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 1:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,135 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
							}
							break;
						case battleEngine.MENUSTATE.FIGHT:
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,106 * GameSize + dynamicY,55 * GameSize,1 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(57 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,55 * GameSize,1 * GameSize), hudElements[17]);

							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,109 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,117 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,125 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
							GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,133 * GameSize + dynamicY,6 * GameSize,6 * GameSize), hudElements[19]);
						
							battleHexis.alignment = TextAnchor.UpperRight;
							battleHexis.normal.textColor = Color.white;
							// The fight menu has four right-aligned entries at rows 109, 117, 125
							// and 133. The cursor is at 111 + 8 * option.
							GUI.Box(new Rect(14 * GameSize + dynamicX,109 * GameSize + dynamicY,41 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(602), battleHexis);
							GUI.Box(new Rect(14 * GameSize + dynamicX,117 * GameSize + dynamicY,34 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(214), battleHexis);
							GUI.Box(new Rect(14 * GameSize + dynamicX,125 * GameSize + dynamicY,41 * GameSize,6 * GameSize), "DEFEND", battleHexis);
							GUI.Box(new Rect(14 * GameSize + dynamicX,133 * GameSize + dynamicY,28 * GameSize,6 * GameSize), "ITEM", battleHexis);
							battleHexis.normal.textColor = Color.black;
							battleHexis.alignment = TextAnchor.UpperLeft;
							switch(battleEngine.Instance.menuOption){
								case 0:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,111 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 1:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,119 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 2:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,127 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
								case 3:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,135 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
							}
							break;
						case battleEngine.MENUSTATE.ITEMS:
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,106 * GameSize + dynamicY,96 * GameSize,1 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(98 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,96 * GameSize,1 * GameSize), hudElements[17]);
							
							// The battle item list uses this class's getItemCount() as the row
							// limit, reads getItemBag at x + SelectY, and places rows 8 units
							// apart from 109.
							for(int x = 0; x < getItemCount(); x++){
								battleHexis.normal.textColor = Color.white;
								GUI.Box(new Rect(14 * GameSize + dynamicX,(109 + (x*8)) * GameSize + dynamicY,71 * GameSize,6 * GameSize),GameManager.Instance.player.getItemBag()[x+SelectY].getName(),battleHexis);
								GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,(109 + (x*8)) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
							}
							
							// The cursor row is 111 + 8 * menuOption. Option 2 gives 127, inside
							// the third bullet at 125.
							GUI.DrawTexture(new Rect(8 * GameSize + dynamicX, (111 + (battleEngine.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
							break;
						case battleEngine.MENUSTATE.SPELLS:
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,106 * GameSize + dynamicY,96 * GameSize,1 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(98 * GameSize + dynamicX,107 * GameSize + dynamicY,1 * GameSize,34 * GameSize), hudElements[17]);
							GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,96 * GameSize,1 * GameSize), hudElements[17]);

							battleHexis.normal.textColor = Color.white;

							// On odd whole seconds the preview turns red. The colour is set before
							// both branches, so the blink applies to either formula.
							if((int)Time.time%2!=0){
								battleHexis.normal.textColor = redColor;
							}
							
							// A MAGE with at least 2 points in skill value 0 sees half the mana
							// cost subtracted. For example, with 20 MP and a cost-6 spell the
							// preview reads "20>17". Other players see the full cost, "20>14".
							if(GameManager.Instance.player.playerClass == PlayerManager.CLASS.MAGE && GameManager.Instance.player.getSkillValues()[0] >= 2){
								GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] +">" + (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] - (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpell(battleEngine.Instance.menuOption + SelectY).manaCost/2)), battleHexis);
							}else{
								GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] +">" + (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] - GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpell(battleEngine.Instance.menuOption + SelectY).manaCost), battleHexis);
							}
							battleHexis.normal.textColor = Color.black;
							// Spell rows list the team member at pickSwitch, from index x +
							// SelectY, 8 units apart. getSpellCount() here is this class's helper,
							// not the team member's method.
							for(int x = 0; x < getSpellCount(); x++){
								battleHexis.normal.textColor = Color.white;
								GUI.Box(new Rect(14 * GameSize + dynamicX,(109 + (x*8)) * GameSize + dynamicY,71 * GameSize,6 * GameSize),GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpell(x+SelectY).getName(),battleHexis);
								GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,(109 + (x*8)) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
							}
							GUI.DrawTexture(new Rect(8 * GameSize + dynamicX, (111 + (battleEngine.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);

							// The down marker appears when spells remain below the four shown,
							// that is when SelectY + 4 is less than the spell count. For example,
							// 6 spells show it at SelectY 1 (5 < 6) but not at SelectY 2 (6 < 6 is
							// false).
							if(4 + SelectY < GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpellCount()){
								// A dark square from hudElements[16] is drawn under the "v" so it
								// stays readable over the spell names. The "v" steps up or down
								// one unit each second.
								GUI.DrawTexture(new Rect(84 * GameSize + dynamicX,131 * GameSize + dynamicY,8 * GameSize,9 * GameSize), hudElements[16]);
								if((int)Time.time%2!=0){
									GUI.Box(new Rect(85 * GameSize + dynamicX,133*GameSize + dynamicY,6 * GameSize,5 * GameSize),"v", battleHexis);
								}else{
									GUI.Box(new Rect(85 * GameSize + dynamicX,132*GameSize + dynamicY,6 * GameSize,5 * GameSize),"v", battleHexis);
								}
							}
							// While the list is scrolled, an "^" marker with the same blink is
							// drawn over the top rows.
							if(SelectY > 0){
								GUI.DrawTexture(new Rect(84 * GameSize + dynamicX,108 * GameSize + dynamicY,8 * GameSize,9 * GameSize), hudElements[16]);
								if((int)Time.time%2!=0){
									GUI.Box(new Rect(85 * GameSize + dynamicX,110*GameSize + dynamicY,6 * GameSize,5 * GameSize),"^", battleHexis);
								}else{
									GUI.Box(new Rect(85 * GameSize + dynamicX,111*GameSize + dynamicY,6 * GameSize,5 * GameSize),"^", battleHexis);
								}
							}
							break;
						case battleEngine.MENUSTATE.TARGET:
							battleHexis.normal.textColor = Color.white;
							// Only a spell shows the blinking cost preview; an attack shows the plain
							// MP readout.
							if(battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].type == commandType.SPELL){
								if((int)Time.time%2!=0){
									battleHexis.normal.textColor = redColor;
								}
							// The spell cost comes from the command already stored for pickSwitch,
							// via its move field, not from the menu cursor. The MAGE halving
							// matches the SPELLS menu.
							if(GameManager.Instance.player.playerClass == PlayerManager.CLASS.MAGE && GameManager.Instance.player.getSkillValues()[0] >= 2){
								GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] +">" + (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] - (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpell(battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].move).manaCost/2)) ,battleHexis);
							}else{
								GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] +">" + (GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].stats["MP"] - GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpell(battleEngine.Instance.COMMANDS[battleEngine.Instance.pickSwitch].move).manaCost),battleHexis);
							}
							}else{
								battleHexis.alignment = TextAnchor.UpperRight;
								GUI.Box(new Rect(118 * GameSize + dynamicX, 133 * GameSize + dynamicY, 14 * GameSize, 6 * GameSize), "MP",battleHexis);
								GUI.Box(new Rect(134 * GameSize + dynamicX, 133 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["MP"] +"",battleHexis);
								battleHexis.alignment = TextAnchor.UpperLeft;
							}
							battleHexis.normal.textColor = Color.black;
							
							// The target box is drawn only when there is a single enemy. It shows
							// a bullet and the first enemy's name at row 133.
							if(GameManager.Instance.cpuTeam.Count == 1){
								battleHexis.normal.textColor = Color.white;
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,131 * GameSize + dynamicY,102 * GameSize,1 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,132 * GameSize + dynamicY,1 * GameSize,9 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(104 * GameSize + dynamicX,132 * GameSize + dynamicY,1 * GameSize,9 * GameSize),hudElements[17]);
								GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,141 * GameSize + dynamicY,102 * GameSize,1 * GameSize),hudElements[17]);
								
								GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,133 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
								GUI.Box(new Rect(14 * GameSize + dynamicX,133 * GameSize + dynamicY,28 * GameSize,6 * GameSize),GameManager.Instance.cpuTeam[0].name,battleHexis);
								battleHexis.normal.textColor = Color.black;
							}
							// Only target option 0 has a cursor position, which matches the
							// single-enemy box above.
							switch(battleEngine.Instance.targetOption){
								case 0:
									GUI.DrawTexture(new Rect(8 * GameSize + dynamicX,135 * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
									break;
							}
							break;
					}	 
				}
				// The enemy HP bar shows only during TURN and only when
				// GameManager.Instance.getMonsterCounter is above zero for the first enemy's ID.
				// It also needs a player-side first command, EXECALC set, and no combo animation
				// running.
				if(battleEngine.Instance.currentState == battleEngine.BATTLESTATE.TURN && GameManager.Instance.getMonsterCounter(GameManager.Instance.cpuTeam[0].ID) > 0){
					if(!battleEngine.Instance.COMMANDS[0].cpuSide && battleEngine.Instance.EXECALC && !battleEngine.Instance.COMBOATTACK){
						// hpBarWidth scales HP to a 46-pixel bar. For example, 30 of 60 HP gives 23
						// pixels. The cast to float avoids integer division dropping the bar to 0.
						float hpBarWidth = (GameManager.Instance.cpuTeam[0].stats["HP"]/(float)GameManager.Instance.cpuTeam[0].stats["MAX HP"])*46;
						// hpBarY is the bar's row for each enemy ID. IDs not listed keep -20,
						// which places the 4-unit bar at rows -20 to -16, above the top edge.
						int hpBarY = -20;
						switch(GameManager.Instance.cpuTeam[0].ID){
							case 0:
							case 1:
								hpBarY = 30;
								break;
							case 3:
								hpBarY = 49;
								break;
							case 4:
								hpBarY = 39;
								break;
							case 5:
								hpBarY = 55;
								break;
							case 6:
								hpBarY = 43;
								break;
							case 7:
								hpBarY = 41;
								break;
							case 8:
								hpBarY = 34;
								break;
							case 9:
								hpBarY = 27;
								break;
							case 10:
								hpBarY = 42;
								break;
							case 11:
								hpBarY = 25;
								break;
							case 12:
								hpBarY = 64;
								break;
							case 14:
								hpBarY = 45;
								break;
							case 17:
								hpBarY = 51;
								break;
							case 18:
								hpBarY = 26;
								break;
							case 19:
							case 20:
								hpBarY = 32;
								break;
							case 21:
								hpBarY = 46;
								break;
							case 22:
								hpBarY = 27;
								break;
						}
						// A 48-by-4 dark background goes at column 55. The fill is drawn with the
						// selector texture, one unit in and 2 units tall, at hpBarWidth units
						// wide.
						GUI.DrawTexture(new Rect(55 * GameSize + dynamicX,hpBarY * GameSize + dynamicY,48 * GameSize,4 * GameSize),hudElements[16]);
						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,(hpBarY+1) * GameSize + dynamicY,hpBarWidth * GameSize,2 * GameSize),selector);
					}
				}
                break;
			case GAMESTATE.SHOP:
                // These backgrounds are drawn inside the switch, and the shop and smith menus
                // after the switch paint over them. The shop background covers rows 80 to 144.
                GUI.DrawTexture(new Rect(0 * GameSize + dynamicX,80 * GameSize + dynamicY,160 * GameSize,64 * GameSize),hudElements[16]);
				break;
			case GAMESTATE.BLACKSMITH:
                // The blacksmith adds an 80-by-80 dark square at the top-left behind the two
                // crafting slots drawn later.
                GUI.DrawTexture(new Rect(0 * GameSize + dynamicX,80 * GameSize + dynamicY,160 * GameSize,64 * GameSize),hudElements[16]);
                GUI.DrawTexture(new Rect(0 * GameSize + dynamicX,0 * GameSize + dynamicY,80 * GameSize,80 * GameSize),hudElements[16]);
				break;
		}
		//GeneralGUI Menus
		if(GameManager.Instance.gameState == GAMESTATE.SHOP){
			// The innkeeper HUD copies the map HUD line for line, but its band starts at row 0
			// instead of -16. Changes to either one should be made to both.
			if(GameManager.Instance.INNKEEPER){
				GUI.DrawTexture(new Rect(0 * GameSize + dynamicX, 0 * GameSize + dynamicY, 160 * GameSize, 16 * GameSize),hudElements[16]);
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(3 * GameSize + dynamicX,1 * GameSize + dynamicY, 41 * GameSize, 6 * GameSize), GameManager.Instance.player.getName().ToUpper(), battleHexis);
				battleHexis.alignment = TextAnchor.UpperRight;
				GUI.Box(new Rect(48 * GameSize + dynamicX,1 * GameSize + dynamicY, 27 * GameSize, 6 * GameSize), "L" + GameManager.Instance.player.team[0].level, battleHexis);
                GUI.Box(new Rect(12 * GameSize + dynamicX, 9 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["HP"] +"", battleHexis);
				GUI.Box(new Rect(47 * GameSize + dynamicX, 9 * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), GameManager.Instance.player.team[0].stats["MP"] +"", battleHexis);
                switch(GameManager.Instance.player.equippedSpell){
                    case 0:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(18f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                    case 1:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(36f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                    case 2:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(36f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                    case 3:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(18f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                    case 4:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(0f/hudElements[14].width, 16f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                    default:
                        GUI.DrawTextureWithTexCoords(new Rect(95 * GameSize + dynamicX, 0 * GameSize + dynamicY, 18 * GameSize, 16 * GameSize), hudElements[14],new Rect(0f/hudElements[14].width, 32f/hudElements[14].height, 18f/hudElements[14].width, 16f/hudElements[14].height));
                        break;
                }
                int statusX = 123;
                int statusY = 9;
                int statusIconX = 145;
                int statusIconY = 8;
                switch(GameManager.Instance.player.team[0].hardStatus){
                    case status.ASLEEP:
                        battleHexis.normal.textColor = new Color(0.59607846f,0.47058824f,0.972549f);
                        GUI.Box(new Rect(statusX * GameSize + dynamicX, statusY * GameSize + dynamicY, 20 * GameSize, 6 * GameSize), "SLP",battleHexis);
                        GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[30]);
                        battleHexis.normal.textColor = Color.black;
                        break;
                    case status.BURNED:
                        battleHexis.normal.textColor = new Color(0.972549f,0.47058824f,0.34509805f);
                        GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"BRN",battleHexis);
                        GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[26]);
                        battleHexis.normal.textColor = Color.black;
                        break;
                    case status.FROZEN:
                        battleHexis.normal.textColor = new Color(0.23529412f,0.7372549f,0.9882353f);
                        GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"FRZ",battleHexis);
                        GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[27]);
                        battleHexis.normal.textColor = Color.black;
                        break;
                    case status.PARALYZED:
                        battleHexis.normal.textColor = new Color(0.972549f,0.72156864f,0);
                        GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PRZ",battleHexis);
                        GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[28]);
                        battleHexis.normal.textColor = Color.black;
                        break;
                    case status.POISONED:
                        battleHexis.normal.textColor = new Color(0.40784314f,0.26666668f,0.9882353f);
                        GUI.Box(new Rect(statusX * GameSize + dynamicX,statusY * GameSize + dynamicY,20 * GameSize,6 * GameSize),"PSN",battleHexis);
                        GUI.DrawTexture(new Rect(statusIconX*GameSize + dynamicX,statusIconY * GameSize + dynamicY,8 * GameSize,8 * GameSize),hudElements[29]);
                        battleHexis.normal.textColor = Color.black;
                        break;
                }
				battleHexis.alignment = TextAnchor.UpperLeft;
                battleHexis.normal.textColor = Color.black;
                GUI.DrawTexture(new Rect(3 * GameSize + dynamicX,9 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[20]);
				GUI.DrawTexture(new Rect(38 * GameSize + dynamicX,9 * GameSize + dynamicY,7 * GameSize,6 * GameSize), hudElements[21]);

				if(showSkill){
					GUI.DrawTexture(new Rect(117 * GameSize + dynamicX,1 * GameSize + dynamicY,40 * GameSize,6 * GameSize), hudElements[15]);
					GUI.DrawTextureWithTexCoords(new Rect(117 * GameSize + dynamicX,1 * GameSize + dynamicY,40 * GameSize,6 * GameSize),hudElements[15],new Rect(0,skillFlick*6f/hudElements[15].height, 40f/hudElements[15].width, 6f/hudElements[15].height));
				}
			}
			// While a message is showing, the shop draws three lines at rows 101, 109 and 117
			// inside a frame from row 98 to 126. This replaces the menu.
			if(GameManager.Instance.textDisplay){
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(21 * GameSize + dynamicX, 101 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], battleHexis); 

				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,98 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,125 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,98 * GameSize + dynamicY,1 * GameSize,28 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(158 * GameSize + dynamicX,98 * GameSize + dynamicY,1 * GameSize,28 * GameSize), hudElements[17]);

				battleHexis.normal.textColor = Color.black;
			}else if(!GameManager.Instance.SHOPACTIVE){ 
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(12 * GameSize + dynamicX, 84 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize),GameManager.Instance.TEXTDB.getText(520),battleHexis);
				GUI.Box(new Rect(12 * GameSize + dynamicX, 92 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize),GameManager.Instance.TEXTDB.getText(521),battleHexis);
				GUI.Box(new Rect(12 * GameSize + dynamicX, 100 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize),GameManager.Instance.TEXTDB.getText(522),battleHexis);
				GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,84 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
				GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,92 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
				GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,100 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
				battleHexis.normal.textColor = Color.black;

				// The frame spans rows 81 to 143, with a divider at row 115. A vertical line at
				// column 51 separates the left menu from the list, from row 81 to 116.
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,81 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,115 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,142 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,62 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(51 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,35 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(158 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,62 * GameSize), hudElements[17]);

				// SelectX 0 moves the cursor in the left menu. 1 opens the buy list and 2 the sell
				// list. In 1 and 2 a static marker keeps the left entry visible at row 86 or 94.
				switch(SelectX){
					case 0:
						GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,(86 + (8 * GameManager.Instance.menuOption)) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
						break;
					case 1:
						GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,86 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
						GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,(86 + (8 * GameManager.Instance.menuOption)) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
						for(int x = 0; x < getShopCount(); x++){
							battleHexis.normal.textColor = Color.white;
							// Item names use hexis. The price is placed after the name at 62 plus
							// the offset GameManager.Instance.customWordCheck returns for that
							// name.
							GUI.Box(new Rect(62 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,85 * GameSize,6 * GameSize), GameManager.Instance.getShopItem(x+SelectY).getName(), hexis);
							// On map 2 the price is shown as stored. Elsewhere it is three times
							// that, for example 10 shows as "10G" on map 2 and "30G" on other
							// maps.
							if(mapEngine.Instance.CURRENTMAP == 2){
								GUI.Box(new Rect((62 + GameManager.Instance.customWordCheck(GameManager.Instance.getShopItem(x + SelectY).getName(),1)) * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,34 * GameSize,6 * GameSize)," " + GameManager.Instance.getShopItem(x+SelectY).price + "G", battleHexis);
							}else{
								GUI.Box(new Rect((62 + GameManager.Instance.customWordCheck(GameManager.Instance.getShopItem(x + SelectY).getName(),1)) * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,34 * GameSize,6 * GameSize)," " + (GameManager.Instance.getShopItem(x+SelectY).price*3) + "G", battleHexis);
							}
							GUI.DrawTexture(new Rect(54 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
							battleHexis.normal.textColor = Color.black;
						}

						// The "v" box appears while SelectY + 4 is less than the shop count. The
						// bobbing arrow's test below, SelectY + 3 < count - 1, comes out the same
						// for integers, so both appear and disappear together.
						if(4 + SelectY < GameManager.Instance.getShopItemsCount()){
							GUI.DrawTexture(new Rect(84 * GameSize + dynamicX,131 * GameSize + dynamicY,8 * GameSize,9 * GameSize), hudElements[16]);
							if((int)Time.time%2!=0){
								GUI.Box(new Rect(85 * GameSize + dynamicX,133*GameSize + dynamicY,6 * GameSize,5 * GameSize),"v", battleHexis);
							}else{
								GUI.Box(new Rect(85 * GameSize + dynamicX,132*GameSize + dynamicY,6 * GameSize,5 * GameSize),"v", battleHexis);
							}
						}
						if(3 + SelectY < GameManager.Instance.getShopItemsCount() - 1){
							if((int)(Time.time * 5)%2==0){
								GUI.DrawTexture(new Rect(150 * GameSize + dynamicX,110 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
							}else{
								GUI.DrawTexture(new Rect(150 * GameSize + dynamicX,109 * GameSize + dynamicY,7 * GameSize,4 * GameSize), hudElements[25]);
							}
						}
						// The upward arrow uses the negative-height flip and bobs every 0.2
						// seconds while the list is scrolled.
						if(SelectY > 0){
							if((int)(Time.time * 5)%2==0){
								GUI.DrawTexture(new Rect(150 * GameSize + dynamicX,87 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
							}else{
								GUI.DrawTexture(new Rect(150 * GameSize + dynamicX,88 * GameSize + dynamicY,7 * GameSize,-4 * GameSize), hudElements[25]);
							}
						}
						break;
					// The sell list reads player.getItem(x + SelectY) and keeps its left marker at
					// row 94, the second entry.
					case 2:
						GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,94 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
						GUI.DrawTexture(new Rect(56 *GameSize + dynamicX,(86 + (8 * GameManager.Instance.menuOption)) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
						for(int x = 0; x < getItemCount(); x++){
							battleHexis.normal.textColor = Color.white;
							GUI.Box(new Rect(62 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,85 * GameSize,6 * GameSize), GameManager.Instance.player.getItem(x+SelectY).getName(), hexis);
							// The sell price is a third of the stored price, for example 30 shows
							// as "10G". It uses the same customWordCheck offset to sit after the
							// name.
							GUI.Box(new Rect((62 + GameManager.Instance.customWordCheck(GameManager.Instance.player.getItem(x + SelectY).getName(),1)) * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,34 * GameSize,6 * GameSize)," " + (GameManager.Instance.player.getItem(x+SelectY).price/3) + "G", battleHexis);
							GUI.DrawTexture(new Rect(54 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
							battleHexis.normal.textColor = Color.black;
						}
						break;
				}
			}
		}
		//smith
		if(GameManager.Instance.gameState == GAMESTATE.BLACKSMITH){
			// The outline frames the top-left square from column 1 to 79 and row 1 to 80.
			GUI.DrawTexture(new Rect(1 * GameSize + dynamicX, 1 * GameSize + dynamicY, 78 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(1 * GameSize + dynamicX, 79 * GameSize + dynamicY, 78 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(1 * GameSize + dynamicX, 1 * GameSize + dynamicY, 1 * GameSize, 79 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(78 * GameSize + dynamicX, 1 * GameSize + dynamicY, 1 * GameSize, 79 * GameSize), hudElements[17]);

			// The two slot outlines sit at columns 18 to 38 and 42 to 62, on rows 42 to 62. The
			// 16-unit icons drawn at 20 and 44 fit inside them.
			GUI.DrawTexture(new Rect(19 * GameSize + dynamicX, 42 * GameSize + dynamicY, 18 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(19 * GameSize + dynamicX, 61 * GameSize + dynamicY, 18 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(18 * GameSize + dynamicX, 43 * GameSize + dynamicY, 1 * GameSize, 18 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(37 * GameSize + dynamicX, 43 * GameSize + dynamicY, 1 * GameSize, 18 * GameSize), hudElements[17]);

			GUI.DrawTexture(new Rect(43 * GameSize + dynamicX, 42 * GameSize + dynamicY, 18 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(43 * GameSize + dynamicX, 61 * GameSize + dynamicY, 18 * GameSize, 1 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(42 * GameSize + dynamicX, 43 * GameSize + dynamicY, 1 * GameSize, 18 * GameSize), hudElements[17]);
			GUI.DrawTexture(new Rect(61 * GameSize + dynamicX, 43 * GameSize + dynamicY, 1 * GameSize, 18 * GameSize), hudElements[17]);

			// A smithSelect of -1 means the first slot is empty. Otherwise getSmithIcon gives the
			// 16-by-16 cell in the hudElements[13] sheet, as UVs from the bottom-left.
			if(GameManager.Instance.smithSelect != -1) {
				Vector2 icon = getSmithIcon(GameManager.Instance.smithSelect);
				GUI.DrawTextureWithTexCoords(new Rect(20 * GameSize + dynamicX, 44 * GameSize + dynamicY, 16 * GameSize, 16 * GameSize), hudElements[13], new Rect(icon.x/hudElements[13].width,icon.y/hudElements[13].height, 16f/hudElements[13].width, 16f/hudElements[13].height));
			}
			// The second slot uses smithSelect2 the same way.
			if(GameManager.Instance.smithSelect2 != -1) {
				Vector2 icon = getSmithIcon(GameManager.Instance.smithSelect2);
				GUI.DrawTextureWithTexCoords(new Rect(44 * GameSize + dynamicX, 44 * GameSize + dynamicY, 16 * GameSize, 16 * GameSize), hudElements[13], new Rect(icon.x/hudElements[13].width,icon.y/hudElements[13].height, 16f/hudElements[13].width, 16f/hudElements[13].height));
			}

			// The smith message box matches the shop's: three lines at 101, 109 and 117 inside the
			// same frame.
			if(GameManager.Instance.textDisplay){
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(21 * GameSize + dynamicX, 101 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], battleHexis); 

				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,98 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,125 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,98 * GameSize + dynamicY,1 * GameSize,28 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(158 * GameSize + dynamicX,98 * GameSize + dynamicY,1 * GameSize,28 * GameSize), hudElements[17]);

				battleHexis.normal.textColor = Color.black;
			}else if(!GameManager.Instance.SMITHACTIVE){ 
				battleHexis.normal.textColor = Color.white;
				GUI.Box(new Rect(12 * GameSize + dynamicX, 84 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize),GameManager.Instance.TEXTDB.getText(523),battleHexis);
				GUI.Box(new Rect(12 * GameSize + dynamicX, 92 * GameSize + dynamicY, 35 * GameSize, 6 * GameSize),GameManager.Instance.TEXTDB.getText(522),battleHexis);
				battleHexis.normal.textColor = Color.black;
				GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,84 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
				GUI.DrawTexture(new Rect(4 * GameSize + dynamicX,92 * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);

				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,81 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,115 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,142 * GameSize + dynamicY,158 * GameSize,1 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(1 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,62 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(51 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,35 * GameSize), hudElements[17]);
				GUI.DrawTexture(new Rect(158 * GameSize + dynamicX,81 * GameSize + dynamicY,1 * GameSize,62 * GameSize), hudElements[17]);

				// SelectX 0 puts the cursor in the left menu. Any other value marks the first
				// entry and lists getSmithCount() items at 84 + 8x, with the cursor in the list.
				if(SelectX == 0){
					GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,(86 + (8 * GameManager.Instance.menuOption)) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);
				}else{
					GUI.DrawTexture(new Rect(6 * GameSize + dynamicX,86 * GameSize + dynamicY,2 * GameSize,2 * GameSize), hudElements[17]);
					GUI.DrawTexture(new Rect(56 * GameSize + dynamicX,(86 + (8 * GameManager.Instance.menuOption)) * GameSize + dynamicY,2 * GameSize,2 * GameSize), selector);

					for(int x = 0; x < getSmithCount(); x++){
						battleHexis.normal.textColor = Color.white;
						GUI.Box(new Rect(62 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,85 * GameSize,6 * GameSize), GameManager.Instance.getSmithItem(x+SelectY).getName(), hexis);
						GUI.DrawTexture(new Rect(54 * GameSize + dynamicX,(84 + (x*8)) * GameSize + dynamicY,6 * GameSize, 6 * GameSize), hudElements[19]);
						battleHexis.normal.textColor = Color.black;
					}
				}
			}
		}
	// This is the generic dialogue box for the states whose own text box has not already been
	// drawn above. On the map it uses two bottom lines with no background while the third line is
	// empty; a text or sign of three lines, and a yes/no question (whose answers fill lines 1 and
	// 2 and match the bullets), use the three-line box.
	if(GameManager.Instance.textDisplay  && GameManager.Instance.gameState != GAMESTATE.BATTLE && GameManager.Instance.gameState != GAMESTATE.TITLE_MENU && GameManager.Instance.gameState != GAMESTATE.SHOP && GameManager.Instance.gameState != GAMESTATE.BLACKSMITH){
		if(GameManager.Instance.gameState == GAMESTATE.MAP && string.IsNullOrEmpty(textLines[2])){
			battleHexis.normal.textColor = Color.white;
			GUI.Box(new Rect(21 * GameSize + dynamicX, 129 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], battleHexis); 
			GUI.Box(new Rect(21 * GameSize + dynamicX, 137 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
			battleHexis.normal.textColor = Color.black;
		}else{
		battleHexis.normal.textColor = Color.white;
		// The panel is at the same place as the intro box (16,104, 126 by 32), so the three lines
		// at 109, 117 and 125 sit inside it. These lines are drawn with hexis rather than
		// battleHexis.
		GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,104 * GameSize + dynamicY,126 * GameSize,32 * GameSize),hudElements[16]);
		GUI.Box(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], hexis); 
		GUI.Box(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], hexis); 
		GUI.Box(new Rect(21 * GameSize + dynamicX, 125 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], hexis); 
		battleHexis.normal.textColor = Color.black;
		}
	}

	if(GameManager.Instance.gameState == GAMESTATE.TITLE_MENU && SelectX == 1){
		battleHexis.normal.textColor = Color.white;
		if(GameManager.Instance.textDisplay){
				GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,81 * GameSize + dynamicY,126 * GameSize,32 * GameSize),hudElements[16]);
				GUI.Box(new Rect(21 * GameSize + dynamicX, 84 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[0], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 92 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[1], battleHexis); 
				GUI.Box(new Rect(21 * GameSize + dynamicX, 100 * GameSize + dynamicY, 118 * GameSize, 6 * GameSize), textLines[2], battleHexis); 
		}
		battleHexis.normal.textColor = Color.black;
	}
	// On game over, battleEngine.Instance.menuOption picks the backdrop: 0 uses hudElements[24]
	// and any other value uses [34]. The text below is centred.
	if(GameManager.Instance.gameState == GAMESTATE.GAMEOVER){
		if(battleEngine.Instance.menuOption == 0){
			GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,24 * GameSize + dynamicY,128 * GameSize,96 * GameSize),hudElements[24]);
		}else{
			GUI.DrawTexture(new Rect(16 * GameSize + dynamicX,24 * GameSize + dynamicY,128 * GameSize,96 * GameSize),hudElements[34]);
		}
		// MiddleCenter is not reset at the end of this block. The next OnGUI pass inherits it for
		// any draw that comes before a block sets its own alignment.
		battleHexis.alignment = TextAnchor.MiddleCenter;

		battleHexis.normal.textColor = Color.white;
		// cRoll chooses which lines show below the picture. -1 and 0 share one case. Cases 1 and 6
		// show a single text ID, and 2 to 5 show fixed pairs of strings. Case 7 shows text 528 or
		// 527 depending on menuOption.
		switch(cRoll){
			case -1:
			case 0:
				GUI.Box(new Rect(54 * GameSize + dynamicX,124 * GameSize + dynamicY,52 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(524), battleHexis);
				GUI.Box(new Rect(39 * GameSize + dynamicX,135 * GameSize + dynamicY,82 * GameSize,6 * GameSize),"RIVEN MARLOW", battleHexis);
				break;
			case 1:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(525), battleHexis);
				break;
			case 2:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"SKYFERN7", battleHexis);
				GUI.Box(new Rect(0 * GameSize + dynamicX,135 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"OWEN HALLOR", battleHexis);
				break;
			case 3:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"QUILLBY", battleHexis);
				GUI.Box(new Rect(0 * GameSize + dynamicX,135 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"MARK T DELLWYN", battleHexis);
				break;
			case 4:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"BLUEHOLLOW", battleHexis);
				GUI.Box(new Rect(0 * GameSize + dynamicX,135 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"TORREN", battleHexis);
				break;
			case 5:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"ELIAS K MORNE", battleHexis);
				GUI.Box(new Rect(0 * GameSize + dynamicX,135 * GameSize + dynamicY,160 * GameSize,6 * GameSize),"SETH VANDRELL", battleHexis);
				break;
			case 6:
				GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(526), battleHexis);
				break;
			case 7:
				// Case 7 follows the same menuOption as the backdrop choice, so the text always
				// matches the picture.
				if(battleEngine.Instance.menuOption == 0){
					GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(528), battleHexis);
				}else{
					GUI.Box(new Rect(0 * GameSize + dynamicX,124 * GameSize + dynamicY,160 * GameSize,6 * GameSize), GameManager.Instance.TEXTDB.getText(527), battleHexis);
				}
				break;
		}
	}


	// coverHUD paints the dark band over the top 16 rows after almost everything else. This hides
	// any HUD drawn there. Only the yes/no bullets are drawn after it.
	if(coverHUD){
	GUI.DrawTexture(new Rect(0 * GameSize + dynamicX, 0 * GameSize + dynamicY, 160 * GameSize, 16 * GameSize),hudElements[16]);
	}
	// The yes/no bullets are drawn last so they sit on top of the message box. The cursor goes 2
	// units into bullet menuOption, 8 rows apart: with the default layout, option 0 is at 119 and
	// option 1 at 127.
	if(GameManager.Instance.ynDisplay){
		if(GameManager.Instance.gameState == GAMESTATE.TITLE_MENU && SelectX == 1){
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 92 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 100 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);

			GUI.DrawTexture(new Rect(23 * GameSize + dynamicX, (94+(GameManager.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
		}else if(GameManager.Instance.gameState == GAMESTATE.SHOP){
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);

			GUI.DrawTexture(new Rect(23 * GameSize + dynamicX, (111+(GameManager.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
		}else if(GameManager.Instance.gameState == GAMESTATE.BLACKSMITH){
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 109 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);

			GUI.DrawTexture(new Rect(23 * GameSize + dynamicX, (111+(GameManager.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
		}else{
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 117 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);
			GUI.DrawTexture(new Rect(21 * GameSize + dynamicX, 125 * GameSize + dynamicY, 6 * GameSize, 6 * GameSize), hudElements[19]);

			GUI.DrawTexture(new Rect(23 * GameSize + dynamicX, (119+(GameManager.Instance.menuOption*8)) * GameSize + dynamicY, 2 * GameSize, 2 * GameSize), selector);
		}
	}
	}

}
