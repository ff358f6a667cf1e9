/*
 * Keeps the game's shared state in one MonoBehaviour reached through Instance, and runs menu
 * actions: name entry, equipping gear, using and discarding items, flute warps and blacksmith
 * setup. Item actions are coroutines that set USEITEM as a re-entry guard, post a prompt with
 * setQuestion, wait until textDisplay clears, and then branch on ANSWER, where 0 confirms.
 * Blacksmith work starts in openSmith, which fills smithItems through buildSmithItems by turning
 * weapon IDs into item IDs. smithRemoval, smithUpgrade and smithReward turn those item IDs back
 * into weapon IDs with the same offsets, and smithReset clears the selection and rebuilds the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class GameManager : MonoBehaviour
{

	// Singleton instance
	static GameManager _instance;

	/// <summary>
	/// When _instance is null, the getter creates a GameObject named GameManager and adds this
	/// component to it, then returns _instance.
	/// </summary>
	public static GameManager Instance {
		get {
			if (_instance == null) {
				GameObject gameManager = new GameObject ("GameManager");
				gameManager.AddComponent<GameManager> ();
			}
			return _instance;
		}
	}

	// Main instance variable
	public PlayerManager player;

	public textDB TEXTDB;

	public Renderer playersprite;

	/// <summary>
	/// Starts at TITLE_MENU. StartGame moves it to INTRO and openSmith moves it to BLACKSMITH.
	/// </summary>
	public GAMESTATE gameState = GAMESTATE.TITLE_MENU;

	public bool newGamePlus = false;

	public bool beatRival = false;

	public float gameVersion = 1.3f;

	public string gameMSG = "";

	public bool gameAnimationsOff = false;

	public int menuOption;

	public IEnumerator introCo = null;

	public int creationOption;

	/// <summary>
	/// Re-entry guard for DiscardItem and UseItem. While it is set, a second call ends at once, so
	/// only one confirmation prompt runs at a time.
	/// </summary>
	public bool USEITEM = false;

	// Blacksmith variables
	public bool SMITHACTIVE = false;

	/// <summary>
	/// smithSelect, smithSelect2 and smithResult hold item IDs from smithItems, with -1 meaning
	/// nothing is chosen. openSmith and smithReset set all three back to -1.
	/// </summary>
	public int smithSelect;

	public int smithSelect2;

	public int smithResult;

	public bool smithMeteor = false;

	/// <summary>
	/// itemOneLevel, itemTwoLevel and smithLevel start at 1, and smithReset returns all three to 1.
	/// </summary>
	public int itemOneLevel = 1;

	public int itemTwoLevel = 1;

	public int smithLevel = 1;

	// Used for Ty's shop and the blacksmith's shop
	public bool SHOPACTIVE = false;

	public bool INNKEEPER = false;

	// When player selects an item in a menu, it's saved here - used in inventory and the shops
	public Item selectedItem = null;

	/// <summary>
	/// equipWeapon reads this field, so it must be set to the chosen gear before that call.
	/// </summary>
	public Weapon selectedGear = null;

	public List<Weapon> filteredEquipBag = new List<Weapon> ();

	public bool PRETITLE = false;

	public bool QUITPROMPT = false;

	bool msganswer;

	public bool inBattle = false;

	public bool pause = false;

	public Text writer;

	public bool textDisplay;

	public GameObject msgBG;

	public Canvas gameCanvas;

	public bool inputWait = false;

	public bool ynDisplay = false;

	bool QUESTION = false;

	public bool GAINEXP = false;

	public int petdog = 0;

	bool optionsloaded = false;

	/// <summary>
	/// A letterIndex of 0..25 picks a letter A..Z and appends it, and any negative value deletes the
	/// last character. Values above 25 are out of range for the letter string. Names are capped at
	/// six characters: with "ABCDEF" and letterIndex 6, the last letter is replaced and the result is
	/// "ABCDEG".
	/// </summary>
	public void modName (int letterIndex = 0)
	{
		String letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		if (letterIndex >= 0) {
			if (tempName.Length < 6)
				tempName += letters.Substring (letterIndex, 1);
			else
				tempName = tempName.Substring (0, 5) + letters.Substring (letterIndex, 1);
		} else {
			// Deleting from an empty name does nothing, so repeated backspaces cannot throw.
			if (tempName.Length > 0) {
				tempName = tempName.Substring (0, tempName.Length - 1);
			}
		}
	}

	/// <summary>
	/// StartCoroutine runs specialAction up to its first yield before it returns, so equippedSpell
	/// becomes -1 only after that first step has run.
	/// </summary>
	public void StartGame ()
	{
		gameState = GAMESTATE.INTRO;
		player.setEncounter (false);
		StartCoroutine (specialAction (1, 0, 0));
		player.equippedSpell = -1;
	}

	public void setPlayerName (string name)
	{
		CHARACTER_CLASS [0].name = name;
	}

	public void setRivalName (string name)
	{
		// Slot 13 of ALL_MONSTERS holds the rival, and setRivalName and getRivalName both use that
		// index.
		ALL_MONSTERS [13].name = name;
	}

	public string getRivalName ()
	{
		return ALL_MONSTERS [13].name;
	}

	public monster getMonster (int index)
	{
		return ALL_MONSTERS [index];
	}

	/// <summary>
	/// ID 100 is skipped here and reported as 0 by getMonsterCounter. Any other ID indexes
	/// monstersDefeated directly and must be in range.
	/// </summary>
	public void setMonsterCounter (int ID)
	{
		if (ID == 100)
			return;
		monstersDefeated [ID]++;
	}

	public int getMonsterCounter (int ID)
	{
		if (ID == 100)
			return 0;
		return monstersDefeated [ID];
	}

	public Move getMove (int ID)
	{
		return ALL_MOVES [ID];
	}

	public string getNodeText (int num)
	{
		return nodeText [num];
	}

	public Weapon getWeapon (int ID)
	{
		return ALL_WEAPONS [ID];
	}

	/// <summary>
	/// Gear types map to slots as BODY 0, PRIMARY 1, SECONDARY 2 and BOOTS 3. For each type, the
	/// selected piece leaves the bag by ID first. The slot's current piece, if any, is then read
	/// and returned to the bag before equip overwrites the slot. A type outside these four equips
	/// nothing, but equipCalc and updateStats still run.
	/// </summary>
	public void equipWeapon ()
	{
		Weapon equippedGear = selectedGear;
		switch (equippedGear.type) {
		case weaponType.BODY: 
			if (player.getEquipped (0) != null) {
				player.removeWeapon (selectedGear.ID);
				player.addWeapon (player.getEquipped (0));
				player.equip (0, equippedGear);
			} else {
				player.removeWeapon (selectedGear.ID);
				player.equip (0, equippedGear);
			}
			break;
		case weaponType.PRIMARY:
			if (player.getEquipped (1) != null) {
				player.removeWeapon (selectedGear.ID);
				player.addWeapon (player.getEquipped (1));
				player.equip (1, equippedGear);
			} else {
				player.removeWeapon (selectedGear.ID);
				player.equip (1, equippedGear);
			}
			break;
		case weaponType.SECONDARY:
			if (player.getEquipped (2) != null) {
				player.removeWeapon (selectedGear.ID);
				player.addWeapon (player.getEquipped (2));
				player.equip (2, equippedGear);
			} else {
				player.removeWeapon (selectedGear.ID);
				player.equip (2, equippedGear);
			}
			break;
		case weaponType.BOOTS:
			if (player.getEquipped (3) != null) {
				player.removeWeapon (selectedGear.ID);
				player.addWeapon (player.getEquipped (3));
				player.equip (3, equippedGear);
			} else {
				player.removeWeapon (selectedGear.ID);
				player.equip (3, equippedGear);
			}
			break;
		}
		player.equipCalc ();
		player.updateStats ();
	}

	/// <summary>
	/// Bag kinds map as 0 key, 1 normal, 2 craft, 3 weapon. Each check uses &lt;=, so it passes
	/// while the count is at or below the limit. For example, a weapon count of 9 still returns
	/// true, which lets the bag reach 10. An unknown type always returns false.
	/// </summary>
	public bool canCarry (int bagKind)
	{
		switch (bagKind) {
		case 0:
			if (player.getKeyCount () <= 15)
				return true;
			break;
		case 1:
			if (player.getItemCount () <= 9)
				return true;
			break;
		case 2:
			if (player.getCraftCount () <= 25) {
				return true;
			}
			break;
		case 3:
			if (player.getWeaponCount () <= 9)
				return true;
			break;
		}
		return false;
	}

	public Item getItem (int index)
	{
		return ALL_ITEMS [index];
	}

	public void discardItem (int ID)
	{
		StartCoroutine (DiscardItem (ID));
	}

	/// <summary>
	/// Asks with text 293 plus the item name. Answer 0 removes the item. Any other answer restores
	/// menuOption from creationOption. Both paths reset SelectZ to -1 before the guard is released.
	/// </summary>
	public IEnumerator DiscardItem (int ID)
	{
		if (USEITEM)
			yield break;
		USEITEM = true;
		setQuestion (TEXTDB.getText (293) + " " + ALL_ITEMS [ID].getName () + "?");
		// The short wait comes before textDisplay is polled, so polling starts only after the
		// question has been posted.
		yield return new WaitForSeconds(0.05f);
		while (Instance.textDisplay)
			yield return null;
		if (ANSWER != 0) {
			menuOption = creationOption;
			battleEngine.Instance.textureMNG.SelectZ = -1;
		} else {
			removeItem (ID);
			battleEngine.Instance.textureMNG.SelectZ = -1;
		}
		USEITEM = false;
	}

	public void useItem (int ID)
	{
		StartCoroutine (UseItem (ID));
	}

	/// <summary>
	/// Uses the same guard and yes/no prompt as DiscardItem, with text 294. On a yes, the item ID
	/// picks the effect. Cure and heal items are removed only when they take effect. Items 35, 36,
	/// 40 and 44 toggle equippedSpell. 37 and 41 warp. Any ID without a case shows text 21.
	/// </summary>
	IEnumerator UseItem (int ID)
	{
		if (USEITEM)
			yield break;
		USEITEM = true;
		setQuestion (TEXTDB.getText (294) + " " + ALL_ITEMS [ID].getName () + "?");
		yield return new WaitForSeconds(0.05f);
		while (Instance.textDisplay)
			yield return null;
		if (ANSWER != 0) {
			menuOption = creationOption;
		} else {
			switch (ID) {
			case 0:
				// Items 0, 4, 42 and 45 each cure one status (poison, paralysis, burn, frozen). If
				// the player has some other status, the item shows its refusal text and stays in
				// the bag.
				if (checkStatus (status.POISONED)) {
					cureStatus ();
					setandtype (TEXTDB.getText (296));
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (295));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 1:
				// Items 1, 38 and 46 refuse at full health. Otherwise they heal 30, 75, or 15 HP
				// plus 15 MP, and are then removed.
				if (fullHealth ()) {
					setandtype (TEXTDB.getText (297));
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (298));
					healAmount (30);
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 4:
				if (checkStatus (status.PARALYZED)) {
					cureStatus ();
					setandtype (TEXTDB.getText (300));
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (299));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 23:
				// Needs at least one spell. The MONSTERSTONE menu opens, and A_PRESSED is cleared
				// so an earlier press is not taken as the choice. The code then waits for A and
				// reads menuOption as the index of the spell to forget.
				if (player.team [0].getSpellCount () > 0) {
					battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.MONSTERSTONE;
					menuOption = 0;
					Input_Manager.Instance.A_PRESSED = false;
					while (!Input_Manager.Instance.A_PRESSED)
						yield return null;
					Move deleted = player.team [0].getSpell (menuOption);
					yield return new WaitForSeconds(0.05f);
					setQuestion (TEXTDB.getText (301) + " " + deleted.getName() + "?");
					while (textDisplay)
						yield return null;
					if (ANSWER == 0) {
						setandtype (TEXTDB.getText (302) + " " + deleted.getName() + ".");
						while (Instance.textDisplay)
							yield return null;
						player.team [0].removeSpell (deleted);
						menuOption = 1;
						battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
					} else {
						menuOption = 1;
						battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
						// On a no answer the prompt is closed by hand, and the menu returns to
						// NEUTRAL.
						textDisplay = false;
					}
				} else {
					setandtype (TEXTDB.getText (303));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 35:
				// Item 35 is blocked on maps 2 and 12, and on map 24 at grid (0,0), (0,2), (0,3)
				// and (2,0). Here the check runs before both equipping and removing. Items 36, 40
				// and 44 check only when removing.
				if (mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 ||
				    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 0 && new int[3]{ 0, 2, 3 }.Contains (player.gridY)) ||
				    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 2 && player.gridY == 0)) {
					setandtype (TEXTDB.getText (304));
					while (Instance.textDisplay)
						yield return null;
					break;
				}
				// equippedSpell values 1 to 4 belong to items 35, 40, 36 and 44. Using the item
				// again while its value is set turns it off to 0. Only item 35 also calls
				// pendantOn and pendantOff.
				if (player.equippedSpell != 1) {
					player.equippedSpell = 1;
					pendantOn ();
					setandtype (TEXTDB.getText (305) + " " + ALL_ITEMS [ID].getName () + ".");
					while (Instance.textDisplay)
						yield return null;
				} else {
					player.equippedSpell = 0;
					pendantOff ();
					setandtype (TEXTDB.getText (306));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 36:
				if (player.equippedSpell != 3) {
					player.equippedSpell = 3;
					setandtype (TEXTDB.getText (305) + " " + ALL_ITEMS [ID].getName () + ".");
					while (Instance.textDisplay)
						yield return null;
				} else {
					if (mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 0 && new int[3]{ 0, 2, 3 }.Contains (player.gridY)) ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 2 && player.gridY == 0)) {
						setandtype (TEXTDB.getText (304));
						while (Instance.textDisplay)
							yield return null;
						break;
					}
					player.equippedSpell = 0;
					setandtype (TEXTDB.getText (306));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 37:
				// The warp flute is refused on the fourteen listed maps and during a monster
				// event. Otherwise it opens the WARPFLUTE menu and waits for A, as the spell menu
				// does.
				if (new int[14]{ 0, 1, 6, 10, 11, 12, 14, 15, 17, 18, 22, 23, 25, 27 }.Contains (
				    mapEngine.Instance.CURRENTMAP)) {
					setandtype (TEXTDB.getText (304));
					while (Instance.textDisplay)
						yield return null;
					break;
				}
				if (player.MONSTEREVENT) {
					setandtype (TEXTDB.getText (307));
					while (Instance.textDisplay)
						yield return null;
					break;
				}
				battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.WARPFLUTE;
				menuOption = 0;
				Input_Manager.Instance.A_PRESSED = false;
				while (!Input_Manager.Instance.A_PRESSED)
					yield return null;
				player.abletoMove = false;
				int map = -1;
				// menuOption 0 to 7 picks maps 2, 9, 5, 7, 13, 16, 21 and 29. For example, option
				// 3 warps to map 7. Any other value leaves map at -1, which closes the menu and
				// gives movement back.
				switch (menuOption) {
				case 0:
					map = 2;
					break;
				case 1:
					map = 9;
					break;
				case 2:
					map = 5;
					break;
				case 3:
					map = 7;
					break;
				case 4:
					map = 13;
					break;
				case 5:
					map = 16;
					break;
				case 6:
					map = 21;
					break;
				case 7:
					map = 29;
					break;
				}
				if (map == -1) {
					battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
					player.abletoMove = true;
					break;
				}
				setQuestion (TEXTDB.getText (308) + " " + mapEngine.Instance.getMapName (map) + " ?");
				// The code waits for ynDisplay so the question is on screen before ANSWER is
				// polled. ANSWER -1 is treated as not yet answered.
				while (!ynDisplay)
					yield return null;
				player.abletoMove = true;
				while (ANSWER == -1)
					yield return null;
				if (ANSWER == 0) {
					// fluteWarp sets CURRENTMAP and starts the outgoing screenWarp. SCREENWARP is
					// polled every half second until it clears. Only then is the map torn down and
					// rebuilt for the new CURRENTMAP and the player placed. Then screenWarp(false)
					// plays, and movement returns once it ends.
					fluteWarp (map);
					while (battleEngine.Instance.textureMNG.SCREENWARP) {
						yield return new WaitForSeconds(0.5f);
					}
					mapEngine.Instance.destroyMap (true);
					mapEngine.Instance.buildMap ();
					player.getStartingPoint ();
					StartCoroutine (battleEngine.Instance.textureMNG.screenWarp (false));
					while (battleEngine.Instance.textureMNG.SCREENWARP) {
						yield return new WaitForSeconds(0.5f);
					}
					player.abletoMove = true;
					battleEngine.Instance.textureMNG.SelectX = 0;
				} else {
					menuOption = 0;
					battleEngine.Instance.textureMNG.mainMenu.menuState = GAMEMENUSTATE.NEUTRAL;
					textDisplay = false;
				}
				break;
			case 38:
				if (fullHealth ()) {
					setandtype (TEXTDB.getText (297));
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (298));
					healAmount (75);
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 40:
				if (player.equippedSpell != 2) {
					player.equippedSpell = 2;
					setandtype (TEXTDB.getText (305) + " " + ALL_ITEMS [ID].getName () + ".");
					while (Instance.textDisplay)
						yield return null;
				} else {
					if (mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 0 && new int[3]{ 0, 2, 3 }.Contains (player.gridY)) ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 2 && player.gridY == 0)) {
						setandtype (TEXTDB.getText (304));
						while (Instance.textDisplay)
							yield return null;
					} else {
						player.equippedSpell = 0;
						setandtype (TEXTDB.getText (306));
						while (Instance.textDisplay)
							yield return null;
					}
				}
				break;
			case 41:
				// This blocked list is the item 37 list plus maps 2 and 5, so this warp is refused
				// on map 2, its own fixed destination.
				if (new int[16]{ 0, 1, 2, 5, 6, 10, 11, 12, 14, 15, 17, 18, 22, 23, 25, 27 }.Contains (
				    mapEngine.Instance.CURRENTMAP)) {
					setandtype (TEXTDB.getText (304));
					while (Instance.textDisplay)
						yield return null;
					break;
				}
				if (player.MONSTEREVENT) {
					setandtype (TEXTDB.getText (307));
					while (Instance.textDisplay)
						yield return null;
					break;
				}
				fluteWarp (2);
				while (battleEngine.Instance.textureMNG.SCREENWARP) {
					yield return new WaitForSeconds(0.5f);
				}
				mapEngine.Instance.destroyMap (true);
				mapEngine.Instance.buildMap ();
				player.getStartingPoint ();
				StartCoroutine (battleEngine.Instance.textureMNG.screenWarp (false));
				while (battleEngine.Instance.textureMNG.SCREENWARP) {
					yield return new WaitForSeconds(0.5f);
				}
				player.abletoMove = true;
				battleEngine.Instance.textureMNG.SelectX = 0;
				break;
			case 42:
				if (checkStatus (status.BURNED)) {
					cureStatus ();
					setandtype (TEXTDB.getText (310));
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (309));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 43:
				setandtype (TEXTDB.getText (311));
				removeItem (ID);
				// Each use gives one skill point and refreshes the skill display.
				player.skillPoints++;
				battleEngine.Instance.textureMNG.skillDisplay ();
				while (Instance.textDisplay)
					yield return null;
				break;
			case 44:
				if (player.equippedSpell != 4) {
					player.equippedSpell = 4;
					setandtype (TEXTDB.getText (305) + " " + ALL_ITEMS [ID].getName () + ".");
					while (Instance.textDisplay)
						yield return null;
				} else {
					if (mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 0 && new int[3]{ 0, 2, 3 }.Contains (player.gridY)) ||
					    (mapEngine.Instance.CURRENTMAP == 24 && player.gridX == 2 && player.gridY == 0)) {
						setandtype (TEXTDB.getText (304));
						while (Instance.textDisplay)
							yield return null;
					} else {
						player.equippedSpell = 0;
						setandtype (TEXTDB.getText (306));
						while (Instance.textDisplay)
							yield return null;
					}
				}
				break;
			case 45:
				if (checkStatus (status.FROZEN)) {
					cureStatus ();
					setandtype (TEXTDB.getText (313));
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (312));
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 46:
				if (fullHealth ()) {
					setandtype (TEXTDB.getText (297));
					while (Instance.textDisplay)
						yield return null;
				} else {
					setandtype (TEXTDB.getText (298));
					healAmount (15);
					restoreMP (15);
					removeItem (ID);
					while (Instance.textDisplay)
						yield return null;
				}
				break;
			case 47:
				setandtype (TEXTDB.getText (314));
				int totalPoints = 0;
				// The four skill values are added back into skillPoints before resetSkill runs.
				// For example, values 3, 1, 0 and 2 add 6 points. The class then swaps between
				// FIGHTER and MAGE, and any other class becomes FIGHTER.
				for (int i = 0; i < 4; i++) {
					totalPoints += player.getSkillValues () [i];
				}
				player.skillPoints += totalPoints;
				player.resetSkill ();
				removeItem (ID);
				if (player.playerClass == PlayerManager.CLASS.FIGHTER)
					player.playerClass = PlayerManager.CLASS.MAGE;
				else
					player.playerClass = PlayerManager.CLASS.FIGHTER;
				while (Instance.textDisplay)
					yield return null;
				break;
			default:
				setandtype (TEXTDB.getText (21));
				while (Instance.textDisplay)
					yield return null;
				break;
			}
		}
		// A break in any case leaves only the inner switch, so every branch reaches this line and
		// frees the guard.
		USEITEM = false;
	}

	/// <summary>
	/// CURRENTMAP is set before the warp starts, so the later destroyMap and buildMap in the caller
	/// build the destination. Movement is locked here, and the caller turns it back on.
	/// </summary>
	void fluteWarp (int map)
	{
		mapEngine.Instance.clearFeral ();
		StartCoroutine (battleEngine.Instance.textureMNG.mainMenu.PAUSESWITCH ());
		player.abletoMove = false;
		mapEngine.Instance.CURRENTMAP = map;
		StartCoroutine (battleEngine.Instance.textureMNG.screenWarp (true));
		mapEngine.Instance.lightsOff ();
	}

	/// <summary>
	/// Rebuilds the blacksmith list from scratch. Weapon IDs 0 to 8 become items 10 to 18 (plus
	/// 10), and IDs 9 to 19 become items 24 to 34 (plus 15). For example, weapon 12 at level 3 adds
	/// ALL_ITEMS[27].withPar(3). Weapons with other IDs are left out. Craft-bag items are then
	/// appended from ALL_ITEMS by their ID.
	/// </summary>
	public void buildSmithItems ()
	{
		smithItems.Clear ();
		foreach (Weapon g in player.getWeaponBag()) {
			switch (g.ID) {
			case 0:
				smithItems.Add (ALL_ITEMS [10].withPar (g.level));
				break;
			case 1:
				smithItems.Add (ALL_ITEMS [11].withPar (g.level));
				break;
			case 2:
				smithItems.Add (ALL_ITEMS [12].withPar (g.level));
				break;
			case 3:
				smithItems.Add (ALL_ITEMS [13].withPar (g.level));
				break;
			case 4:
				smithItems.Add (ALL_ITEMS [14].withPar (g.level));
				break;
			case 5:
				smithItems.Add (ALL_ITEMS [15].withPar (g.level));
				break;
			case 6:
				smithItems.Add (ALL_ITEMS [16].withPar (g.level));
				break;
			case 7:
				smithItems.Add (ALL_ITEMS [17].withPar (g.level));
				break;
			case 8:
				smithItems.Add (ALL_ITEMS [18].withPar (g.level));
				break;
			case 9:
				smithItems.Add (ALL_ITEMS [24].withPar (g.level));
				break;
			case 10:
				smithItems.Add (ALL_ITEMS [25].withPar (g.level));
				break;
			case 11:
				smithItems.Add (ALL_ITEMS [26].withPar (g.level));
				break;
			case 12:
				smithItems.Add (ALL_ITEMS [27].withPar (g.level));
				break;
			case 13:
				smithItems.Add (ALL_ITEMS [28].withPar (g.level));
				break;
			case 14:
				smithItems.Add (ALL_ITEMS [29].withPar (g.level));
				break;
			case 15:
				smithItems.Add (ALL_ITEMS [30].withPar (g.level));
				break;
			case 16:
				smithItems.Add (ALL_ITEMS [31].withPar (g.level));
				break;
			case 17:
				smithItems.Add (ALL_ITEMS [32].withPar (g.level));
				break;
			case 18:
				smithItems.Add (ALL_ITEMS [33].withPar (g.level));
				break;
			case 19:
				smithItems.Add (ALL_ITEMS [34].withPar (g.level));
				break;
			}
		}
		foreach (Item item in player.getCraftBag()) {
			smithItems.Add (ALL_ITEMS [item.ID]);
		}
	}

	public List<Item> getSmithItemList ()
	{
		return smithItems;
	}

	public int getSmithItemsCount ()
	{
		return smithItems.Count;
	}

	public Item getSmithItem (int index)
	{
		return smithItems [index];
	}

	/// <summary>
	/// Prints every item's name1 before and after the removal. The index must be within smithItems.
	/// </summary>
	public void removeSmithItem (int index)
	{
		foreach (Item item in smithItems) {
			print (item.name1);
		}
		smithItems.RemoveAt (index);
		foreach (Item item in smithItems) {
			print (item.name1);
		}
	}

	/// <summary>
	/// -1 means there is nothing to put back. It is logged and ignored, and any other ID must index
	/// ALL_ITEMS.
	/// </summary>
	public void addSmithItem (int ID)
	{
		print ("ID: " + ID);
		if (ID == -1)
			return;
		smithItems.Add (ALL_ITEMS [ID]);
	}

	public List<Item> getShopItemList ()
	{
		return shopItem;
	}

	public int getShopItemsCount ()
	{
		return shopItem.Count;
	}

	public Item getShopItem (int index)
	{
		return shopItem [index];
	}

	/// <summary>
	/// If the talking flag is already on, an overlapping call returns at once instead of cutting
	/// the first call's second short.
	/// </summary>
	IEnumerator shopAnimToggle ()
	{
		if (mapEngine.Instance.getBG(0).GetComponent<Animator> ().GetBool ("talking"))
			yield break;
		mapEngine.Instance.getBG (0).GetComponent<Animator> ().SetBool ("talking", true);
		yield return new WaitForSeconds (1f);
		mapEngine.Instance.getBG(0).GetComponent<Animator> ().SetBool ("talking", false);
	}

	public void smithNoItems ()
	{
		StartCoroutine (SmithNoItems ());
	}

	/// <summary>
	/// Guarded by SMITHACTIVE, so a call made while the shop is opening or already talking does
	/// nothing. Shows text 317 with the talking animation.
	/// </summary>
	IEnumerator SmithNoItems ()
	{
		if (SMITHACTIVE)
			yield break;
		SMITHACTIVE = true;
		setandtype (TEXTDB.getText (317));
		StartCoroutine (shopAnimToggle ());
		while (textDisplay)
			yield return null;
		SMITHACTIVE = false;
	}

	/// <summary>
	/// Fades out, and after one second builds background 10 and enters BLACKSMITH before fading
	/// back in. SMITHACTIVE stays true for the next half second, so SmithNoItems ends early in that
	/// window. After the greeting with the player's name, the selection is reset and smithItems is
	/// built.
	/// </summary>
	public IEnumerator openSmith ()
	{
		player.abletoMove = false;
		StartCoroutine (battleEngine.Instance.textureMNG.screenFade (true));
		yield return new WaitForSeconds (1);
		mapEngine.Instance.buildBG (10,new Vector3 (112, -144, 0));
		SMITHACTIVE = true;
		gameState = GAMESTATE.BLACKSMITH;
		StartCoroutine (battleEngine.Instance.textureMNG.screenFade (false));
		player.abletoMove = true;
		yield return new WaitForSeconds (0.5f);
		SMITHACTIVE = false;
		setandtype (Instance.player.team [0].name + " " + TEXTDB.getText (318));
		StartCoroutine (shopAnimToggle ());
		yield return new WaitForSeconds (1f);
		menuOption = 0;
		battleEngine.Instance.textureMNG.SelectX = 0;
		smithSelect = smithSelect2 = smithResult = -1;
		smithMeteor = false;
		print (battleEngine.Instance.textureMNG.SelectX);
		buildSmithItems ();
	}

	/// <summary>
	/// Takes a used smith input out of the inventory. Item IDs map back to weapon IDs by the
	/// offsets that buildSmithItems applies: 10..18 minus 10, and 24..34 minus 15. The listed
	/// material IDs are removed as items, and anything else is left alone.
	/// </summary>
	void smithRemoval (int select)
	{
		switch (select) {
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
			player.removeWeapon (select - 10);
			break;
		case 24:
		case 25:
		case 26:
		case 27:
		case 28:
		case 29:
		case 30:
		case 31:
		case 32:
		case 33:
		case 34:
			player.removeWeapon (select - 15);
			break;
		case 2:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
			removeItem (select);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Uses the same ID offsets as smithRemoval, but adds gear at the given level. levelCalc then
	/// runs on the last entry of the weapon bag, which relies on the new gear being appended last
	/// and on the bag not being empty.
	/// </summary>
	void smithUpgrade (int result, int level)
	{
		switch (result) {
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
			addGearWithLevel (result - 10, level);
			break;
		case 24:
		case 25:
		case 26:
		case 27:
		case 28:
		case 29:
		case 30:
		case 31:
		case 32:
		case 33:
		case 34:
			addGearWithLevel (result - 15, level);
			break;
		}
		player.getWeaponBag () [player.getWeaponCount () - 1].levelCalc ();
	}

	/// <summary>
	/// Gear IDs use the same offsets, so a reward of 30 calls addGear(15). Reward 9 is added as an
	/// item, and any other value gives nothing.
	/// </summary>
	void smithReward (int reward)
	{
		switch (reward) {
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
			addGear (reward - 10);
			break;
		case 24:
		case 25:
		case 26:
		case 27:
		case 28:
		case 29:
		case 30:
		case 31:
		case 32:
		case 33:
		case 34:
			addGear (reward - 15);
			break;
		case 9:
			addItem (reward);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The chained assignment sets SelectY, menuOption and SelectX to 0, and the list is rebuilt so
	/// it matches the current bags.
	/// </summary>
	public void smithReset ()
	{
		smithSelect = smithSelect2 = smithResult = -1;
		itemOneLevel = itemTwoLevel = smithLevel = 1;
		smithMeteor = false;
		battleEngine.Instance.textureMNG.SelectX = menuOption = battleEngine.Instance.textureMNG.SelectY = 0;
		buildSmithItems ();
	}

	public void forgeWeapons ()
	{
		StartCoroutine (ForgeWeapons ());
	}

}
