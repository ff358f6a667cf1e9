/*
 * Rebuilds the scene for the map index held in CURRENTMAP. It first blocks input, may swap map 2
 * for map 1, sets the music, and takes a working copy of the map data. A first switch places
 * backgrounds and hand-placed objects. A grid pass then spawns an NPC for each non-zero overworld
 * cell and adjusts it by map and puzzle state, after which a second switch builds extra NPCs and
 * fixes up existing ones, which getNPC looks up by the tags that pass assigned. A final grid pass
 * lays floor tiles with per-map flips, rotations and replacements, then particles are checked and
 * input is switched back on.
 */
using System;
using System.Linq;
using UnityEngine;

public partial class mapEngine : MonoBehaviour
{
	//CHANGING MAPS***************************
	public void buildMap()
	{
		// Input stays disabled for the entire rebuild; only the last line of this method turns it
		// back on, so any early exit added in between would leave the player locked out.
		Input_Manager.Instance.disableInput = true;


		// All four array reads are evaluated before the CURRENTMAP check, so these maps and puzzle
		// indexes must exist on every call. When all four puzzles are solved, entering map 2
		// builds map 1 instead.
		if (ALL_MAPS[6].mapPuzzlesSolved[6] && ALL_MAPS[14].mapPuzzlesSolved[14] && ALL_MAPS[23].mapPuzzlesSolved[0] && ALL_MAPS[28].mapPuzzlesSolved[7] && CURRENTMAP == 2)
		{
			// The switch to map 1 happens before anything else reads CURRENTMAP, so the music,
			// data copy and every later switch all follow the redirected map.
			CURRENTMAP = 1;
			// The start point is re-fetched because the player would otherwise keep the position
			// meant for map 2.
			player.getStartingPoint();
		}

		// Called after the possible redirect so the music matches the map that is actually built.
		SoundEngine.Instance.setMapMusic();

		//Starting a new Encounter on the map, player can't move
		player.setEncounter(true);

		// npcTag restarts at 0 on every build. It counts NPCs spawned from the overworld layer and
		// serves as both their objNPC slot and their tag, which later lookups rely on.
		npcTag = 0;

		// iterator counts cells from 1, so iterator - 1 is the row-major flat index rows * width +
		// columns. For example, with a width of 60, row 2, column 5 gives 125.
		int iterator = 0;

		// Later writes in this method go to currentMap.overWorld, while the grid passes keep
		// reading ALL_MAPS, so those writes don't change which cells the loops visit.
		currentMap = Map.Clone(ALL_MAPS[CURRENTMAP]);

		lightsOff();

		// Runs before either grid pass. It places backgrounds and objects that don't come from the
		// map layers.
		switch (CURRENTMAP)
		{
			//BUILD BG TILES
			case 0:
				buildBG(19, new Vector3(112, -344, 1), 2);
				break;
			case 1:
				buildBG(20, new Vector3(432, -688, 1), 2);
				break;
			case 3:
				// Map 3 is the only case here that sets indoors, and it sets it to false.
				indoors = false;

				// The two front torches, and the two pairs nested below them, are only placed
				// while puzzle 0 is unsolved. Each pair also needs its own puzzle to be unsolved.
				if(!getPuzzle(0))
				{
					//LEFT
					objNPC[0] = Instantiate(NPC[4], new Vector2(224, -1088), Quaternion.identity);
					NPC leftData = objNPC[0].GetComponent<NPC>();
					leftData.spriteToggle();
					leftData.tag = 0;
					// The spawn point lines up with the cell passed here: 224 = 14 × 16 and −1088
					// = −68 × 16. So 68 is the row and 14 the column, and 261 is the overworld
					// value the torch cases below test for.
					Instance.CoordinateMod(true, 68, 14, 261, 1, false);

					//RIGHT
					objNPC[1] = Instantiate(NPC[4], new Vector2(240, -1088), Quaternion.identity);
					NPC rightData = objNPC[1].GetComponent<NPC>();
					rightData.spriteToggle();
					rightData.tag = 1;
					Instance.CoordinateMod(true, 68, 15, 261, 1, false);

					// This pair sits at column 7, rows 83 and 84, which matches 112 = 7 × 16 and
					// −1328 = −83 × 16.
					if(!getPuzzle(1))
					{
					//BACK LEFT
					objNPC[2] = Instantiate(NPC[4], new Vector2(112, -1328), Quaternion.identity);
					NPC backData = objNPC[2].GetComponent<NPC>();
					backData.spriteToggle();
					backData.tag = 2;
					Instance.CoordinateMod(true, 83, 7, 261, 1, false);

					//FRONT RIGHT
					objNPC[3] = Instantiate(NPC[4], new Vector2(112, -1344), Quaternion.identity);
					NPC frontData = objNPC[3].GetComponent<NPC>();
					frontData.spriteToggle();
					frontData.tag = 3;
					Instance.CoordinateMod(true, 84, 7, 261, 1, false);
					}

					// This is the same pattern at column 19 (304 = 19 × 16). Its slots 4 and 5 are
					// the tags moved right after the grid pass when puzzle 2 is still unsolved.
					if(!getPuzzle(2))
					{
					//BACK LEFT
					objNPC[4] = Instantiate(NPC[4], new Vector2(304, -1328), Quaternion.identity);
					NPC backData = objNPC[4].GetComponent<NPC>();
					backData.spriteToggle();
					backData.tag = 4;
					Instance.CoordinateMod(true, 83, 19, 261, 1, false);

					//FRONT RIGHT
					objNPC[5] = Instantiate(NPC[4], new Vector2(304, -1344), Quaternion.identity);
					NPC frontData = objNPC[5].GetComponent<NPC>();
					frontData.spriteToggle();
					frontData.tag = 5;
					Instance.CoordinateMod(true, 84, 19, 261, 1, false);
					}
				}
				break;

			case 5: //WOODWRKSHP
				// The woodworkshop's two scene pieces are placed directly and don't take objNPC
				// slots.
				objSce[0] = Instantiate(Scene[0], new Vector3(8, -64, 0), Quaternion.identity);
				objSce[1] = Instantiate(Scene[1], new Vector3(216, -64, 0), Quaternion.identity);
				break;

			case 6:
				// Map 6's puzzle 0 is cleared on every entry, so any check of it later in this
				// build sees false.
				ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] = false;
				break;
			case 7:
				buildBG(13, new Vector3(112, -168, 1), 2);
				break;
			case 10:
				//First Desk Tag
				objNPC[6] = Instantiate(NPC[5], new Vector2(256, -624), Quaternion.identity);
				// Cell (39, 16) matches the spawn point (16 × 16 = 256, 39 × 16 = 624), and 262 −
				// 257 = 5 matches the NPC[5] prefab used.
				Instance.CoordinateMod(true, 39, 16, 262, 1, false);
				objNPC[6].GetComponent<NPC>().tag = 6;
				break;

			case 14:
				buildBG(9, new Vector3(472, -608, 1), 2);
				// Maps 14 and 19 also start a scrolling background; map 19 calls it twice before
				// its background is built.
				battleEngine.Instance.textureMNG.scrollingBG();
				break;

			case 16:
				buildBG(12, new Vector3(312, -504, 1), 2);
				break;
			case 18:
				buildBG(11, new Vector3(712, -520, 1), 2);
				break;

			case 19:
				battleEngine.Instance.textureMNG.scrollingBG();
				battleEngine.Instance.textureMNG.scrollingBG();
				buildBG(16, new Vector3(352, -432, 1), 2);
				break;

			case 21:
				buildBG(13, new Vector3(112, -168, 1), 2);
				break;
			case 22:
				buildBG(14, new Vector3(592, -256, 1), 2);
				break;
			case 23:
				buildBG(15, new Vector3(712, -256, 1), 2);
				break;
			case 28:
				buildBG(18, new Vector3(712, -344, 1), 2);
				break;
			case 29:
				buildBG(13, new Vector3(112, -168, 1), 2);
				break;
		}

		// This is the NPC pass. Each non-zero overworld cell spawns one NPC, placed at (columns ×
		// tileSize, −rows × tileSize) so that rows grow downward.
		for (int rows = 0; rows < ALL_MAPS[CURRENTMAP].height; rows++)
		{
			for (int columns = 0; columns < ALL_MAPS[CURRENTMAP].width; columns++)
			{
				iterator++;

				//NPC
				if (ALL_MAPS[CURRENTMAP].overWorld[iterator - 1] != 0)
				{
					print("ITERATOR: " + ALL_MAPS[CURRENTMAP].overWorld[iterator - 1]);
					Vector3 pos = new Vector3(columns * tileSize, rows * tileSize * -1, 0);
					// The overworld value minus 257 picks the prefab. For example, 261 gives
					// NPC[4], the same torch prefab map 3 instantiates directly, and 275 gives
					// NPC[18], the chest used for the woodworkshop below.
					objNPC[npcTag] = Instantiate(NPC[ALL_MAPS[CURRENTMAP].overWorld[iterator - 1] - 257], pos, Quaternion.identity);
					NPC npcData = objNPC[npcTag].GetComponent<NPC>();
					// The tag equals the slot, which lets the per-map code and getNPC address NPCs
					// by the order they appear in row-major scanning.
					npcData.tag = npcTag;
					print(npcData.ID);

					switch (CURRENTMAP)
					{
						case 1: //Bonfire Camp
							// On the bonfire camp every torch toggles its sprite, picked by ID
							// rather than by tag.
							if (npcData.ID == 261) //Torches
							{
								npcData.spriteToggle();
							}
							break;
						case 2: //Town
							// Town characters 0 and 1 are moved and given a new facing once map
							// 12's first puzzle is solved; the animation switch after this faces
							// them up only before that.
							if(getPuzzleArray(12)[0] == true)
							{
								// Only tags 0 and 1 are relocated. Their facing comes from here,
								// and the next switch skips them once the puzzle is solved.
								switch(npcData.tag)
								{
									case 0:
										npcData.transportNPC(-1, 13);
										npcData.Animation(4);
										break;
									case 1:
										npcData.transportNPC(-1, 16);
										npcData.Animation(3);
										break;
									default:
										break;
								}
							}

							// Tags 2 and 3 always face up and tag 11 gets animation 4, whatever
							// the puzzle state.
							switch(npcData.tag)
							{
								case 0:
									if(getPuzzleArray(12)[0] == false)
										npcData.Animation(2);
									break;
								case 1:
									if(getPuzzleArray(12)[0] == false)
										npcData.Animation(2);
									break;
								case 2:
									npcData.Animation(2);
									break;
								case 3:
									npcData.Animation(2);
									break;
								case 11:
									npcData.Animation(4);
									break;
								default:
									break;
							}
							break;
						case 5: //WoodWrkSHP
							// The woodworkshop switches on the raw overworld value, so each case
							// covers every NPC of that kind.
							switch (ALL_MAPS[CURRENTMAP].overWorld[iterator - 1])
							{
								case 262: //CHESTS
									break;
								case 263: //ELDER
									break;
								case 261: //TORCHES
									// Torches with tags 19, 20, 22, 23 and 25 keep their default
									// sprite. Of the rest, tags 18, 21, 24 and 28 also start in
									// state 1.
									if (!new int[] { 19, 20, 22, 23, 25 }.Contains(npcTag))
									{
										npcData.spriteToggle();
										if (new int[] { 18, 21, 24, 28 }.Contains(npcTag))
										{
											npcData.state = 1;
										}
										// Torch 28 triggers extra setup. The torch itself is moved
										// to slot 29 with tag 29 so that slot 28 can hold a chest.
										if (npcData.tag == 28)
										{
											npcData.tag++;

											objNPC[29] = objNPC[28];

											// NPC[18] is the chest prefab (275 − 257). It opens at
											// once if puzzle 6 is already solved.
											objNPC[28] = Instantiate(NPC[18], new Vector2(352, -544), Quaternion.identity);
											npcData = objNPC[28].GetComponent<NPC>();
											npcData.tag = 28;
											if (getPuzzle(6))
											{
												npcData.openChest(false);
											}

											// Slots 30 and 31 get two more torches, which are
											// written into the map at (64, 18) and (64, 19) to
											// match 288 = 18 × 16, 304 = 19 × 16 and −1024 = −64 ×
											// 16.
											objNPC[30] = Instantiate(NPC[4], new Vector2(288, -1024), Quaternion.identity);
											npcData = objNPC[30].GetComponent<NPC>();
											npcData.spriteToggle();
											npcData.tag = 30;

											objNPC[31] = Instantiate(NPC[4], new Vector2(304, -1024), Quaternion.identity);
											npcData = objNPC[31].GetComponent<NPC>();
											npcData.spriteToggle();
											npcData.tag = 31;

											Instance.CoordinateMod(true, 64, 18, 261, 1, false);
											Instance.CoordinateMod(true, 64, 19, 261, 1, false);
											// This marks the new chest's cell as 275: 352 = 22 ×
											// 16 and −544 = −34 × 16.
											Instance.CoordinateMod(true, 34, 22, 275, 1, false);
										}
									}
									else if (npcData.tag == 20)
									{
										// Torch 20 is moved, and a second torch is placed in slot
										// 32 with the same tag 20. The two therefore share a tag
										// while sitting in different slots.
										npcData.transportNPC(-73, 20);

										objNPC[32] = Instantiate(NPC[4], new Vector2(416, -1104), Quaternion.identity);
										objNPC[32].GetComponent<NPC>().tag = 20;

										Instance.CoordinateMod(true, 69, 26, 261, 1, false);
									}
									break;
								case 264: //SHOPKEEP
									// The shopkeeper starts in state 2 once puzzle 4 is solved.
									if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[4])
									{
										npcData.state = 2;
									}
									break;
								case 265: //STEAM 1
										  //ANIMATION
									npcData.Animation(1);

									// Steam 1 has three stages. With neither puzzle solved it only
									// animates; with puzzle 0 solved it moves up one; with puzzles
									// 0 and 1 solved it is removed.
									if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && !ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1])
									{
										npcData.moveUP(1, 0);
									}
									else if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1])
									{
										npcData.destroy();
									}
									break;
								case 266: //STEAM 2
										  //DESTROY
									if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2])
									{
										npcData.destroy();
									}
									//CLOSED
									else if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && !ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1])
									{
										npcData.npcMoveOffset(8, 0, 0);
									}
									break;
								case 275: //INVCHEST
									if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[5])
									{
										npcData.openChest(false);
									}
									break;
								case 276: //Banner
									if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[3])
									{
										npcData.destroy();
									}
									break;
								default:
									break;
							}
							break;
						case 6: //House 1
							// House 1 picks chests by flat cell index, not by tag. A solved chest
							// opens; an unsolved chest 1 or 2 toggles its sprite instead.
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] && iterator - 1 == 232) //Chest 1
							{
								print("OPENING CHEST");
								npcData.openChest(false);
							}
							else if (iterator - 1 == 232)
							{
								npcData.spriteToggle();
								// Clearing the cell in the working copy affects later users of
								// currentMap. This method's loops still read ALL_MAPS.
								currentMap.overWorld[iterator - 1] = 0;
							}

							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 262) //Chest 2
							{
								npcData.openChest(false);
							}
							else if (iterator - 1 == 262)
							{
								npcData.spriteToggle();
								currentMap.overWorld[iterator - 1] = 0;
							}

							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[3] && iterator - 1 == 708) //Chest 3
							{
								npcData.openChest(false);
							}

							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[4] && iterator - 1 == 1075) //Chest 4
							{
								npcData.openChest(false);
							}
							// Cell 1075 is checked twice. When puzzle 4 is solved, the same NPC
							// both opens as a chest and is transported.
							if (iterator - 1 == 1075) //Torch
							{
								npcData.transportNPC(-29, 41);
							}

							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[5] && iterator - 1 == 1637) //Chest 5
							{
								npcData.openChest(false);
							}

							// IDs 273 and 274 are both fires on this map and are started unlit.
							if (ALL_MAPS[CURRENTMAP].overWorld[iterator - 1] == 273 || ALL_MAPS[CURRENTMAP].overWorld[iterator - 1] == 274) //Fires
							{
								npcData.fire(false);
							}

							// Tag 0 is the first NPC found in the scan; it is removed once puzzle
							// 6 is solved.
							if (npcTag == 0 && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[6])
							{
								print("HERE!!");
								npcData.destroy();
							}
							if (npcTag == 13)
							{
								// A negative x scale mirrors tag 13 for every build. Its orb only
								// lights after puzzle 7, while tag 14's orb depends on puzzle 8.
								objNPC[npcTag].transform.localScale = new Vector3(-1, 1, 1);
								if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[7])
								{
									objNPC[npcTag].GetComponent<Animator>().SetBool("orb", true);
								}
							}
							if (npcTag == 14 && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[8])
							{
								objNPC[npcTag].GetComponent<Animator>().SetBool("orb", true);
							}
							if (npcTag == 26)
							{
								npcData.moveDOWN(1, 0);
							}
							break;
						case 7: //MAYORHOUSE
							// For the scroll cell this only prints a message; the NPC is left as
							// spawned.
							if (iterator - 1 == 112) //SCROLLS
							{
								print("MOVE");
							}
							break;
						case 8: //ResHALL
							switch (npcTag)
							{
								case 1:
								case 3:
									// In the residence hall, tags 1 and 3 are fires started lit.
									npcData.fire(true);
									break;
								default:
									break;
							}
							break;
						case 9: //DUNGEON 1
							// Dungeon 1 ties puzzles 0 to 3 to chests at fixed flat indexes 146,
							// 752, 1313 and 1611.
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && iterator - 1 == 146) //Chest 1
							{
								npcData.openChest(false);
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] && iterator - 1 == 752) //Chest 2
							{
								npcData.openChest(false);
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 1313) //Chest 3
							{
								npcData.openChest(false);
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[3] && iterator - 1 == 1611) //Chest 4
							{
								npcData.openChest(false);
							}
							break;
						case 10: //SH: Desks 
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[1] && iterator - 1 == 44) //Chest 1
							{
								npcData.openChest(false);
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[0] && iterator - 1 == 274) //Chest 2
							{
								npcData.openChest(false);
							}
							// Puzzle 2 drives every desk: the desk at 821 moves up one, and the
							// desks at 823, 855 and 884 are removed.
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 821) //Desk H
							{
								npcData.moveUP(1, 0);
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 823) //Desk H
							{
								npcData.destroy();
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 855) //Desk H
							{
								npcData.destroy();
							}
							if (ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[2] && iterator - 1 == 884) //Desk H
							{
								npcData.destroy();
							}
							break;
						case 12: //Beach House
							// In the beach house, tags not listed below face up by default
							// (animation 2). Tag 1 sits once puzzle 0 is solved.
							switch (npcTag)
							{
								case 1:
									if (getPuzzle(0))  //Starts sitting if sail is attached to the boat
									{
										npcData.state = 1;
									}
									break;
								case 3:
								case 6:
									npcData.Animation(3);
									break;

								case 7:
									npcData.Animation(4);
									break;
								default:
									npcData.Animation(2);
									break;
							}
							break;
						case 14: //Dungeon 4
							// Dungeon 4 keys everything by tag. Puzzles 4, 5 and 14 remove
							// blockers, puzzles 6, 7 and 13 open chests, and puzzles 12 and 15
							// light orbs.
							switch (npcTag)
							{
								case 6:
									if (getPuzzle(4))
									{
										npcData.destroy();
									}
									break;
								case 7:
									if (getPuzzle(5))
									{
										npcData.destroy();
									}
									break;
								case 13:
									if (getPuzzle(13))
									{
										npcData.openChest(false);
									}
									break;
								case 12:
								case 14:
								case 23:
								case 24:
								case 25:
									npcData.fire(true);
									break;
								case 30: //VINECHEST
									if (getPuzzle(7))
									{
										npcData.openChest(false);
									}
									break;
								case 43: //VINELOCK
									if (getPuzzle(14))
									{
										npcData.destroy();
									}
									break;
								case 68:
									// Tag 68 has its animator put directly into state 1 on every
									// build.
									npcData.GetComponent<Animator>().SetInteger("state", 1);
									break;
								case 89:
									if (getPuzzle(12))
									{
										npcData.state = 1;
										npcData.GetComponent<Animator>().SetBool("orb", true);
									}
									break;
								case 90:
									if (getPuzzle(15))
									{
										npcData.state = 1;
										npcData.GetComponent<Animator>().SetBool("orb", true);
									}
									break;
								case 98: //Chest
									if (getPuzzle(6))
									{
										npcData.openChest(false);
									}
									break;
								default:
									break;
							}
							break;
						case 15: //G Forest
							// G Forest matches on ID rather than tag, so every fire with ID 274 is
							// lit.
							switch (npcData.ID)
							{
								case 274:
									npcData.fire(true);
									break;
								default:
									break;
							}
							break;
						case 18: // Room 4
							switch (npcTag)
							{
								case 9: // Left Door
									// In room 4, tags 9 and 37/90 are only restyled. Tags 50, 83
									// and 94 are removed once puzzles 0, 1 and 2 are solved.
									npcData.GetComponent<Animator>().SetInteger("state", 1);
									break;
								case 37:
								case 90:
									npcData.GetComponent<SpriteRenderer>().flipX = true;
									break;

								case 38:
								case 62:
								case 65:
								case 84:
								case 86:
								case 88:
								case 91:
									npcData.fire(true);
									break;
								case 50:
									if (getPuzzle(0))
									{
										npcData.destroy();
									}
									break;
								case 83:
									if (getPuzzle(1))
									{
										npcData.destroy();
									}
									break;
								case 94:
									if (getPuzzle(2))
									{
										npcData.destroy();
									}
									break;
								default:
									break;
							}
							break;

						case 21: //House 3
							if (npcTag == 0)
							{
								npcData.state = 1;
							}
							break;
						case 22: //Room 3
							// These nine tags start in state 1. Separately, any fire, whichever
							// its tag, is lit.
							if (new int[] { 1, 3, 6, 10, 23, 25, 26, 32, 33 }.Contains(npcTag))
							{
								npcData.state = 1;
							}
							if (npcData.ID == 273 || npcData.ID == 274)
							{
								npcData.fire(true);
							}
							break;
						case 23: //Room 2
							if (npcData.ID == 273 || npcData.ID == 274)
							{
								npcData.fire(true);
							}

							if (npcData.ID == 259)
							{
								// Every ID 259 NPC in room 2 lights its orb and advances its state
								// by one from the prefab's starting value.
								objNPC[npcTag].GetComponent<Animator>().SetBool("orb", true);
								npcData.state++;
							}
							break;
						case 25: //Room 1
							print("ID: " + npcData.ID);
							if (npcData.ID == 273 || npcData.ID == 274)
							{
								// Only the fires with tags in this list are lit; others with ID
								// 273 or 274 stay unlit.
								if (new int[] { 0, 2, 3, 10, 13, 11, 16, 17, 19, 20, 21, 22, 23, 24 }.Contains(npcData.tag))
								{
									npcData.fire(true);
								}
							}
							break;
						case 26: // Room 8
							if (npcData.ID == 273 || npcData.ID == 274)
							{
								npcData.fire(true);
							}
							break;
						case 27: // Room 5
                            if (npcData.ID == 273 || npcData.ID == 274)
                            {
                                // Room 5 follows the same rule as room 1, with its own list of lit
                                // fire tags.
                                if (new int[] { 0, 2, 7, 9, 11, 12, 13, 16, 18, 17, 19 }.Contains(npcData.tag)) //All Fires
                                {
                                    npcData.fire(true);
                                }
                            }
							break;
						case 28: //Room 10
							switch (npcData.ID)
							{
								case 261: //TORCHES
									// In room 10, only the torches with ID 261 toggle.
									npcData.spriteToggle();
									break;
								default:
									break;
							}
							break;
						default:
							break;
					}

					// npcTag advances only for non-empty cells, which keeps tags dense: the nth
					// NPC found in scanning order gets tag n − 1.
					npcTag++;
				}
			}
		}

		// Runs after every overworld NPC exists, so getNPC can reach any tag assigned above.
		// buildNPC takes an ID, a flat cell index and a tag, and getNPC uses that same tag
		// afterwards.
		switch (CURRENTMAP)
		{
			case 1:
				if (getPuzzle(0))
				{
					// On map 1, an NPC with ID 265 is added at cell 2944 with tag 10 once puzzle 0
					// is solved.
					buildNPC(265, 2944, 10);
				}
				break;
			case 2: //Town
				// The town's facings are fixed by tag on every build, independent of puzzle state.
				getNPC(6).GetComponent<NPC>().Animation(2);
				getNPC(7).GetComponent<NPC>().Animation(1);
				getNPC(10).GetComponent<NPC>().Animation(2);
				getNPC(11).GetComponent<NPC>().Animation(4);
				getNPC(15).GetComponent<NPC>().Animation(4);
				getNPC(16).GetComponent<NPC>().Animation(4);
				break;
			case 3:
				if (!getPuzzle(2))
				{
					// These are the same tags the first switch gives to the column-19 torch pair
					// under the same condition; they are nudged right by one.
					getNPC(4).GetComponent<NPC>().moveRIGHT(1, 0);
					getNPC(5).GetComponent<NPC>().moveRIGHT(1, 0);
				}
				break;
			case 7:
				if(getPuzzleArray(6)[6])
				{
					// The mayor's house gains an ID 262 NPC at cell 292, with tag −1, once map 6's
					// puzzle 6 is solved.
					Instance.buildNPC(262, 292, -1);
				}
				break;
			case 9:
				// Three ID 301 NPCs are placed at cells 60 apart, with tags 30 to 32.
				buildNPC(301, 617, 30);
				buildNPC(301, 677, 31);
				buildNPC(301, 737, 32);
				break;
			case 11:
				// Map 11 depends on map 10's puzzle 2, the same flag that moves and removes the
				// desks there.
				if (ALL_MAPS[10].mapPuzzlesSolved[2])
				{
					buildNPC(283, 199, 0);
					buildNPC(283, 205, 1);
					buildNPC(283, 261, 2);
					getNPC(0).GetComponent<NPC>().Animation(4);
					getNPC(1).GetComponent<NPC>().Animation(3);
					getNPC(2).GetComponent<NPC>().Animation(2);
				}
				break;
			case 14:
				// Tag 89 is flipped in every case, while its orb state was already set in the NPC
				// pass.
				getNPC(89).GetComponent<SpriteRenderer>().flipX = true;
				if (getPuzzle(0))
				{
					// coordinate2Dto1D turns (49, 22) into the flat index that buildNPC expects.
					// The chest gets tag 104.
					Instance.buildNPC(275, Instance.coordinate2Dto1D(49, 22), 104);
				}
				if (getPuzzle(1))
				{
					// getNPC(104) is the chest built just above, so this relies on puzzle 0 being
					// solved whenever puzzle 1 is. Chests 105 and 106 below follow the same
					// pairing.
					getNPC(104).GetComponent<NPC>().openChest(false);
				}

				if (getPuzzle(2))
				{
					// Each mirror NPC with ID 298 is destroyed once puzzle 2 is solved, and those
					// with ID 299 once puzzle 3 is.
					foreach (int i in Instance.findAllMirrorNPC(298, true))
					{
						Instance.getNPC(i).GetComponent<NPC>().destroy();
					}
					
				}
				if (getPuzzle(3))
				{
					foreach (int i in Instance.findAllMirrorNPC(299, true))
					{
						Instance.getNPC(i).GetComponent<NPC>().destroy();
					}

				}

				if (getPuzzle(11))
				{
					Instance.buildNPC(275, Instance.coordinate2Dto1D(39, 7), 105);
				}
				if (getPuzzle(8))
				{
					getNPC(105).GetComponent<NPC>().openChest(false);
				}
				if (getPuzzle(9))
				{
					Instance.buildNPC(275, Instance.coordinate2Dto1D(29, 7), 106);
				}
				if (getPuzzle(10))
				{
					getNPC(106).GetComponent<NPC>().openChest(false);
				}
				break;
			case 15:
				if (getPuzzle(1))
				{
					getNPC(11).GetComponent<NPC>().openChest(false);
				}
				if (getPuzzle(2))
				{
					getNPC(15).GetComponent<NPC>().openChest(false);
				}
				break;
			case 16:
				if(getPuzzle(0))
				{
					getNPC(0).GetComponent<NPC>().state = 1;
				}
				if(getPuzzle(1))
				{
					getNPC(2).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(2))
				{
					getNPC(6).GetComponent<NPC>().openChest(false);
				}
				break;
			case 17:
				if(getPuzzle(0))
				{
					// Each solved puzzle shifts its own pair of blocks one step: 8 and 9 right, 13
					// and 14 left, 16 and 17 down.
					getNPC(8).GetComponent<NPC>().moveRIGHT(1, 0);
					getNPC(9).GetComponent<NPC>().moveRIGHT(1, 0);
				}
				if(getPuzzle(1))
				{
					getNPC(13).GetComponent<NPC>().moveLEFT(1, 0);
					getNPC(14).GetComponent<NPC>().moveLEFT(1, 0);
				}
				if(getPuzzle(2))
				{
					getNPC(16).GetComponent<NPC>().moveDOWN(1, 0);
					getNPC(17).GetComponent<NPC>().moveDOWN(1, 0);
				}
				if(getPuzzle(3))
				{
					getNPC(18).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(4))
				{
					getNPC(6).GetComponent<NPC>().openChest(false);
				}
				break;
			case 18:
				if(getPuzzle(3))
				{
					// Tag 72 is moved and put in state 1 once puzzle 3 is solved.
					getNPC(72).GetComponent<NPC>().transportNPC(-30, 42);
					getNPC(72).GetComponent<NPC>().state = 1;
				}
				if(getPuzzle(4))
				{
					getNPC(99).GetComponent<NPC>().state = 1;
				}
				if(getPuzzle(5))
				{
					// The chest built for puzzle 5 gets tag 111, which puzzle 6 then opens.
					Instance.buildNPC(275, Instance.coordinate2Dto1D(16, 37), 111);
				}
				if(getPuzzle(6))
				{
					getNPC(111).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(7))
				{
					getNPC(82).GetComponent<NPC>().openChest(false);
				}

				//STATUE
				if(!(getPuzzle(8)))
				{
					// The statue shifts right only while puzzle 8 is still unsolved.
					getNPC(104).GetComponent<NPC>().moveRIGHT(1, 0);
				}

				//RELIC AND BLOCKS
				getNPC(76).GetComponent<NPC>().moveDOWN(1, 0);
				getNPC(81).GetComponent<NPC>().moveDOWN(1, 0);
				getNPC(87).GetComponent<NPC>().moveDOWN(1, 0);
				getNPC(92).GetComponent<NPC>().moveLEFT(1, 0);

				//BOSS BATTLE
				buildNPC(303, 2328, 120);
				buildNPC(275, 3430, 121);
				if(getPuzzle(9))
				{
					getNPC(121).GetComponent<NPC>().openChest(false);
				}

				//BRASIER
				if (!getPuzzle(10))
				{
					// The brazier exists until puzzle 10 is solved. That same flag changes floor
					// cell 95 on map 16 in the floor pass.
					buildNPC(309, 532, 122);
				}

				//WIND HALVES
				buildNPC(303, 4292, 123);
				buildNPC(303, 4651, 124);
				buildNPC(303, 4474, 125);
				break;
			case 19:
				if(getPuzzle(0))
				{
					getNPC(4).GetComponent<NPC>().openChest(false);
				}
				if (getPuzzle(1))
				{
					getNPC(11).GetComponent<NPC>().openChest(false);
				}
				break;
			case 20:
				// The chest opens if either this map's puzzle 0 or map 23's puzzle 0 is solved.
				if (getPuzzle(0))
				{
					getNPC(0).GetComponent<NPC>().openChest(false);
				}
				else if (getPuzzleArray(23)[0] == true)
				{
					getNPC(0).GetComponent<NPC>().openChest(false);
				}
				break;
			case 24:
				getNPC(1).GetComponent<NPC>().Animation(2);
				getNPC(15).GetComponent<NPC>().Animation(2);
				getNPC(18).GetComponent<NPC>().Animation(4);
				if(getPuzzle(0))
				{
					getNPC(13).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(1))
				{
					getNPC(22).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(2))
				{
					getNPC(19).GetComponent<NPC>().openChest(false);
				}
				break;
			case 25: //Room 1
				// Room 1 always gains an ID 261 NPC at cell 158 with tag 33.
				buildNPC(261, 158, 33);
				if(getPuzzle(0))
				{
					getNPC(1).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(5))
				{
					getNPC(18).GetComponent<NPC>().openChest(false);
				}
				if(getPuzzle(6))
				{
					getNPC(27).GetComponent<NPC>().openChest(false);
				}

				// These NPCs borrow their sprites from floor tile prefabs, so they look like floor
				// tiles 124, 153, 154 or 156.
				getNPC(4).GetComponent<SpriteRenderer>().sprite = Tiles[124].GetComponent<SpriteRenderer>().sprite;
				getNPC(5).GetComponent<SpriteRenderer>().sprite = Tiles[124].GetComponent<SpriteRenderer>().sprite;
				getNPC(6).GetComponent<SpriteRenderer>().sprite = Tiles[156].GetComponent<SpriteRenderer>().sprite;
				getNPC(7).GetComponent<SpriteRenderer>().sprite = Tiles[156].GetComponent<SpriteRenderer>().sprite;
				getNPC(8).GetComponent<SpriteRenderer>().sprite = Tiles[153].GetComponent<SpriteRenderer>().sprite;
				getNPC(9).GetComponent<SpriteRenderer>().sprite = Tiles[154].GetComponent<SpriteRenderer>().sprite;
					break;
			case 27: //Browtitch Forest
				if (getPuzzle(0)) //CHEST
				{
					getNPC(1).GetComponent<NPC>().openChest(false);
				}
				if (getPuzzle(1)) //CHEST
				{
					getNPC(10).GetComponent<NPC>().openChest(false);
				}
				getNPC(5).GetComponent<SpriteRenderer>().sprite = Tiles[156].GetComponent<SpriteRenderer>().sprite;
				getNPC(6).GetComponent<SpriteRenderer>().sprite = Tiles[156].GetComponent<SpriteRenderer>().sprite;
				getNPC(7).GetComponent<SpriteRenderer>().sprite = Tiles[153].GetComponent<SpriteRenderer>().sprite;
				getNPC(8).GetComponent<SpriteRenderer>().sprite = Tiles[154].GetComponent<SpriteRenderer>().sprite;
				break;
			case 28:
				if (getPuzzle(0))
				{
					// The chests at cells 1722 and 2689 get tags 55 and 56; puzzles 1 and 3 only
					// open chests that puzzles 0 and 2 built.
					buildNPC(275, 1722, 55);
				}
				if (getPuzzle(1))
				{
					getNPC(55).GetComponent<NPC>().openChest(false);
				}
				if (getPuzzle(2))
				{
					buildNPC(275, 2689, 56);
				}
				if (getPuzzle(3))
				{
					getNPC(56).GetComponent<NPC>().openChest(false);
				}
				// Slots 9 and 10 are reached through objNPC directly rather than through getNPC.
				objNPC[9].GetComponent<SpriteRenderer>().flipX = true;
				if (getPuzzle(4))
				{
					objNPC[9].GetComponent<Animator>().SetBool("orb", true);
				}
				if (getPuzzle(5))
				{
					objNPC[10].GetComponent<Animator>().SetBool("orb", true);
				}
				if (!getPuzzle(7)) //Buries the bone
				{
					// The ID 317 NPC at cell 217 stays in place until puzzle 7 is solved.
					buildNPC(317, 217, 60);
				}
				break;
			default:
				break;
		}

		//==========================================================================================BUILD FLOOR
		iterator = 0;
		for (int rows = 0; rows < ALL_MAPS[CURRENTMAP].height; rows++)
		{
			for (int columns = 0; columns < ALL_MAPS[CURRENTMAP].width; columns++)
			{
				Vector3 pos = new Vector3(columns * tileSize, rows * tileSize * -1, 0);
				iterator++;

				//FLOOR
				if (ALL_MAPS[CURRENTMAP].floor[iterator - 1] - 1 != -1)
				{
					objFlr[iterator - 1] = Instantiate(Tiles[ALL_MAPS[CURRENTMAP].floor[iterator - 1] - 1], pos, Quaternion.identity);
					tileData thisTile = objFlr[iterator - 1].GetComponent<tileData>();
					thisTile.ID = ALL_MAPS[CURRENTMAP].floor[iterator - 1] - 1;

					// The floor tile's tag is its flat index, which the per-map switches below
					// match against.
					thisTile.tag = iterator - 1;

					if (thisTile.ID == 87 || thisTile.ID == 88)
					{
						// Tile IDs 87 and 88 are switched to their alpha look on every map.
						thisTile.alpha();
					}

					switch (CURRENTMAP)
					{

						case 2:
							//ASSETS FROM HOUSE DESIGN TILESET
							if (columns == 39 || (columns == 31 && rows == 1) || (columns == 31 && rows == 19) || (columns == 31 && rows == 21) || (columns == 31 && rows == 26) || (columns == 36 && rows == 18) || (columns == 36 && rows == 19) || (columns == 36 && rows == 21) && CURRENTMAP == 2)
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}
							//ASSET FROM RUINED CORRIDOR TILESET
							destroyFloor(1338);
							buildFloor(169, 1338);
							break;
						case 3:
							//ASSET FROM HOUSE DESIGN TILESET
							if (columns == 16 && Enumerable.Range(66, 4).Contains(rows))
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}
							break;
						case 5: //WOODWRKSHP
							// This tests iterator rather than iterator − 1, so the tile scaled
							// here sits at flat index 913.
							if (new int[] { 914 }.Contains(iterator))
							{
								thisTile.transform.localScale = new Vector3(-1, 1, 1);
							}
							break;

						case 6:
							// Cell 517 is replaced by tile 67 once puzzle 6 is solved.
							if (iterator - 1 == 517 && ALL_MAPS[CURRENTMAP].mapPuzzlesSolved[6])
							{
								destroyFloor(517);
								buildFloor(67, 517);
							}

							//ASSETS FROM RUINED CORRIDOR TILESET
							switch (columns)
							{
								case 6:
									if (!Enumerable.Range(44, 2).Contains(rows)) { continue; }
									break;
								case 8:
									if (!Enumerable.Range(11, 2).Contains(rows) && (!Enumerable.Range(22, 2).Contains(rows))) { continue; }
									break;
								case 11:
									if (!Enumerable.Range(44, 2).Contains(rows)) { continue; }
									break;
								case 23:
									if (!Enumerable.Range(11, 2).Contains(rows) && (!Enumerable.Range(22, 2).Contains(rows))) { continue; }
									break;
								case 35:
								case 42:
									if (!Enumerable.Range(22, 2).Contains(rows)) { continue; }
									break;
								case 38:
									if (!Enumerable.Range(11, 2).Contains(rows)) { continue; }
									break;
								default:
									continue;
							}
							//ASSET FROM HOUSE DESIGN TILESET
							objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							break;

						case 7: //MAYORHOUSE
							// On map 7, tile 173 is flipped vertically only on row 1.
							if (rows == 1 && thisTile.ID == 173)
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipY = true;
							}
							break;
						case 9: //DUNGEON 1
							// Rows 14 to 18 of column 27 are mirrored.
							if (columns == 27 && Enumerable.Range(14, 5).Contains(rows))
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}
							// Flat indexes 621 to 623 flip vertically and turn −90°; the
							// three-cell rows listed below turn +90°.
							switch (thisTile.tag)
							{
								case 621:
								case 622:
								case 623:
									thisTile.GetComponent<SpriteRenderer>().flipY = true;
									objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, -90));
									break;
								case 681:
								case 682:
								case 683:
								case 741:
								case 742:
								case 743:
								case 801:
								case 802:
								case 803:
									objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, 90));
									break;
								default:
									break;
							}
							break;
						case 11: //SH
							if (columns == 8 && Enumerable.Range(7, 3).Contains(rows))
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}
							break;
						case 13: //GASTCAVE
							if (columns == 55 && Enumerable.Range(23, 4).Contains(rows))
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}
							break;
						case 14: //DUNGEON 4
							// In dungeon 4, locks and blockers are replaced by tile 67 once the
							// puzzle that owns them is solved.
							switch (thisTile.tag)
							{
								//FLIP X
								case 696: //Lock
								case 756: //Lock
								case 1371: //Lock
								case 1431: //Lock
								case 3246:
								case 3306:
									objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
									break;
								//LOCKS THAT GET DESTROYED
								case 637: //Lock 3
								case 697: //Lock 1
									if (getPuzzle(4))
									{
										destroyFloor(thisTile.tag);
										buildFloor(67, thisTile.tag);
									}
									break;

								case 1312: //Lock 2
								case 1372: //Lock 0
									if (getPuzzle(5))
									{
										destroyFloor(thisTile.tag);
										buildFloor(67, thisTile.tag);
									}
									break;
								case 3187:
								case 3247:
								case 3307:
									// These three cells open only when both puzzle 12 and puzzle
									// 15 are solved, the same puzzles that light orbs 89 and 90.
									if (getPuzzle(12) && getPuzzle(15))
									{
										destroyFloor(thisTile.tag);
										buildFloor(67, thisTile.tag);
									}
									break;
							}
							break;
						case 15: //G Forest
							switch (thisTile.tag)
							{
								case 155:
								case 156:
								case 157:
								case 158:
								case 159:
								case 160:
								case 161:
									thisTile.GetComponent<SpriteRenderer>().flipY = true;
									objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, -90));
									break;
								case 200:
								case 201:
								case 202:
								case 203:
								case 204:
								case 205:
								case 206:
								case 245:
								case 246:
								case 247:
								case 248:
								case 249:
								case 250:
								case 251:
									objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, 90));
									break;
								default:
									break;
							}
							break;
						case 16:
							// Cell 95 of map 16 follows map 18's puzzle 10, the brazier puzzle.
							if(iterator - 1 == 95 && ALL_MAPS[18].mapPuzzlesSolved[10])
							{
								destroyFloor(95);
								buildFloor(70, 95);
							}
							break;
						case 18:
							//WIND HALVES
							if (iterator - 1 == 4660)
							{
								destroyFloor(4561);
								buildFloor(70, 4561);
								destroyFloor(4660);
								buildFloor(71, 4660);
								destroyFloor(4479);
								buildFloor(71, 4479);
								destroyFloor(4569);
								buildFloor(71, 4569);
							}
							break;
						case 19: //ROOM 10
							// The first two lists turn tiles +90° or −90°. The third flips
							// horizontally, and some cells appear in both a rotation list and the
							// flip list.
							if (new int[] { 155, 156, 157, 158, 159, 200, 201, 202, 203, 204, 520, 1054, 1055, 1056, 1057, 1058, 1059, 1060, 1061, 1099, 1100, 1101, 1102, 1103, 1104, 1105, 1106, 1144, 1145, 1146, 1147, 1148, 1149, 1150, 1151, 1370, 1371, 1415, 1416, 1492, 1642, 1673, 1732 }.Contains(thisTile.tag))
							{
								objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, 90));
							}
							else if (new int[] { 776, 777, 778, 779, 780, 781, 785, 786, 787, 788, 789, 790, 823, 824, 825, 826, 832, 833, 834, 1495, 1496, 1497, 1600, 1601, 1734, 2214, 2179, 2180, 2181, 2182, 2183, 2184, 2269 }.Contains(thisTile.tag))
							{
								objFlr[thisTile.tag].transform.Rotate(new Vector3(0, 0, -90));
							}

							if (new int[] { 739, 784, 829, 874, 1054, 1055, 1056, 1057, 1058, 1059, 1060, 1061, 1099, 1100, 1101, 1102, 1103, 1104, 1105, 1106 }.Contains(thisTile.tag))
							{
								objFlr[thisTile.tag].GetComponent<SpriteRenderer>().flipX = true;
							}
							break;
						case 23: //Room 2
							// These NPC tweaks, and the puzzle 0 swap of cell 1147, sit in the
							// floor switch, so they repeat for every non-empty floor cell of room
							// 2.
							getNPC(0).GetComponent<NPC>().Animation(2);
							getNPC(27).GetComponent<SpriteRenderer>().flipX = true;
							if (getPuzzle(0))
							{
								Instance.getNPC(15).GetComponent<NPC>().destroy();
								Instance.destroyFloor(1147);
								Instance.buildFloor(67, 1147);

							}
							break;
						case 24:
							// Rows 5 to 14 of column 6 are mirrored.
							if (columns == 6 && Enumerable.Range(5, 10).Contains(rows)) //ASSET FROM WOODLAND TILESET
							{
								objFlr[iterator - 1].GetComponent<SpriteRenderer>().flipX = true;
							}

							break;
						case 25: //Room 1
							// Each solved puzzle from 1 to 4 swaps a pair of cells to tile 132.
							// This runs on every non-empty floor cell of room 1.
							if (getPuzzle(1))
							{
								destroyFloor(900);
								destroyFloor(848);
								buildFloor(132, 848);
								buildFloor(132, 900);
							}
							if (getPuzzle(2))
							{
								destroyFloor(1261);
								destroyFloor(1313);
								buildFloor(132, 1261);
								buildFloor(132, 1313);
							}
							if (getPuzzle(3))
							{
								destroyFloor(423);
								destroyFloor(475);
								buildFloor(132, 423);
								buildFloor(132, 475);
							}
							if (getPuzzle(4))
							{
								destroyFloor(857);
								destroyFloor(909);
								buildFloor(132, 857);
								buildFloor(132, 909);
							}
							break;
						case 26:
							// Cell 38 shows tile 130 until puzzle 0 is solved.
							if(iterator - 1 == 38 && !getPuzzle(0))
							{
								destroyFloor(38);
								buildFloor(130, 38);
							}
							break;
						case 28:
							// The trigger is cell 1117, which comes after 1027 in the scan, so
							// both cells exist before they are replaced with tile 67.
							if (iterator - 1 == 1117 && getPuzzle(6)) //Becoming the void hole
							{
								destroyFloor(1027);
								destroyFloor(1117);
								buildFloor(67, 1027);
								buildFloor(67, 1117);
							}
							break;
						default:
							break;
					}
				}

			}
		}
		// Particles are checked only after every NPC and floor tile is in place.
		particleCheck();
		// This is the only point where input comes back on after the rebuild.
		Input_Manager.Instance.disableInput = false;
	}
}
