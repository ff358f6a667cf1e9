/*
 * Moves the player on a tile map, keeps the player's bags, equipped pieces and four skill levels,
 * and rebuilds the lead team monster's stats from them. It also counts steps toward random monster
 * events, casts field spells, scrolls the camera between map screens and runs the wipes into and
 * out of battle. Most actions are coroutines, each guarded by a boolean flag (MOVEP, moveF,
 * spellActive, USINGSPELL, MONSTEREVENT, FLICKERING, CAMERASCROLL), so starting one while it
 * already runs returns at once. Tile position lives in ppx and ppy, with ppy holding the negated
 * row, so map queries are passed ppy * -1. A step runs movePAUSE, then moveFunction, then
 * afterMovement, which calls steppedObject and grassCounter and may start MonsterEvent. Touching a
 * feral NPC starts screenTransition and feralBattle; ExitBattle and GameOver switch back to the
 * map camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Facing of the player sprite. setDirection takes 1 to 4 for UP, DOWN, LEFT, RIGHT, while
    /// setAnimation takes 0 to 3 in the same order.
    /// </summary>
    public enum ORIENTATION
    {
        UP, DOWN, LEFT, RIGHT
    }

    /// <summary>
    /// Decides which skill slot 0 feeds in updateStats: FIGHTER adds it to ATT, MAGE adds it to
    /// S.ATT.
    /// </summary>
    public enum CLASS
    {
        FIGHTER, MAGE
    }

    /// <summary>
    /// equippedSpell is compared with these values as plain ints: CYCLONE (3) selects the cyclone
    /// branch of castSpell and GBLNPOWER (1) freezes the walk animation in afterMovement. castSpell
    /// also has branches for the raw values 4 and 2.
    /// </summary>
    public enum SPELLS
    {
        NONE = -1, FIRE, GBLNPOWER, REVEAL, CYCLONE
    }
    public int money;
    /// <summary>
    /// Spent one at a time by assignSkillPoint and zeroed by resetAll.
    /// </summary>
    public int skillPoints;
    /// <summary>
    /// Holds what addWeapon stores, which is the result of Weapon.Clone and not the caller's
    /// object; removeWeapon takes entries out by ID.
    /// </summary>
    private List<Weapon> equipmentBag = new List<Weapon>();
    /// <summary>
    /// team[0] is the monster whose stats updateStats rewrites, whose name getName returns and
    /// whose HP poison and contact damage reduce, so the list must not be empty when those run.
    /// </summary>
    public List<monster> team = new List<monster>();
    private List<Item> keyItems = new List<Item>();
    private List<Item> itemList = new List<Item>();
    private List<Item> craftingBag = new List<Item>();
    /// <summary>
    /// Four equipment slots indexed by slot ID, with null for an empty slot. updateStats adds the
    /// bonuses of every filled slot on top of the level formulas.
    /// </summary>
    private Weapon[] equipped = new Weapon[4];
    /// <summary>
    /// Four skill levels, each kept in 0 to 5 by assignSkillPoint. Slot 0 feeds ATT or S.ATT
    /// depending on class, slot 1 feeds DEF and MAX HP, slot 2 feeds S.DEF and slot 3 feeds SPEED.
    /// </summary>
    private int[] skillValues = new int[4];
    /// <summary>
    /// Tile coordinates of the player. ppy holds the negated row, so world y is ppy * 16 (plus
    /// offset) and map lookups are given ppy * -1 as the row.
    /// </summary>
    public int ppy, ppx;
    public float walkSpeed = 100;
    public CLASS playerClass;
    public ORIENTATION playerDirection;
    /// <summary>
    /// Only one of the two is enabled at a time: feralBattle switches to battleCam, and ExitBattle
    /// and GameOver switch back to playerCam and point the game canvas at it.
    /// </summary>
    public Camera battleCam, playerCam;
    /// <summary>
    /// movePAUSE moves the body from startPoint to endPoint. Start sets both to the spawn position,
    /// and the caller must set them before each step.
    /// </summary>
    public Vector3 startPoint, endPoint;
    /// <summary>
    /// True while a step or an inputWait runs. Animation uses it to choose the walking pose, and
    /// screenTransition waits until it clears before starting the wipe.
    /// </summary>
    public bool isMoving;
    IEnumerator corutInst;

    /// <summary>
    /// Returns a fixed name once GameManager's beatRival flag is set, and otherwise the name of
    /// team[0], which throws if the team is empty.
    /// </summary>
    public string getName()
    {
        if(GameManager.Instance.beatRival)
        {
            return "CHEATR";
        }

        return team[0].name;
    }
    /// <summary>
    /// Cleared during battle transitions, the hookshot, knockouts and screen-changing scrolls. Each
    /// of those sets it again when it ends, except ExitBattle, which leaves it at whatever
    /// moveAfter says.
    /// </summary>
    public bool abletoMove;
    private Animator anim;
    public bool onGrass;
    /// <summary>
    /// Steps left before the next monster event. grassCounter counts it down, and steppedObject
    /// raises it by one on two terrain codes, which cancels the countdown for that step.
    /// </summary>
    public int monsterappear;
    public bool grassCheck;
    /// <summary>
    /// Set through setEncounter. grassCounter only counts down monsterappear while it is true and
    /// the map reports no safe space.
    /// </summary>
    bool monsterEncounter;
    /// <summary>
    /// Its material drives the battle wipe through the _TransitionTex, _Cutoff and _Fade
    /// properties.
    /// </summary>
    public SimpleBlit battleTransition;
    /// <summary>
    /// Selects the castSpell branch. afterMovement also checks it against GBLNPOWER to freeze the
    /// animator between steps.
    /// </summary>
    public int equippedSpell;
    /// <summary>
    /// resetAll clears only entries 0 to 3.
    /// </summary>
    public bool[] keySpells = new bool[10];
    /// <summary>
    /// Spell prefabs: index 0 is spawned by spell value 4, 1 by the cyclone, 2 is the hook head and
    /// 3 is a chain link.
    /// </summary>
    public GameObject[] keySpellObj = new GameObject[5];
    /// <summary>
    /// Only index 0 is used. It holds the live object of the current cast and is destroyed when the
    /// cast ends.
    /// </summary>
    GameObject[] spellObj = new GameObject[5];
    public bool firespell;
    public bool spellActive;
    public GameObject spotlight;
    /// <summary>
    /// Poisoned steps left before the next tick. Starting from 3 it falls to 2, 1 and 0 over three
    /// steps, and the fourth step deals 1 HP and resets it, so poison hits every fourth step.
    /// </summary>
    int poisonCounter = 3;
    /// <summary>
    /// Raised by gameOver before the GameOver coroutine starts, so grassCounter skips new monster
    /// events and damageFlicker exits straight away; GameOver clears it at the end.
    /// </summary>
    public bool GAMEOVER;
    /// <summary>
    /// Holds the result of hookedSuccess during a hookshot and is cleared when the cast ends.
    /// OnTriggerEnter2D ignores contacts while it is set.
    /// </summary>
    public bool hooked;
    /// <summary>
    /// True from the start of a contact hit until the blinking ends. OnTriggerEnter2D ignores
    /// further contacts while it is set, so the player cannot be hit again during that time.
    /// </summary>
    private bool FLICKERING;
    /// <summary>
    /// Count of feral monsters still in play. spawnMonster raises it, a contact battle zeroes it,
    /// and MonsterEvent waits for it to reach zero before it ends.
    /// </summary>
    public int feralCount;
    /// <summary>
    /// Slots 0 and 1 hold the sprites spawnMonster creates. A contact with a feral NPC destroys
    /// every slot.
    /// </summary>
    GameObject[] feralMonsters = new GameObject[5];
    /// <summary>
    /// True for the whole of a MonsterEvent. grassCounter does not count down while it is set, so
    /// only one event runs at a time.
    /// </summary>
    public bool MONSTEREVENT;
    /// <summary>
    /// Flips after every step and is passed to the animator as "right".
    /// </summary>
    private bool footSwitch;
    /// <summary>
    /// Index of the current map screen. When mapEngine.currentGridType() is true a screen is 15 by
    /// 11 tiles, and otherwise 10 by 8.
    /// </summary>
    public int gridX;
    public int gridY;
    /// <summary>
    /// Number of monsters the next event spawns: 1 or less spawns one, more spawns two.
    /// MonsterEvent raises it by one, up to 5, after an event outside a safe space, and a contact
    /// battle sets it to 0.
    /// </summary>
    public int feralDiff = 1;
    /// <summary>
    /// customCameraScroll sets it while it runs. CameraScroll returns at once while it is set and
    /// clears it when it finishes.
    /// </summary>
    bool CAMERASCROLL;
    /// <summary>
    /// MOVEP guards movePAUSE and moveF guards moveFunction. movePAUSE polls moveF to know when the
    /// lerp has ended.
    /// </summary>
    public bool MOVEP;
    public bool moveF;
    /// <summary>
    /// Added to world y whenever the body is placed from tile coordinates, in warpPlayer and at the
    /// end of movePAUSE.
    /// </summary>
    public int offset = 4;

    // Start is called before the first frame update
    void Start()
    {
        // Uses the same base of 72, -48 that the camera setters add to their screen offsets.
        playerCam.transform.position = new Vector3(72, -48);
        // Random.Range with int bounds excludes the upper bound, so the first encounter comes
        // after 5 to 49 counted steps.
        monsterappear = UnityEngine.Random.Range(5, 50);
        startPoint = transform.position;
        endPoint = transform.position;
        // The animator sits on child 1. The pushing and speed helpers below fetch it again through
        // the same path.
        anim = transform.GetChild(1).GetComponent<Animator>();
        battleCam.enabled = false;
        abletoMove = true;
        isMoving = false;
        money = 0;
        firespell = false;
        spellActive = false;
        // Faces the player down and applies the facing to the animator.
        setDirection(2);
    }

    /// <summary>
    /// Copies the first four entries only, so values needs at least four and any extra entries are
    /// ignored. Stats are not recomputed here.
    /// </summary>
    public void assignSkillValues(int[] values)
    {
        for(int i = 0; i < 4; i++)
        {
            skillValues[i] = values[i];
        }
    }

    /// <summary>
    /// Returns the live array, so a caller's writes change the stats at the next updateStats.
    /// </summary>
    public int[] getSkillValues()
    {
        return skillValues;
    }

    /// <summary>
    /// Nodes 1 and 2 are swapped before indexing, so node 1 raises skillValues[2] and node 2 raises
    /// skillValues[1]. Example: with 2 points and skillValues[2] at 4, node 1 makes it 5 and leaves
    /// 1 point; a second call on node 1 plays the refusal sound. A node outside 0 to 3 throws.
    /// </summary>
    public void assignSkillPoint(int node)
    {
        if(node == 1)
        {
            node = 2;
        }
        else if(node == 2)
        {
            node = 1;
        }
        if(skillPoints >= 1 && skillValues[node] < 5)
        {
            SoundEngine.Instance.playEffect(21);
            skillPoints--; 
            skillValues[node]++;
            // Recomputes all stats right away, and this also restores a quarter of MAX MP through
            // updateStats.
            updateStats();
        }
        else
        {
            SoundEngine.Instance.playEffect(22);
        }
    }

    /// <summary>
    /// Empties the four bags, skill points, skill levels, the first four key spells and the first
    /// ten visited-area flags. The equipped slots and money are left as they are.
    /// </summary>
    public void resetAll()
    {
        keyItems.Clear();
        itemList.Clear();
        equipmentBag.Clear();
        craftingBag.Clear();
        skillPoints = 0;
        resetSkill();
        keySpells[0] = keySpells[1] = keySpells[2] = keySpells[3] = false;
        equippedSpell = 0;
        for(int i = 0; i < 10; i++)
        {
            GameManager.Instance.visitedAreas[i] = false;
        }
    }

    public void resetSkill()
    {
        skillValues[0] = skillValues[1] = skillValues[2] = skillValues[3] = 0;
    }

    /// <summary>
    /// Key item accessors. The getter returns the live list, and the index-based methods throw on
    /// an index outside the list.
    /// </summary>
    public List<Item> getKeyItems()
    {
        return keyItems;
    }

    public Item getKey(int index)
    {
        return keyItems[index];
    }

    public int getKeyCount()
    {
        return keyItems.Count();
    }

    public void addKey(Item item)
    {
        keyItems.Add(item);
    }

    public void removeKey(int index)
    {
        print("removed");
        keyItems.RemoveAt(index);
    }

    /// <summary>
    /// Same pattern for the general item bag.
    /// </summary>
    public List<Item> getItemBag()
    {
        return itemList;
    }

    public Item getItem(int index)
    {
        return itemList[index];
    }

    public int getItemCount()
    {
        return itemList.Count();
    }

    public void addItem(Item item)
    {
        itemList.Add(item);
    }

    public void removeItem(int index)
    {
        itemList.RemoveAt(index);
    }

    /// <summary>
    /// Same pattern for the crafting bag.
    /// </summary>
    public List<Item> getCraftBag()
    {
        return craftingBag;
    }

    public Item getCraft(int index)
    {
        return craftingBag[index];
    }
    public int getCraftCount()
    {
        return craftingBag.Count();
    }

    public void addCraft(Item item)
    {
        craftingBag.Add(item);
    }

    public void removeCraft(int index)
    {
        craftingBag.RemoveAt(index);
    }

    /// <summary>
    /// Returns the live bag, so changes made through it bypass addWeapon and removeWeapon.
    /// </summary>
    public List<Weapon> getWeaponBag()
    {
        return equipmentBag;
    }

    public Weapon getWeapon(int index)
    {
        return equipmentBag[index];
    }

    public int getWeaponCount()
    {
        return equipmentBag.Count();
    }

    /// <summary>
    /// Stores Weapon.Clone(wep) instead of wep. removeEquipped also returns pieces to the bag
    /// through here.
    /// </summary>
    public void addWeapon(Weapon wep)
    {
        print("Asdasda2222245");
        equipmentBag.Add(Weapon.Clone(wep));
    }

    /// <summary>
    /// Removes the first bag entry with the ID: each caller takes one piece (equipped, discarded or
    /// used at the smith), so other pieces with the same ID stay.
    /// </summary>
    public void removeWeapon(int ID)
    {
        for(int i = 0; i < (equipmentBag.Count()); i++)
        {
            if(equipmentBag[i].ID == ID)
            {
                equipmentBag.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Calls levelCalc on each filled slot and skips empty ones.
    /// </summary>
    public void equipCalc()
    {
        for(int i = 0; i < 4; i++)
        {
            if(equipped[i] != null)
            {
                equipped[i].levelCalc();
            }
        }
    }

    /// <summary>
    /// The ID is a slot index from 0 to 3, and a value outside that range throws.
    /// </summary>
    public Weapon getEquipped(int ID)
    {
        return equipped[ID];
    }

    /// <summary>
    /// Overwrites the slot without returning the old piece to the bag; call removeEquipped first to
    /// keep it. Stats only change at the next updateStats.
    /// </summary>
    public void equip(int ID, Weapon wep)
    {
        equipped[ID] = wep;
    }

    /// <summary>
    /// Moves the piece back into the bag through addWeapon and empties the slot. An empty slot is
    /// left as it is.
    /// </summary>
    public void removeEquipped(int ID)
    {
        if(equipped[ID] != null)
        {
            addWeapon(equipped[ID]);
            equipped[ID] = null;
        }
        else
        {
            return;
        }
    }

    public void rotateSkill()
    {
        // Hands off to GameManager.specialAction with fixed arguments, run as a coroutine on this
        // object.
        StartCoroutine(GameManager.Instance.specialAction(7, 0, 0));
    }

    /// <summary>
    /// The flag is raised before the coroutine starts, so code checking GAMEOVER in the same frame
    /// already sees it.
    /// </summary>
    public void gameOver()
    {
        GAMEOVER = true;
        StartCoroutine(GameOver());
    }

    IEnumerator GameOver()
    {
        // The map is torn down before the fade-out, and the same map is rebuilt after
        // gameOverReset, so the player reappears wherever the reset placed them.
        mapEngine.Instance.destroyMap(false);
        yield return new WaitForSeconds(0.25f);
        // screenFade runs on its own, and the one-second wait lets it finish before the screen
        // behind it changes.
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.25f));
        yield return new WaitForSeconds(1f);
        battleEngine.Instance.textureMNG.clearMonsterSprite();
        GameManager.Instance.gameOverReset();
        GameManager.Instance.gameState = GAMESTATE.MAP;
        mapEngine.Instance.buildMap();
        GameManager.Instance.gameCanvas.worldCamera = playerCam;
        // Puts the battle engine back to its first state and the cameras back to the map view, the
        // same switch ExitBattle makes.
        battleEngine.Instance.currentState = battleEngine.BATTLESTATE.INITIALIZER;
        playerCam.enabled = true;
        battleCam.enabled = false;
        GameManager.Instance.inBattle = false;
        GameManager.Instance.gameState = GAMESTATE.MAP;

        // About 3 seconds pass on the black screen before the knockout pose is cleared and the
        // fade-in starts, and the whole sequence takes about 4.75 seconds.
        yield return new WaitForSeconds(3f);
        if(anim.GetBool("out"))
        {
            anim.SetBool("out", false);
        }

        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 0.25f));
        yield return new WaitForSeconds(0.5f);
        // Movement and GAMEOVER are released only after the fade-in has finished.
        abletoMove = true;
        GAMEOVER = false;
    }

    public void setEncounter(bool on)
    {
        if(on)
            monsterEncounter = true;
        else
            monsterEncounter = false;
    }

    /// <summary>
    /// Runs once per finished step, from afterMovement. It counts down to a monster event only
    /// where encounters are on and the tile is not a safe space, then applies poison.
    /// </summary>
    void grassCounter()
    {
        if(monsterEncounter && !mapEngine.Instance.safeSpace())
        {
            if(!MONSTEREVENT)
            { 
                monsterappear--;
                if(monsterappear <= 0)
                {
                    // Rerolls 5 to 44. A roll under 20 is replaced half the time by 20 to 54; for
                    // example a 12 stays 12 only when the coin gives 1. This makes short gaps half
                    // as likely.
                    monsterappear = UnityEngine.Random.Range(5, 45);
                    if(monsterappear < 20)
                    {
                        if(UnityEngine.Random.Range(0, 2) == 0)
                        {
                            monsterappear = UnityEngine.Random.Range(20, 55);
                        }
                    }
                    print("PRE TRANSITION");
                    if(!GAMEOVER)
                    {
                        monsterEvent();
                    }
                    // The step that starts an event returns here, so poison does not tick on it.
                    return;
                }
            }
        }
        // Poison is checked only on steps that did not start an event.
        if(team[0].hardStatus == status.POISONED)
        {
            if(poisonCounter == 0)
            {
                battleEngine.Instance.textureMNG.poisonAnimation();
                team[0].stats["HP"]--;
                SoundEngine.Instance.playEffect(25);
                // When the tick knocks the monster out, the game-over sequence starts from the
                // map.
                if(battleEngine.Instance.outCheck(team[0]))
                {
                    gameOver();
                }
                poisonCounter = 3;
            }
            else
            {
                poisonCounter--;
            }
        }
    }
    /// <summary>
    /// Rebuilds every stat of team[0] from its base values, level, skill levels, class and equipped
    /// pieces, then sets MAX MP and the EXP needed for the next level. Each stat uses integer math
    /// in which the level is multiplied before dividing by 100.
    /// </summary>
    public void updateStats()
    {
        int addition = 0;
        addition += skillValues[1];
        switch(skillValues[2])
        {
            case 0:
            addition = 5;
            break;
            case 1:
            addition = 15;
            break;
            case 2:
            addition = 25;
            break;
            case 3:
            addition = 30;
            break;
            case 4:
            addition = 35;
            break;
            case 5:
            addition = 40;
            break;
        }

        // For skill values 0 to 5 this switch sets the bonus that the MAX HP formula below uses.
        switch (skillValues[1])
        {
            case 0:
            addition = 5;
            break;
            case 1:
            addition = 15;
            break;
            case 2:
            addition = 25;
            break;
            case 3:
            addition = 30;
            break;
            case 4:
            addition = 35;
            break;
            case 5:
            addition = 40;
            break;
        }

        // Example: base_hp 45, level 10, bonus 25 gives 2 * 70 + 100 = 240, then 240 * 10 / 100 =
        // 24, plus 10 = 34. The low-level bonus below then adds 25 - 10 = 15, for 49.
        team[0].stats["MAX HP"] = (((2 * (team[0].base_hp + addition)) + 100) * (team[0].level) / 100) + 10;
        if(team[0].level < 25)
            {
                int add = 25 - team[0].level;
                print("newb: " + add);
                team[0].stats["MAX HP"] += add;
            }
        // The bonus is reset so that a non-fighter gets no skill bonus on ATT.
        addition = 0;
        if(playerClass == CLASS.FIGHTER)
        {
            switch(skillValues[0])
            {
                case 5:
                addition = 80;
                break;
                case 4:
                addition = 70;
                break;
                case 3:
                addition = 55;
                break;
                case 2:
                addition = 40;
                break;
                case 1:
                addition = 20;
                break;
                case 0:
                addition = 5;
                break;
            }
        }
        // Example: base_att 50, fighter with skill 3 (55), level 20 gives 2 * 105 = 210, then 210
        // * 20 / 100 = 42, plus 5 = 47. Below level 10 the next block adds 10 minus the level.
        team[0].stats["ATT"] = (((2 * (team[0].base_att + addition)) * (team[0].level) / 100) + 5);
        addition = 0;
        if(team[0].level < 10)
        {
            int add = 10 - team[0].level;
            print("newb: " + add);
            team[0].stats["ATT"] += add;
        }

        // DEF takes its bonus from skill slot 1, on the 5 to 80 scale also used for the other
        // battle stats.
        switch (skillValues[1])
        {
            case 0:
            addition = 5;
            break;
            case 1:
            addition = 20;
            break;
            case 2:
            addition = 40;
            break;
            case 3:
            addition = 55;
            break;
            case 4:
            addition = 70;
            break;
            case 5:
            addition = 80;
            break;
        }
        team[0].stats["DEF"] = (((2 * (team[0].base_def + addition)) * (team[0].level) / 100) + 5);
        addition = 0;
        // Mages take skill slot 0 on S.ATT. A fighter gets no bonus here, since addition was reset
        // just before.
        if(playerClass == CLASS.MAGE)
        {
            switch(skillValues[0])
            {
                case 5:
                addition = 80;
                break;
                case 4:
                addition = 70;
                break;
                case 3:
                addition = 55;
                break;
                case 2:
                addition = 40;
                break;
                case 1:
                addition = 20;
                break;
                case 0:
                addition = 5;
                break;
            }
        }
        team[0].stats["S.ATT"] = (((2 * (team[0].base_int + addition)) * (team[0].level) / 100) + 5);
        addition = 0;
        // S.DEF takes its bonus from skill slot 2.
        switch(skillValues[2])
        {
            case 0:
            addition = 5;
            break;
            case 1:
            addition = 20;
            break;
            case 2:
            addition = 40;
            break;
            case 3:
            addition = 55;
            break;
            case 4:
            addition = 70;
            break;
            case 5:
            addition = 80;
            break;
        }
        team[0].stats["S.DEF"] = (((2 * (team[0].base_mgdef + addition)) * (team[0].level) / 100) + 5);
        addition = 0;
        // SPEED takes its bonus from skill slot 3.
        switch(skillValues[3])
        {
            case 0:
            addition = 5;
            break;
            case 1:
            addition = 20;
            break;
            case 2:
            addition = 40;
            break;
            case 3:
            addition = 55;
            break;
            case 4:
            addition = 70;
            break;
            case 5:
            addition = 80;
            break;
        }
        team[0].stats["SPEED"] = (((2 * (team[0].base_speed + addition)) * (team[0].level) / 100) + 5);
        addition = 0;

        // Equipment bonuses are added after the level formulas, so they are not scaled by level.
        foreach(Weapon wep in equipped)
        {
            if(wep != null)
            {
                team[0].stats["MAX HP"] += wep.maxhp;
                team[0].stats["ATT"] += wep.att;
                team[0].stats["DEF"] += wep.def;
                team[0].stats["S.ATT"] += wep.spatt;
                team[0].stats["S.DEF"] += wep.spdef;
                team[0].stats["SPEED"] += wep.speed;
            }
        }
        // Each level up to 26 gives 2 MP and each level after gives 1. For example level 10 gives
        // 20, and level 30 gives 26 * 2 + 4 = 56.
        int magicPoints = 0;
        for(int i = 0; i < team[0].level; i++)
        {
            if(i <= 25)
            {
                magicPoints += 2;
            }
            else
            {
                magicPoints += 1;
            }
        }

        team[0].stats["MAX MP"] = magicPoints;
        // A quarter of the new MAX MP is restored on every recompute, including each skill point
        // spent.
        GameManager.Instance.restoreMP(team[0].stats["MAX MP"] / 4);

        // The cast truncates the product, so level 10 gives 125 * 11 = 1375.
        team[0].EXPtoNextLvl = (125 * ((int)(1.1f*(team[0].level))));
    }

    /// <summary>
    /// Casts the equipped field spell in the direction the player faces when the cast starts.
    /// spellActive blocks a second cast until this one ends. Every branch except the hookshot falls
    /// through to the shared tail at the end, which waits about one second before clearing the
    /// flag.
    /// </summary>
    public IEnumerator castSpell()
    {
        if(spellActive)
        {
            yield break;
        }
        spellActive = true;
        // The facing is captured once, so turning during the waits below does not redirect the
        // cast.
        ORIENTATION dir = playerDirection;
            switch(equippedSpell)
            {
                case 4:
                // On maps 2 and 12, and on map 24 in screens gridX 0 with gridY 0, 2 or 3 and
                // gridX 2 with gridY 0, the cast is refused with a message. It still runs the
                // shared tail below, so spellActive stays set for another second.
                if(mapEngine.Instance.CURRENTMAP == 2 || mapEngine.Instance.CURRENTMAP == 12 || (mapEngine.Instance.CURRENTMAP == 24 && (gridX == 0 && new int[] {0, 2, 3}.Contains(gridY)) || (mapEngine.Instance.CURRENTMAP == 24 && (gridX == 2 && gridY == 0))))
                {
                    GameManager.Instance.setandtype("YOU CAN'T PERFORM THIS ACTION RIGHT NOW.", false);
                    while(GameManager.Instance.textDisplay)
                    {
                        yield return null;
                    }
                    break;
                }
                switch(dir)
                {
                    case ORIENTATION.UP:
                    // Spawns the effect one tile ahead and calls revealCast on that tile. When the
                    // object-layer check in that direction returns nonzero, the object found by
                    // tag is sent interaction 9.
                    spellObj[0] = Instantiate(keySpellObj[0], new Vector3(ppx * 16, (ppy + 1) * 16), Quaternion.identity);
                    mapEngine.Instance.revealCast(ppx, ppy + 1);
                    if(mapEngine.Instance.coordinateCheck(1, "UP", ppy * -1, ppx) != 0)
                    {
                        mapEngine.Instance.objInteract(mapEngine.Instance.findTag("UP"), 9);
                    }
                    break;
                    case ORIENTATION.DOWN:
                    spellObj[0] = Instantiate(keySpellObj[0], new Vector3(ppx * 16, (ppy - 1) * 16), Quaternion.identity);
                    mapEngine.Instance.revealCast(ppx, ppy - 1);
                    if(mapEngine.Instance.coordinateCheck(1, "DOWN", ppy * -1, ppx) != 0)
                    {
                        mapEngine.Instance.objInteract(mapEngine.Instance.findTag("DOWN"), 9);
                    }
                    break;
                    case ORIENTATION.LEFT:
                    spellObj[0] = Instantiate(keySpellObj[0], new Vector3((ppx - 1) * 16, ppy*16), Quaternion.identity);
                    mapEngine.Instance.revealCast(ppx - 1, ppy);
                    if(mapEngine.Instance.coordinateCheck(1, "LEFT", ppy * -1, ppx) != 0)
                    {
                        mapEngine.Instance.objInteract(mapEngine.Instance.findTag("LEFT"), 9);
                    }
                    break;
                    case ORIENTATION.RIGHT:
                    spellObj[0] = Instantiate(keySpellObj[0], new Vector3((ppx + 1) * 16, ppy*16), Quaternion.identity);
                    mapEngine.Instance.revealCast(ppx + 1, ppy);
                    if(mapEngine.Instance.coordinateCheck(1, "RIGHT", ppy * -1, ppx) != 0)
                    {
                        mapEngine.Instance.objInteract(mapEngine.Instance.findTag("RIGHT"), 9);
                    }
                    break;
                }
                SoundEngine.Instance.playEffect(29);
                break;

                case 2:
                // Hookshot: the head travels travelLength tiles, and only when hookedSuccess
                // reports a catch and the tile one short of the head is passable on both layers is
                // the player pulled onto that tile. Otherwise the chain retracts.
                abletoMove = false;
                int travelLength = mapEngine.Instance.hookshotCheck(playerDirection, ppy, ppx);
                hooked = false;
                bool passable = false;
                // Links fill indices 1 to travelLength * 4, because the index is pre-incremented,
                // so hookshotCheck must report at most 12 tiles to fit the 50 slots.
                GameObject[] chainObjects = new GameObject[50];
                Hook_AnimToggle();
                yield return new WaitForSeconds(0.25f);
                switch(dir)
                {
                    case ORIENTATION.UP:
                    spellObj[0] = Instantiate(keySpellObj[2], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    int chain = ppy * 16;
                    int chainNum = 0;
                    // Each iteration moves the head 2 units on each of two frames, so travelLength
                    // * 4 iterations cover travelLength * 16 units, one tile per four iterations,
                    // and leave one chain link each.
                    for(int i = 0; i < travelLength * 4; i++)
                    {
                        SoundEngine.Instance.playEffect(39);
                        spellObj[0].transform.position += new Vector3(0, 2);
                        chain += 2;
                        yield return null;
                        spellObj[0].transform.position += new Vector3(0, 2);
                        chain += 2;
                        yield return null;
                        chainObjects[++chainNum] = Instantiate(keySpellObj[3], new Vector3(ppx * 16, chain), Quaternion.identity);
                    }
                    hooked = mapEngine.Instance.hookedSuccess((int)spellObj[0].transform.position.y / 16, (int)spellObj[0].transform.position.x / 16);
                    // One tile short of the head. Example: with travelLength 3 and ppy -10, the
                    // landing row value is -8.
                    int landingTile = ppy + travelLength - 1;
                    print(landingTile);
                    print(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx));
                    print(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx)));
                    print(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", landingTile * -1, ppx)));
                    // Both the terrain layer and the object layer at the landing tile must be in
                    // the passable lists.
                    if(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", landingTile * -1, ppx))) 
                    {
                        passable = true;
                    }
                    print("Y: " + (int)spellObj[0].transform.position.y / 16 + " ,X: " + (int)spellObj[0].transform.position.x / 16);
                    print(hooked);
                    if(!hooked || !passable)
                    {
                        SoundEngine.Instance.playEffect(20);
                        // Retracts the head 4 units per iteration. Links this loop skips are
                        // removed by the cleanup loop after the direction switch.
                        for(int i = travelLength * 4; i-2 > 0; i--)
                        {
                            Destroy(chainObjects[chainNum]);
                            spellObj[0].transform.position -= new Vector3(0, 2);
                            chain -= 2;
                            yield return null;
                            spellObj[0].transform.position -= new Vector3(0, 2);
                            chain -= 2;
                            yield return null;
                            if(i < travelLength * 4 - 2)
                            {
                                SoundEngine.Instance.playEffect(39);
                            }
                            Destroy(chainObjects[--chainNum]);
                        }
                    }
                    else
                    {
                        SoundEngine.Instance.playEffect(31);
                        chainNum = 0;
                        // Pulls the player 4 units per iteration for travelLength * 4 - 4
                        // iterations, which is travelLength - 1 tiles and matches landingTile;
                        // travelLength 3 gives 8 iterations and 32 units. Every fourth iteration
                        // updates ppy from the new position.
                        for(int i = 0; i < travelLength*4 - 4; i++)
                        {
                            transform.position += new Vector3(0, 2);
                            yield return null;
                            transform.position += new Vector3(0, 2);
                            Destroy(chainObjects[chainNum++]);
                            yield return null;
                            if(i % 4 == 0)
                            {
                                if(i != 0)
                                {
                                    SoundEngine.Instance.playEffect(39);
                                }
                                ppy = (int) transform.position.y / 16;
                            }
                        }
                        // Follows the player to the new tile with a scrolling camera move.
                        CameraPositionSetter(false, false);
                    }
                    break;
                    case ORIENTATION.DOWN:
                    spellObj[0] = Instantiate(keySpellObj[2], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    // The same head is turned and flipped to point down, and the rest mirrors the
                    // upward case with the signs reversed.
                    spellObj[0].transform.Rotate(0, 0, 180);
                    spellObj[0].GetComponent<SpriteRenderer>().flipX = true;
                    chain = ppy * 16;
                    chainNum = 0;
                    for(int i = 0; i < travelLength * 4; i++)
                    {
                        SoundEngine.Instance.playEffect(39);
                        spellObj[0].transform.position -= new Vector3(0, 2);
                        chain -= 2;
                        yield return null;
                        spellObj[0].transform.position -= new Vector3(0, 2);
                        chain -= 2;
                        yield return null;
                        chainObjects[++chainNum] = Instantiate(keySpellObj[3], new Vector3(ppx * 16, chain), Quaternion.identity);
                    }
                    hooked = mapEngine.Instance.hookedSuccess((int)spellObj[0].transform.position.y / 16, (int)spellObj[0].transform.position.x / 16);
                    landingTile = ppy - travelLength + 1;
                    print(landingTile);
                    print(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx));
                    print(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx)));
                    print(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", landingTile * -1, ppx)));
                    if(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", landingTile * -1, ppx)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", landingTile * -1, ppx))) 
                    {
                        passable = true;
                    }
                    if(!hooked || !passable)
                    {
                        SoundEngine.Instance.playEffect(20);
                        for(int i = travelLength * 4; i-2 > 0; i--)
                        {
                            Destroy(chainObjects[chainNum]);
                            spellObj[0].transform.position += new Vector3(0, 2);
                            chain += 2;
                            yield return null;
                            spellObj[0].transform.position += new Vector3(0, 2);
                            chain += 2;
                            yield return null;
                            if(i < travelLength * 4 - 2)
                            {
                                SoundEngine.Instance.playEffect(39);
                            }
                            Destroy(chainObjects[--chainNum]);
                        }
                    }
                    else
                    {
                        SoundEngine.Instance.playEffect(31);
                        chainNum = 0;
                        for(int i = 0; i < travelLength*4 - 4; i++)
                        {
                            transform.position -= new Vector3(0, 2);
                            yield return null;
                            transform.position -= new Vector3(0, 2);
                            Destroy(chainObjects[chainNum++]);
                            yield return null;
                            if(i % 4 == 0)
                            {
                                if(i != 0)
                                {
                                    SoundEngine.Instance.playEffect(39);
                                }
                                ppy = (int) transform.position.y / 16 - 1;
                            }
                        }
                        CameraPositionSetter(false, false);
                    }
                    break;
                    case ORIENTATION.LEFT:
                    spellObj[0] = Instantiate(keySpellObj[2], new Vector3(ppx * 16, ppy * 16), Quaternion.identity);
                    // Horizontal casts turn the head and each link by 90 degrees and track the
                    // chain along x.
                    spellObj[0].transform.Rotate(0, 0, 90);
                    chain = ppx * 16;
                    chainNum = 0;
                    for(int i = 0; i < travelLength * 4; i++)
                    {
                        SoundEngine.Instance.playEffect(39);
                        spellObj[0].transform.position -= new Vector3(2, 0);
                        chain -= 2;
                        yield return null;
                        spellObj[0].transform.position -= new Vector3(2, 0);
                        chain -= 2;
                        yield return null;
                        chainObjects[++chainNum] = Instantiate(keySpellObj[3], new Vector3(chain, ppy * 16), Quaternion.identity);
                        chainObjects[chainNum].transform.Rotate(0, 0, 90);
                    }
                    hooked = mapEngine.Instance.hookedSuccess((int)spellObj[0].transform.position.y / 16, (int)spellObj[0].transform.position.x / 16);
                    landingTile = ppx - travelLength + 1;
                    print(landingTile);
                    print(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile));
                    print(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile)));
                    print(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", ppy * -1, landingTile)));
                    if(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", ppy * -1, landingTile))) 
                    {
                        passable = true;
                    }
                    if(!hooked || !passable)
                    {
                        SoundEngine.Instance.playEffect(20);
                        for(int i = travelLength * 4; i-2 > 0; i--)
                        {
                            Destroy(chainObjects[chainNum]);
                            spellObj[0].transform.position += new Vector3(2, 0);
                            chain += 2;
                            yield return null;
                            spellObj[0].transform.position += new Vector3(2, 0);
                            chain += 2;
                            yield return null;
                            if(i < travelLength * 4 - 2)
                            {
                                SoundEngine.Instance.playEffect(39);
                            }
                            Destroy(chainObjects[--chainNum]);
                        }
                    }
                    else
                    {
                        SoundEngine.Instance.playEffect(31);
                        chainNum = 0;
                        for(int i = 0; i < travelLength*4 - 4; i++)
                        {
                            transform.position -= new Vector3(2, 0);
                            yield return null;
                            transform.position -= new Vector3(2, 0);
                            Destroy(chainObjects[chainNum++]);
                            yield return null;
                            if(i % 4 == 0)
                            {
                                if(i != 0)
                                {
                                    SoundEngine.Instance.playEffect(39);
                                }
                                ppx = (int) transform.position.x / 16;
                            }
                        }
                        CameraPositionSetter(false, false);
                    }
                    break;
                    case ORIENTATION.RIGHT:
                    spellObj[0] = Instantiate(keySpellObj[2], new Vector3((ppx ) * 16, ppy*16 -1), Quaternion.identity);
                    spellObj[0].transform.Rotate(0, 0, -90);
                    chain = ppx * 16;
                    chainNum = 0;
                    for(int i = 0; i < travelLength * 4; i++)
                    {
                        SoundEngine.Instance.playEffect(39);
                        spellObj[0].transform.position += new Vector3(2, 0);
                        chain += 2;
                        yield return null;
                        spellObj[0].transform.position += new Vector3(2, 0);
                        chain += 2;
                        yield return null;
                        chainObjects[++chainNum] = Instantiate(keySpellObj[3], new Vector3(chain, ppy * 16), Quaternion.identity);
                        chainObjects[chainNum].transform.Rotate(0, 0, 90);
                    }
                    hooked = mapEngine.Instance.hookedSuccess((int)spellObj[0].transform.position.y / 16, (int)spellObj[0].transform.position.x / 16);
                    landingTile = ppx + travelLength - 1;
                    print(landingTile);
                    print(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile));
                    print(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile)));
                    print(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", ppy * -1, landingTile)));
                    if(mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", ppy * -1, landingTile)) && mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", ppy * -1, landingTile))) 
                    {
                        passable = true;
                    }
                    if(!hooked || !passable)
                    {
                        SoundEngine.Instance.playEffect(20);
                        for(int i = travelLength * 4; i-2 > 0; i--)
                        {
                            Destroy(chainObjects[chainNum]);
                            spellObj[0].transform.position -= new Vector3(2, 0);
                            chain += 2;
                            yield return null;
                            spellObj[0].transform.position -= new Vector3(2, 0);
                            chain += 2;
                            yield return null;
                            if(i < travelLength * 4 - 2)
                            {
                                SoundEngine.Instance.playEffect(39);
                            }
                            Destroy(chainObjects[--chainNum]);
                        }
                    }
                    else
                    {
                        SoundEngine.Instance.playEffect(31);
                        chainNum = 0;
                        for(int i = 0; i < travelLength*4 - 4; i++)
                        {
                            transform.position += new Vector3(2, 0);
                            yield return null;
                            transform.position += new Vector3(2, 0);
                            Destroy(chainObjects[chainNum++]);
                            yield return null;
                            if(i % 4 == 0)
                            {
                                if(i != 0)
                                {
                                    SoundEngine.Instance.playEffect(39);
                                }
                                ppx = (int) transform.position.x / 16 + 1;
                            }
                        }
                        CameraPositionSetter(false, false);
                    }
                    break;
                }
                
                // Destroys every chain slot, including any links the retract or pull loops left
                // behind, then the head.
                foreach(GameObject obj in chainObjects)
                {
                    Destroy(obj);
                }
                Destroy(spellObj[0]);
                Hook_AnimToggle();
                spellActive = false;
                hooked = false;
                abletoMove = true;
                // The hookshot ends here, clearing its flags and restoring movement itself instead
                // of running the shared tail below.
                yield break;

                case (int) SPELLS.CYCLONE:
                // A result of -1 or more than 4 becomes 4, and 0 becomes 1, so the reach starts in
                // 1 to 4 tiles before the screen edge clips it.
                travelLength = mapEngine.Instance.cycloneCheck(1, playerDirection, ppy, ppx);
                print(travelLength);
                if(travelLength == -1 || travelLength > 4)
                {
                    travelLength = 4;
                }
                else if(travelLength == 0)
                {
                    travelLength = 1;
                }      
                int gridLimit = 0;
                cyclone_AnimToggle();
                yield return new WaitForSeconds(0.25f);
                cyclone_AnimToggle();
                // gridLimit is the number of tiles between the player and the edge of the current
                // screen in the cast direction. Example on a 15 by 11 screen: facing up at row 25
                // with gridY 2 leaves 25 - 22 = 3, so a reach of 4 becomes 3.
                if(mapEngine.Instance.currentGridType())
                {
                    switch(dir)
                    {
                        case ORIENTATION.UP:
                        gridLimit = ppy * -1 - 11*gridY;
                        print("gridlimit: " + gridLimit);
                        break;
                        case ORIENTATION.DOWN:
                        gridLimit = 11 * (gridY + 1) - 1 - ppy * -1;
                        print("gridlimit: " + gridLimit);
                        break;
                        case ORIENTATION.LEFT:
                        gridLimit = ppx - 15 * gridX;
                        print("gridlimit: " + gridLimit);
                        break;
                        case ORIENTATION.RIGHT:
                        gridLimit = 15 * (gridX + 1) - 1 - ppx;
                        print("gridlimit: " + gridLimit);
                        break;
                    }
                }
                else
                { 
                switch(playerDirection)
                {
                    case ORIENTATION.UP:
                    gridLimit = ppy * -1 - 8*gridY;
                    print("gridlimit: " + gridLimit);
                    break;
                    case ORIENTATION.DOWN:
                    gridLimit = 8 * (gridY + 1) - 1 - ppy * -1;
                    break;
                    case ORIENTATION.LEFT:
                    // Example for the 10 by 8 layout: facing left at ppx 23 with gridX 2 leaves 23
                    // - 20 = 3 tiles.
                    gridLimit = ppx - 10 * gridX;
                    break;
                    case ORIENTATION.RIGHT:
                    gridLimit = 10 * (gridX + 1) - 1 - ppx;
                    break;
                }
                }
                // A player standing on the screen edge gets a limit of 0, and the cyclone then
                // does not move.
                if(gridLimit < travelLength)
                {
                    travelLength = gridLimit;
                }
                SoundEngine.Instance.playEffect(40);
                switch(dir)
                {
                    case ORIENTATION.UP:                        
                    spellObj[0] = Instantiate(keySpellObj[1], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    // The cyclone moves 4 units per iteration. Every fourth iteration it has
                    // crossed a whole tile and checks that tile's object layer.
                    for(int i = 0; i < travelLength*4; i++)
                    {
                        spellObj[0].transform.position += new Vector3(0, 2);
                        yield return null;
                        spellObj[0].transform.position += new Vector3(0, 2);
                        yield return null;
                        if((i + 1) % 4 == 0)
                        {
                            print("Y:" + spellObj[0].transform.position.y * -1/16 + "x: " + spellObj[0].transform.position.x/16);
                            if(mapEngine.Instance.coordinateCheck(1, "", (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16) != 0)
                            {
                                // The NPC found at that tile is pushed with its cyclone method, in
                                // the direction of the cast.
                                int tagNum = mapEngine.Instance.findTag("", true, (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16);
                                print(tagNum);
                                mapEngine.Instance.getNPC(tagNum).GetComponent<NPC>().cyclone(dir);
                            }
                        }
                    } 
                    break;
                    case ORIENTATION.DOWN:
                    spellObj[0] = Instantiate(keySpellObj[1], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    for(int i = 0; i < travelLength*4; i++)
                    {
                        spellObj[0].transform.position += new Vector3(0, -2);
                        yield return null;
                        spellObj[0].transform.position += new Vector3(0, -2);
                        yield return null;
                        if((i + 1) % 4 == 0)
                        {
                            print("Y:" + spellObj[0].transform.position.y * -1/16 + "x: " + spellObj[0].transform.position.x/16);
                            if(mapEngine.Instance.coordinateCheck(1, "", (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16) != 0)
                            {
                                int tagNum = mapEngine.Instance.findTag("", true, (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16);
                                print(tagNum);
                                mapEngine.Instance.getNPC(tagNum).GetComponent<NPC>().cyclone(dir);
                            }
                        }
                    } 
                    break;
                    case ORIENTATION.LEFT:
                    spellObj[0] = Instantiate(keySpellObj[1], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    for(int i = 0; i < travelLength * 4; i++)
                    {
                        spellObj[0].transform.position += new Vector3(-2, 0);
                        yield return null;
                        spellObj[0].transform.position += new Vector3(-2, 0);
                        yield return null;
                        if((i + 1) % 4 == 0)
                        {
                            print("Y:" + spellObj[0].transform.position.y * -1/16 + "x: " + spellObj[0].transform.position.x/16);
                            if(mapEngine.Instance.coordinateCheck(1, "", (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16) != 0)
                            {
                                int tagNum = mapEngine.Instance.findTag("", true, (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16);
                                print(tagNum);
                                mapEngine.Instance.getNPC(tagNum).GetComponent<NPC>().cyclone(dir);
                            }
                        }
                    } 
                    break;
                    case ORIENTATION.RIGHT:
                    spellObj[0] = Instantiate(keySpellObj[1], new Vector3(ppx * 16, ppy*16), Quaternion.identity);
                    for(int i = 0; i < travelLength*4; i++)
                    {
                        spellObj[0].transform.position += new Vector3(2, 0);
                        yield return null;
                        spellObj[0].transform.position += new Vector3(2, 0);
                        yield return null;
                        if((i + 1) % 4 == 0)
                        {
                            print("Y:" + spellObj[0].transform.position.y * -1/16 + "x: " + spellObj[0].transform.position.x/16);
                            if(mapEngine.Instance.coordinateCheck(1, "", (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16) != 0)
                            {
                                int tagNum = mapEngine.Instance.findTag("", true, (int) spellObj[0].transform.position.y * -1/16, (int)spellObj[0].transform.position.x/16);
                                mapEngine.Instance.getNPC(tagNum).GetComponent<NPC>().cyclone(dir);
                            }
                        }
                    } 
                    break;
                }
                break;
            }
        
        // Shared tail for the value-4 and cyclone branches, and for any equippedSpell value with
        // no branch: after 0.75 s the effect object is destroyed, and spellActive clears 0.25 s
        // later.
        yield return new WaitForSeconds(0.75f);
        Destroy(spellObj[0]);
        if(equippedSpell == 4)
        {
            SoundEngine.Instance.stopEffect();
        }
        yield return new WaitForSeconds(0.25f);
        spellActive = false;
    }

    /// <summary>
    /// Handles one contact hit: the damage, a 0.25 s knockout pose, then six blinks of 0.2 s each.
    /// FLICKERING stays set through the whole sequence of about 1.45 s.
    /// </summary>
    IEnumerator damageFlicker()
    {    
        yield return null;
        // A hit arriving while one is already playing, or during a game over, is dropped.
        if(FLICKERING || GAMEOVER)
            yield break;
        FLICKERING = true;
        // Damage is applied before the animation. If it ends the game, the knockout pose it set
        // is kept and the following GAMEOVER check stops the flicker loop.
        takeContactDamage();
        if(!GAMEOVER)
            out_AnimToggle();
        if(GAMEOVER)
        {
            FLICKERING = false;
            yield break;
        }
        yield return new WaitForSeconds(0.25f);
        out_AnimToggle();
        SoundEngine.Instance.playEffect(22);

        for(int i = 0; i < 6; ++i)
        {
            yield return new WaitForSeconds(0.075f);
            GameManager.Instance.playersprite.enabled = false;

            yield return new WaitForSeconds(0.125f);
            GameManager.Instance.playersprite.enabled = true;
        }
        FLICKERING = false;
    }

    /// <summary>
    /// Takes 5 HP from team[0] and clamps it at 0. Reaching 0 locks movement, sets the knockout
    /// pose and starts the game over.
    /// </summary>
    void takeContactDamage()
    {
        team[0].stats["HP"] -= 5;
        if(team[0].stats["HP"] <= 0)
        {
            team[0].stats["HP"] = 0;
            abletoMove = false;
            out_AnimToggle();
            print("game OVEWR");
            gameOver();
        }
    }

    /// <summary>
    /// Picks one random spawn tile, or two when feralDiff is above 1, inside the player's current
    /// screen. Each tile must be passable on both layers and not under the player. Every spawn
    /// raises feralCount and asks getFeralID which sprite to use.
    /// </summary>
    private void spawnMonster()
    {
        int firstSpawnX, firstSpawnY;

        int finalX, finalY;

        do
        {
            // The int Range bounds exclude the upper value: rows 1 to 7 and columns 1 to 9 on a 10
            // by 8 screen, rows 1 to 10 and columns 1 to 14 on a 15 by 11 screen. Row 0 and column
            // 0 of the screen are never picked.
            if(!mapEngine.Instance.currentGridType())
            {
                firstSpawnY = UnityEngine.Random.Range(1, 8);
                firstSpawnX = UnityEngine.Random.Range(1, 10);
            }
            else
            {
                firstSpawnY = UnityEngine.Random.Range(1, 11);
                firstSpawnX = UnityEngine.Random.Range(1, 15);
            }
            finalX = gridX * mapEngine.Instance.gridWidth() + firstSpawnX;   
            finalY = gridY * mapEngine.Instance.gridHeight() + firstSpawnY;       
        } while(!mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", finalY, finalX)) || !mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", finalY, finalX)) || (ppx == finalX && ppy == finalY * -1));
        feralCount++;
        int feralID = getFeralID();
        if(feralID == -1)
        {
            // A map with no feral table places no sprite.
            return;
        }
        // The sprite goes at z 1, on the picked tile with the row turned back into negative world
        // y.
        feralMonsters[0] = Instantiate(battleEngine.Instance.textureMNG.feralSprite[feralID], new Vector3 (finalX * 16, (finalY*-1 * 16), 1), Quaternion.identity);
        if(feralDiff <= 1)
        {
            return;
        }
        while(true)
        {        
            int secondSpawnX, secondSpawnY;
            if(!mapEngine.Instance.currentGridType())
            {
                secondSpawnY = UnityEngine.Random.Range(1, 8);
                secondSpawnX = UnityEngine.Random.Range(1, 10);
            }
            else
            {
                secondSpawnY = UnityEngine.Random.Range(1, 11);
                secondSpawnX = UnityEngine.Random.Range(1, 15);
            }
            // The second monster rerolls until its offsets differ from the first one's.
            if(secondSpawnY == firstSpawnY && secondSpawnX == firstSpawnX)
            {
                continue;
            }

            finalX = gridX * mapEngine.Instance.gridWidth() + secondSpawnX;   
            finalY = gridY * mapEngine.Instance.gridHeight() + secondSpawnY;  
            if(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", finalY, finalX)) && mapEngine.Instance.passableTerrain.Contains(mapEngine.Instance.coordinateCheck(0, "", finalY, finalX)) && (ppx != finalX || ppy != finalY * -1)) 
            {
                break;
            }
        }
        feralCount++;
        feralID = getFeralID();
        if(feralID == -1)
        {
            return;
        }
        feralMonsters[1] = Instantiate(battleEngine.Instance.textureMNG.feralSprite[feralID], new Vector3 (finalX * 16, (finalY*-1 * 16), 1), Quaternion.identity);       

    }

    /// <summary>
    /// Returns an index into textureMNG.feralSprite, picked by a weighted roll for the current map,
    /// or -1 for any map not listed. Example for map 3: rolls 0 to 5 of 0 to 9 give 12, six chances
    /// in ten, and rolls 6 to 9 give 17.
    /// </summary>
    private int getFeralID()
    {
        int roll = 0;
        switch(mapEngine.Instance.CURRENTMAP)
        {
            case 1:
            roll = UnityEngine.Random.Range(0, 4);
            switch(roll)
            {
                case 0:
                return 31;
                case 1:
                return 27;
                case 2:
                return 22;
                case 3:
                return 32;
            }
            break;

            case 3:
            roll = UnityEngine.Random.Range(0, 10);
            if(Enumerable.Range(0, 6).Contains(roll))
            {
                return 12;
            }
            else
            {
                return 17;
            }

            case 5:
            roll = UnityEngine.Random.Range(0, 4);
            switch(roll)
            {
                case 0:
                return 0;
                case 1:
                return 1;
                case 2:
                return 5;
                case 3:
                return 14;
            }
            break;

            case 6:
            roll = UnityEngine.Random.Range(0, 3);
            switch(roll)
            {
                case 0:
                return 7;
                case 1:
                return 9;
                case 2:
                return 8;
            }
            break;

            case 9:
            roll = UnityEngine.Random.Range(0, 5);
            switch(roll)
            {
                case 0:
                return 0;
                case 1:
                case 2:
                return 3;
                case 3:
                case 4:
                return 12;
            }
            break;

            case 10:
            roll = UnityEngine.Random.Range(0, 3);
            switch(roll)
            {
                case 0:
                case 1:
                return 9;
                case 2:
                return 6;
            }
            break;

            case 13:
            roll = UnityEngine.Random.Range(0, 3);
            switch(roll)
            {
                case 0:
                case 1:
                return 4;
                case 2:
                return 11;
            }
            break;

            // On map 14, three of the eight rolls give 22, two give 21, two give 20 and one gives
            // 3.
            case 14:
            roll = UnityEngine.Random.Range(0, 8);
            switch(roll)
            {
                case 0:
                return 3;
                case 1:
                case 2:
                case 3:
                return 22;
                case 4:
                case 5:
                return 21;
                case 6:
                case 7:
                return 20;
            }
            break;

            case 15:
            roll = UnityEngine.Random.Range(0, 3);
            switch(roll)
            {
                case 0:
                return 32;
                case 1:
                return 9;
                case 2:
                return 1;
            }
            break;

            case 16:
            roll = UnityEngine.Random.Range(0, 5);
            switch(roll)
            {
                case 0:
                return 6;
                case 1:
                case 2:
                return 7;
                case 3:
                case 4:
                return 8;
            }
            break;

            case 17:
            roll = UnityEngine.Random.Range(0, 3);
            switch(roll)
            {
                case 0:
                return 5;
                case 1:
                return 9;
                case 2:
                return 14;
            }
            break;

            case 18:
            roll = UnityEngine.Random.Range(0, 2);
            switch(roll)
            {
                case 0:
                return 24;
                case 1:
                return 25;
            }
            break;

            case 22:
            case 23:
            roll = UnityEngine.Random.Range(0, 5);
            switch(roll)
            {
                case 0:
                case 1:
                return 27;
                case 2:
                case 3:
                return 28;
                case 4:
                return 18;
            }
            break;

            case 24:
            roll = UnityEngine.Random.Range(0, 7);
            switch(roll)
            {
                case 0:
                case 1:
                case 2:
                return 12;
                case 3:
                case 4:
                case 5:
                return 17;
                case 6:
                return 22;
            }
            break;

            case 25:
            roll = UnityEngine.Random.Range(0, 7);
            switch(roll)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                return 31;
                case 5:
                case 6:
                return 30;
            }
            break;

            case 26:
            roll = UnityEngine.Random.Range(0, 7);
            switch(roll)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                return 31;
                case 4:
                case 5:
                case 6:
                return 30;
            }
            break;

            case 27:
            roll = UnityEngine.Random.Range(0, 7);
            switch(roll)
            {
                case 0:
                case 1:
                case 2:
                return 19;
                case 3:
                case 4:
                return 31;
                case 5:
                case 6:
                return 30;
            }
            break;

            case 28:
            roll = UnityEngine.Random.Range(0, 5);
            switch(roll)
            {
                case 0:
                return 33;
                case 1:
                return 34;
                case 2:
                return 36;
                case 3:
                return 37;
                case 4:
                return 25;
            }
            break;

            default:
            return -1;
        }
        return -1;
    }

    public void monsterEvent()
    {
        StartCoroutine(MonsterEvent());
    }

    /// <summary>
    /// Runs one monster event: it spawns the ferals, shows a one-time message on map 3 while puzzle
    /// 1 is unsolved, then waits until feralCount returns to zero. Outside a safe space it then
    /// raises feralDiff, capped at 5. After a contact battle has set feralDiff to 0, this step
    /// brings it back to 1, so the next event spawns one monster.
    /// </summary>
    IEnumerator MonsterEvent()
    {
        if(MONSTEREVENT)
        {
            yield break;
        }
        MONSTEREVENT = true;
        spawnMonster();
        if(!mapEngine.Instance.getPuzzle(1) && mapEngine.Instance.CURRENTMAP == 3)
        {
            // Solving the puzzle first means the message appears only once.
            mapEngine.Instance.solvePuzzle(1);
            GameManager.Instance.setandtype(GameManager.Instance.TEXTDB.getText(616), false);
            while(GameManager.Instance.textDisplay)
            {
                yield return null;
            }
        }
        while(feralCount > 0)
        {
            yield return null;
        }
        if(!mapEngine.Instance.safeSpace())
        {
            feralDiff++;
            if(feralDiff > 5)
            {
                feralDiff = 5;
            }
        }
        MONSTEREVENT = false;
    }

    /// <summary>
    /// Ignored during a hit, a hookshot, a battle wipe or a warp. Any collider without an NPC
    /// component counts as a contact hit. An NPC with ID 400 or more starts a battle with ID minus
    /// 400, and an NPC below 400 does nothing here.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(!FLICKERING && !hooked && !battleEngine.Instance.inTransition && !mapEngine.Instance.WARPING)
        {
            if(!other.GetComponent<NPC>())
            {
                StartCoroutine(damageFlicker());
            }
            else
            {
                if(other.GetComponent<NPC>().ID >= 400)
                {
                    // Every feral on screen is removed and the counters are zeroed before the
                    // wipe, which lets the waiting MonsterEvent finish.
                    feralDiff = 0;
                    abletoMove = false;
                    foreach(GameObject obj in feralMonsters)
                    {
                        Destroy(obj);
                    }
                    mapEngine.Instance.clearFeral();
                    GameManager.Instance.player.feralCount = 0;
                    StartCoroutine(screenTransition(other.GetComponent<NPC>().ID - 400));
                }                
            }        
        }
    }

    /// <summary>
    /// Starts the battle wipe for an ID straight away, without the feral cleanup done on contact.
    /// </summary>
    public void callBattle(int ID)
    {
        StartCoroutine(screenTransition(ID));
    }

    public void moveCamera(int dir)
    {
        StartCoroutine(MoveCamera(dir));
    }

    /// <summary>
    /// Pans the player camera 80 units over 4 seconds: direction 1 is up, 2 is down, 3 is left and
    /// any other value is right.
    /// </summary>
    public IEnumerator MoveCamera(int dir)
    {
        Vector3 direction;
        if(dir == 1)
        {
            direction = new Vector3(0f, 80f);
        }
        else if(dir == 2)
        {
            direction = new Vector3(0f, -80f);;
        }
        else if (dir == 3)
        {
            direction = new Vector3(-80f, 0f);
        }
        else
        {
            direction = new Vector3(80f, 0f);
        }
        float lerpTime = 4f;
        float startTime = Time.time;
        float endTime = startTime + lerpTime;
        Vector3 originalCamPOS = playerCam.transform.position;
        // The loop ends before progress reaches 1, so the camera is snapped to the full 80-unit
        // move after it.
        while (Time.time < endTime)
        {
            // Progress moves in 64 steps. For example, at 1 second it is floor(16) / 64 = 0.25,
            // which puts the camera 20 units along, and each position is then floored to whole
            // units.
            float progress = (float)((Math.Floor((Time.time - startTime) / lerpTime * 64)))/64;
            playerCam.transform.position = roundVect(Vector3.Lerp(originalCamPOS, (originalCamPOS + direction), progress));
            print(GameManager.Instance.player.playerCam.transform.position);
            yield return new WaitForFixedUpdate();
        }
        playerCam.transform.position = roundVect(originalCamPOS + direction);
    }

    /// <summary>
    /// Floors each component, so negative values go further from zero: -47.5 becomes -48.
    /// </summary>
    public Vector3 roundVect(Vector3 v) 
    {
        float newX = (float)Math.Floor(v.x);
        float newY = (float)Math.Floor(v.y);
        float newZ = (float)Math.Floor(v.z);

        return new Vector3(newX, newY, newZ);
    }

    /// <summary>
    /// Locks movement, flags the transition so contacts are ignored, and gives the wipe one of the
    /// first two transition textures at random.
    /// </summary>
    void setTransitionVar()
    {
        abletoMove = false;
        battleEngine.Instance.inTransition = true;
        int rand = UnityEngine.Random.Range(0, 2);
        battleTransition.TransitionMaterial.SetTexture("_TransitionTex", battleEngine.Instance.textureMNG.TransitionTextures[rand]);
    }

    /// <summary>
    /// Starts the battle-specific music, flashes white, wipes to black, builds the battle with
    /// feralBattle, then reverses the wipe while the battle camera zooms in. The fixed battle IDs
    /// that carry their own looping track end there. For the rest the coroutine waits for the intro
    /// track to finish and then starts the follow-up track.
    /// </summary>
    IEnumerator screenTransition(int ID)
    {
        setTransitionVar();
        // The wipe waits for a step in progress to finish, so the player is on a whole tile when
        // the battle starts.
        while(isMoving)
        {
            yield return null;
        }
        switch (ID)
        {
            case 26400:
            case 27800:
            case 28100:
            case 30900:
            StartCoroutine(SoundEngine.Instance.PlayMusic(5, true, false, 0.1f));
            break;

            case 26500:
            case 26501:
            StartCoroutine(SoundEngine.Instance.PlayMusic(8, true, false, 0.1f));
            break;

            case 26700:
            case 30500:
            case 31400:
            case 31700:
            StartCoroutine(SoundEngine.Instance.PlayMusic(10, false, false, 0.1f));
            break;

            case 31800:
            StartCoroutine(SoundEngine.Instance.PlayMusic(22, true, false, 0.1f));
            break;

            default:
            StartCoroutine(SoundEngine.Instance.PlayMusic(3, false, false, 0.1f));
            break;
        }
        float transition = 0f;
        battleTransition.TransitionMaterial.color = Color.white;
        battleTransition.TransitionMaterial.SetFloat("_Cutoff", 1);
        yield return new WaitForSeconds(0.1f);
        battleTransition.TransitionMaterial.SetFloat("_Fade", 0);
        yield return new WaitForSeconds(0.1f);
        battleTransition.TransitionMaterial.SetFloat("_Fade", 1);
        yield return new WaitForSeconds(0.1f);
        battleTransition.TransitionMaterial.color = Color.black;
        // Adding 0.02 per frame covers the full cutoff in about 50 frames.
        while(transition < 1f)
        {   
            transition += 0.02f;
            battleTransition.TransitionMaterial.SetFloat("_Cutoff", transition);
            yield return null;
        }
        yield return new WaitForSeconds(0.125f);
        feralBattle(ID);
        StartCoroutine(battleEngine.Instance.textureMNG.shadeAllmonsters());
        battleCam.orthographicSize = 0f;
        float limit = 72;
        // A 4:3 screen, such as 768 by 1024, gives ceil(75) = 75 and the larger size of 96; other
        // shapes get 72.
        if(Math.Ceiling((float)UnityEngine.Screen.height/UnityEngine.Screen.width*100) == 75)
        {
            limit = 96;
        }
        // The wipe opens again while the camera grows from 0 by 1.25 per pass, about 58 passes of
        // at least one frame each to reach 71.5. Both the camera size and the cutoff are then set
        // to exact values.
        while(transition > 0f || battleCam.orthographicSize < limit - 0.5f)
        {
            if(transition > 0)
            {
                transition -= 0.02f;
                battleTransition.TransitionMaterial.SetFloat("_Cutoff", transition);
            }
            if(battleCam.orthographicSize < (limit - 0.5f))
            {
                battleCam.orthographicSize += 1.25f;
            }
            yield return new WaitForSeconds(0.005f);
        }
        battleCam.orthographicSize = limit;
        battleTransition.TransitionMaterial.SetFloat("_Cutoff", 0);


        battleEngine.Instance.inTransition = false;

    
        // These IDs keep the looping track started above, so no follow-up music is queued.
        if (new int[] {26400, 26500, 26501, 27800, 28100, 30900}.Contains(ID))
        {
            yield break;
        }
        // Waits for the intro track to end before starting the follow-up.
        while(SoundEngine.Instance.musicIsON())
        {
            yield return null;
        }
        print(ID);
        switch(ID)
        {
            case 26700:
            case 30500:
            case 31400:
            case 31700:
            print("here.1!!");
            StartCoroutine(SoundEngine.Instance.PlayMusic(11, true, false, 0.1f));
            break;
            
            case 26400:
            break;

            case 26500:
            break;

            case 31800:
            break;

            default:
            StartCoroutine(SoundEngine.Instance.PlayMusic(4, true, false, 0.1f));
            break;
        }
    }

    /// <summary>
    /// Switches the canvas and the cameras to battle, marks the game as in battle, and starts the
    /// battle engine with the same ID and story flag that GameManager.feralMonster receives.
    /// </summary>
    public void feralBattle(int battleID)
    {
        bool isStoryBattle = false;
        // IDs above 500 are the scripted battles. Monster contacts pass NPC ID minus 400, so only NPC
        // IDs above 900 qualify.
        if(battleID > 500)
        {
            isStoryBattle = true;
        }
        battleEngine.Instance.textureMNG.setBattleBG();
        GameManager.Instance.gameCanvas.worldCamera = battleCam;
        playerCam.enabled = false;
        battleCam.enabled = true;
        GameManager.Instance.feralMonster( isStoryBattle , battleID);
        GameManager.Instance.inBattle = true;
        GameManager.Instance.gameState = GAMESTATE.BATTLE;
        StartCoroutine(battleEngine.Instance.BATTLEFUNCTION(isStoryBattle,battleID));
    }

    public void exitBattle(bool moveAfter = true, bool music = true)
    {
        StartCoroutine(ExitBattle(moveAfter, music));
    }

    /// <summary>
    /// Fades out for 0.5 s, with a 0.75 s wait to let the fade finish, then switches back to the
    /// map camera and state. It optionally restores the map music and fades in the same way.
    /// Movement is set to moveAfter only after the fade-in, about 1.5 s in all.
    /// </summary>
    IEnumerator ExitBattle(bool moveAfter = true, bool music = true)
    {
        GameManager.Instance.gameCanvas.worldCamera = playerCam;
        battleEngine.Instance.currentState = battleEngine.BATTLESTATE.INITIALIZER;
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 0.5f));
        yield return new WaitForSeconds(0.75f);
        playerCam.enabled = true;
        battleCam.enabled = false;
        GameManager.Instance.inBattle = false;
        GameManager.Instance.gameState = GAMESTATE.MAP;
        if(music)
        {
            SoundEngine.Instance.setMapMusic();
        }
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 0.5f));
        yield return new WaitForSeconds(0.75f);
        abletoMove = moveAfter;

    }

    /// <summary>
    /// Maps 1 to 4 to UP, DOWN, LEFT, RIGHT and updates the animator. Any other value changes
    /// neither the facing nor the animation.
    /// </summary>
    public void setDirection(int direction)
    {
        switch(direction)
        {
            case 1:
            playerDirection = ORIENTATION.UP;
            Animation();
            break;

            case 2:
            playerDirection = ORIENTATION.DOWN;
            Animation();
            break;

            case 3:
            playerDirection = ORIENTATION.LEFT;
            Animation();
            break;

            case 4:
            playerDirection = ORIENTATION.RIGHT;
            Animation();
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// Called once per finished step, so the "right" foot parameter alternates between steps.
    /// </summary>
    void footToggle()
    {
        if(footSwitch)
            footSwitch = false;
        else
            footSwitch = true;
    }

    /// <summary>
    /// Flips the knockout pose. Callers pair the calls to enter and leave it, as damageFlicker does
    /// around its 0.25 s wait.
    /// </summary>
    public void out_AnimToggle()
    {
        if(!anim.GetBool("out"))
        {
            anim.SetBool("out", true);
        }
        else if(anim.GetBool("out"))
        {
            anim.SetBool("out", false);
        }
    }

    /// <summary>
    /// Sets the animator speed back to 1 first, because afterMovement leaves it at 0 while
    /// GBLNPOWER is equipped, which would freeze the hook pose. Called once to raise the pose and
    /// once to drop it.
    /// </summary>
    public void Hook_AnimToggle()
    {
        transform.GetChild(1).GetComponent<Animator>().speed = 1;
        if(!anim.GetBool("hook"))
        {
            anim.SetBool("hook", true);
        }
        else if(anim.GetBool("hook"))
        {
            anim.SetBool("hook", false);
        }
    }

    public void cyclone_AnimToggle()
    {
        if(!anim.GetBool("cyclone"))
        {
            anim.SetBool("cyclone", true);
        }
        else if(anim.GetBool("cyclone"))
        {
            anim.SetBool("cyclone", false);
        }
    }

    /// <summary>
    /// Takes 0 to 3, not the 1 to 4 of setDirection, and leaves playerDirection unchanged, so the
    /// next Animation call restores the stored facing.
    /// </summary>
    public void setAnimation(int direction)
    {
        switch(direction)
        {
            case 0:
            anim.SetFloat("y", 1);
            anim.SetFloat("x", 0);
            break;

            case 1:
            anim.SetFloat("y", -1);
            anim.SetFloat("x", 0);
            break;

            case 2:
            anim.SetFloat("x", -1);
            anim.SetFloat("y", 0);
            break;

            case 3:
            anim.SetFloat("x", 1);
            anim.SetFloat("y", 0);
            break;

            default:
            break;
        }
    }

    public void pushingAnim()
    {
        transform.GetChild(1).GetComponent<Animator>().SetBool("pushing", true);
        transform.GetChild(1).GetComponent<Animator>().speed = 1;
    }

    public void pushingFalse()
    {
        transform.GetChild(1).GetComponent<Animator>().SetBool("pushing", false);
    }

    /// <summary>
    /// A speed of 0 freezes the current frame.
    /// </summary>
    public void animSpeed(int speed)
    {
        transform.GetChild(1).GetComponent<Animator>().speed = speed;
    }

    /// <summary>
    /// Pushes the stored facing, foot and walking state into the animator, writing isWalking only
    /// when it differs from the wanted value.
    /// </summary>
    public void Animation()
    {
        anim.SetBool("right", footSwitch);
        switch(playerDirection)
        {
            case ORIENTATION.UP:
            anim.SetFloat("y", 1);   
            anim.SetFloat("x", 0);         
            break;

            case ORIENTATION.DOWN:
            anim.SetFloat("y", -1);
            anim.SetFloat("x", 0);
            break;

            case ORIENTATION.LEFT:
            anim.SetFloat("x", -1);
            anim.SetFloat("y", 0);
            break;

            case ORIENTATION.RIGHT:
            anim.SetFloat("x", 1);
            anim.SetFloat("y", 0);
            break;
        }
        if(isMoving)
        {
            if(!anim.GetBool("isWalking"))
            {
                anim.SetBool("isWalking", true);
            }
        }
        else
        {
            if(anim.GetBool("isWalking"))
            {
                anim.SetBool("isWalking", false);
            }
        }
    }

    /// <summary>
    /// Reports whether the camera must change screens. On a 15 by 11 layout it only compares the
    /// player's screen with gridX and gridY. On the 10 by 8 layout it also stores the new screen in
    /// gridX and gridY and compares the camera's target with its position. Example: ppx 23 and ppy
    /// -17 give screen 2, 2 and a target of 392, -304.
    /// </summary>
    private bool GridChange()
    {
        int camBaseX = 72;
        int camBaseY = -48;
        
        int x = 0;
        int y = 0;
        

        if(mapEngine.Instance.currentGridType())
        {
            x = ppx/15;
            y = ppy/11 * -1;

            
            if(x != gridX || y != gridY)
            {
                return true;
            }
        }
        else
        {
            int camX = ppx/10 * 160 + camBaseX;
            int camY = ppy/8 * 128 + camBaseY;

            gridX = ppx/10;
            gridY = ppy/8 * -1;

            if(camX != playerCam.transform.position.x || camY != playerCam.transform.position.y)
            {
                return true;
            }            
        }
        return false;
    }
    /// <summary>
    /// Aims the player camera at the player's current screen, jumping when instantSet is true and
    /// scrolling otherwise. On 15 by 11 screens the camera follows within the screen and a change
    /// of screen can trigger resetGrid when checkChange is set. On 10 by 8 screens it flips a whole
    /// screen and only moves when its target differs from the camera's position.
    /// </summary>
    public void CameraPositionSetter(bool instantSet = false, bool checkChange = false)
    {
        bool change = false;
        int tempGridX = 0, tempGridY = 0; //15 x 11
        int camBaseX = 72;
        int camBaseY = -48;
        if(mapEngine.Instance.currentGridType())
        {
            tempGridX = ppx/15;
            tempGridY = ppy/11 * -1;
    
            // On a screen change, gridX and gridY take the new screen and tempGridX and tempGridY
            // keep the old one. The reset check at the end uses that old screen.
            if(tempGridX != gridX || tempGridY != gridY)
            {
                change = true;
                int tempGrid;
                tempGrid = gridX;
                gridX = tempGridX;
                tempGridX = tempGrid;

                tempGrid = gridY;
                gridY = tempGridY;
                tempGridY = tempGrid;
            }

            int pastX = ppx - gridX*15;
            int pastY = ppy*-1 - gridY*11;

            int camX = 0;
            int camY = 0;
            // Within the screen the camera holds still for the first five and last five columns
            // and follows in between. Example with gridX 0: column 4 gives 72, column 5 gives 80,
            // column 7 gives 112 and columns 9 and up give 144 to 152.
            if(pastX < 5)
            {
                camX = 0;
            }
            else if(pastX > 9)
            {
                camX = 5;
            }
            else
            {
                camX = pastX - 4;
                camBaseX -= 8;
            }

            // Rows follow the same pattern, offsetting 0 for rows under 4, 3 for rows over 6, and
            // the row minus 3 in between. Row 5 on screen 0 gives a y of -80.
            if(pastY < 4)
            {
                camY = 0;
            }
            else if(pastY > 6)
            {
                camY = 3;
            }
            else
            {
                camY = pastY - 3;
            }
            
            camX = (camX + gridX*15) * 16 + camBaseX;
            camY = (camY + gridY*11) * -1 * 16 + camBaseY;

            if(instantSet)
            {
                playerCam.transform.position = new Vector3(camX, camY, -1);
            }
            else
            {
                // Follow scrolls on this layout use the faster 0.3 s scroll.
                StartCoroutine(CameraScroll(camX, camY, true));
            }
        }
        else    
        {
            int camX = ppx/10 * 160 + camBaseX;
            int camY = ppy/8 * 128 + camBaseY;

            gridX = ppx/10;
            gridY = ppy/8 * -1;

            if(camX != playerCam.transform.position.x || camY != playerCam.transform.position.y)
            {
                if(instantSet)
                {
                    playerCam.transform.position = new Vector3(camX, camY, -1);
                }
                else
                {
                    StartCoroutine(CameraScroll(camX, camY, false));
                }
            }            
        }

        // change can only be set on the 15 by 11 layout, so the reset check never runs on the 10
        // by 8 layout.
        if(checkChange && change)
        {
            if(mapEngine.Instance.gridResetCheck(tempGridY, tempGridX))
            { 
                StartCoroutine(mapEngine.Instance.resetGrid(tempGridY, tempGridX));
            }            
        }
    }

    public void customScroll(int customX, int customY, float scrollTime)
    {
        StartCoroutine(customCameraScroll(customX, customY, scrollTime));
    }

    /// <summary>
    /// Scrolls the camera to where CameraPositionSetter would aim for the given tile, over
    /// scrollTime in 16 steps. customY is in the same negated form as ppy. The screen indices are
    /// read but not updated. If another custom scroll is still running, the call does nothing.
    /// </summary>
    public IEnumerator customCameraScroll(int customX, int customY, float scrollTime)
    {
        
        int camBaseX = 72;
        int camBaseY = -48;
        int camX;
        int camY;
        if(mapEngine.Instance.currentGridType())
        {
            int pastX = customX - gridX * 15;
            int pastY = customY * -1 - gridY * 11;

            int panX = 0;
            int panY = 0;
            if(pastX < 5)
            {
                panX = 0;
            }
            else if(pastX > 9)
            {
                panX = 5;
            }
            else
            {
                panX = pastX - 4;
                camBaseX -= 8;
            }

            if(pastY < 4)
            {
                panY = 0;
            }
            else if(pastY > 6)
            {
                panY = 3;
            }
            else
            {
                panY = pastY - 3;
            }
            
            camX = (panX + gridX*15) * 16 + camBaseX;
            camY = (panY + gridY*11) * -1 * 16 + camBaseY;
        }
        else
        {
            camX = customX/10 * 160 + 72;
            camY = customY/8 * 128 + -48;
        }

        if(!CAMERASCROLL)
        { 
            CAMERASCROLL = true;
            Vector3 originalCamPOS = playerCam.transform.position;
            float startTime = Time.time;
            float endTime = startTime + scrollTime;
            while (Time.time < endTime)
            {
                float progress = (float)((System.Math.Floor((UnityEngine.Time.time - startTime) / scrollTime * 16)))/16;
                playerCam.transform.position = roundVect(Vector3.Lerp(originalCamPOS, new Vector3(camX, camY, -1), progress));
                yield return new WaitForFixedUpdate();
            }
            // The loop stops before progress reaches 1, so the camera is set to the exact target
            // afterwards.
            playerCam.transform.position = new Vector3(camX, camY, -1);
            CAMERASCROLL = false;
        } 
    }

    /// <summary>
    /// Scrolls the player camera to x, y in 16 steps over 0.3 s, or 0.5 s when fastScroll is false.
    /// Movement is locked for the scroll only when GridChange reports true. When called from
    /// CameraPositionSetter, that happens only on the 10 by 8 layout, because on the other layout
    /// gridX and gridY already hold the new screen.
    /// </summary>
    IEnumerator CameraScroll(int x, int y, bool fastScroll)
    {  
        if(CAMERASCROLL)
        {
            yield break;
        }
        float lerpTime;
        if(fastScroll)
        {
            lerpTime = 0.3f;
        }
        else
        {
            lerpTime = 0.5f;
        }
        bool gridChange = GridChange();
        if(gridChange)
        {
         abletoMove = false;
        }
        Vector3 originalCamPOS = playerCam.transform.position;
        float startTime = Time.time;
        float endTime = startTime + lerpTime;
        while (Time.time < endTime)
        {
            float progress = (float)((Math.Floor((UnityEngine.Time.time - startTime) / lerpTime * 16)))/16;
            playerCam.transform.position = roundVect(Vector3.Lerp(originalCamPOS, new Vector3(x, y, -1), progress));
            yield return new WaitForFixedUpdate();
        }
        playerCam.transform.position = new Vector3(x, y, -1);
        if(gridChange)
        {
            abletoMove = true;
        }
        CAMERASCROLL = false;
    }

    /// <summary>
    /// Takes a positive row and stores it negated. Example: warpPlayer(41, 8) gives ppy -41, ppx 8
    /// and a position of 128, -652 with the default offset of 4.
    /// </summary>
    public void warpPlayer(int y, int x)
    {
        ppy = y * -1;
        ppx = x;
        
        transform.position = new Vector3(ppx * 16, ppy * 16 + offset);        
    }

    /// <summary>
    /// Runs one step: it starts the 0.24 s lerp from startPoint to endPoint and waits for moveF to
    /// clear. Then it snaps the body to the tile given by ppx and ppy and runs the step's effects.
    /// The caller must set ppx, ppy and both points to the destination before starting it.
    /// </summary>
    public IEnumerator movePAUSE()
    {
        if(MOVEP)
        {
            yield break;
        }
      
        MOVEP = true;
        float timeToMove = 0.24f;
        isMoving = true;
        anim.speed = 1;
        Animation();
        StartCoroutine(moveFunction(startPoint, endPoint, timeToMove)); 
        yield return new WaitForSeconds(0.005f);     
        while(moveF)
        {
            yield return null;
        }
        // moveFunction never reaches progress 1 (15/16 at most), so this snap puts the player
        // exactly on the tile.
        transform.position = new Vector3(ppx * 16, ppy * 16 + offset);
        afterMovement();
        MOVEP = false;
    }

    /// <summary>
    /// Runs the warp check first, then effects of the tile stepped on. It then sets idle animation,
    /// frozen under GBLNPOWER, and flips the foot. Last come the encounter and poison count, so
    /// tile effects are applied before an event or a poison tick.
    /// </summary>
    private void afterMovement()
    {
        StartCoroutine(mapEngine.Instance.warp());
        steppedObject();
        isMoving = false;
        if(equippedSpell == (int) SPELLS.GBLNPOWER)
        {
            anim.speed = 0;
        }
        else
        {
            anim.speed = 1;
        }
        Animation();

        footToggle();
        grassCounter();
    }

    /// <summary>
    /// An object on the new tile that is passable and not 0 gets interaction 1. On terrain codes 48
    /// and 32 monsterappear gains one, which grassCounter then takes back, so those tiles do not
    /// bring an encounter closer. Terrain code 116 starts icyFloor.
    /// </summary>
    public void steppedObject()
    {
        if(mapEngine.Instance.passableObjects.Contains(mapEngine.Instance.coordinateCheck(1, "", ppy*-1, ppx)) && mapEngine.Instance.coordinateCheck(1, "", ppy*-1, ppx) != 0)
        {
            int tagNum = mapEngine.Instance.findTag();
            if(tagNum != -1)
            {
                mapEngine.Instance.objInteract(tagNum, 1);
            }
        }
        

        if(mapEngine.Instance.coordinateCheck(0, "", ppy*-1, ppx) == 48 || mapEngine.Instance.coordinateCheck(0, "", ppy*-1, ppx) == 32)
        {
            monsterappear++;
        }
        else if(mapEngine.Instance.coordinateCheck(0, "", ppy*-1, ppx) == 116)
        {
            mapEngine.Instance.icyFloor();
        }
    }

    /// <summary>
    /// Lerps the body between the two points in 16 steps of progress. It stops before reaching the
    /// end, which is why movePAUSE snaps afterwards. moveF is set before the first yield, so a
    /// caller sees it at once.
    /// </summary>
    public IEnumerator moveFunction(Vector3 startpos, Vector3 endpos, float lerpTime)
    {
       if(moveF)
       {
           yield break;
       }
       moveF = true;
       float startTime = Time.time;
       float endTime = startTime + lerpTime;
       while (Time.time < endTime)
       {
           float progress = (float)((Math.Floor((UnityEngine.Time.time - startTime) / lerpTime * 16)))/16;
           transform.position = Vector3.Lerp(startpos, endpos, progress);
           yield return null;
       }
       moveF = false;
    }

    /// <summary>
    /// Marks the player as moving for 0.125 s without moving the body, which shows the walking pose
    /// and holds off a battle wipe.
    /// </summary>
    public IEnumerator inputWait()
    {
        isMoving = true;
        yield return new WaitForSeconds(0.125f);
        isMoving = false;
    }

    /// <summary>
    /// Places the player at the fixed starting tile and facing for the current map, then sets the
    /// camera at once. Maps without a case keep the current position, and maps 19 and 20 keep the
    /// current facing.
    /// </summary>
    public void getStartingPoint()
    {
        switch(mapEngine.Instance.CURRENTMAP)
        {
            case 0:
            setDirection(1);
            warpPlayer(41, 8);
            break;

            case 1:
            setDirection(2);
            warpPlayer(28, 25);
            break;

            case 2:
            setDirection(2);
            warpPlayer(14, 14);
            break;

            case 3:
            setDirection(1);
            warpPlayer(93, 4);
            break;

            case 4:
            setDirection(2);
            warpPlayer(9, 7);
            break;

            case 5:
            setDirection(2);
            warpPlayer(3, 22);
            break;

            case 7:
            setDirection(2);
            warpPlayer(16, 7);
            break;

            case 8:
            setDirection(2);
            warpPlayer(4, 7);
            break;

            case 9:
            setDirection(2);
            warpPlayer(4, 47);
            break;

            case 10:
            setDirection(2);
            warpPlayer(39, 16);
            break;

            case 13:
            setDirection(2);
            warpPlayer(5, 7);
            break;

            case 14:
            setDirection(1);
            warpPlayer(72, 51);
            break;

            case 16:
            setDirection(2);
            warpPlayer(21, 25);
            break;

            case 19:
            warpPlayer(53, 2);
            break;

            case 20:
            warpPlayer(30, 28);
            break;

            case 21:
            setDirection(2);
            warpPlayer(16, 7);
            break;

            case 23:
            setDirection(2);
            warpPlayer(28, 67);
            break;

            case 28:
            setDirection(1);
            warpPlayer(43, 22);
            break;

            case 29:
            setDirection(2);
            warpPlayer(16, 7);
            break;
        }
        
        CameraPositionSetter(true);
    }

    public void useSpell(int ID)
    {
        StartCoroutine(UseSpell(ID));
    }

    public bool USINGSPELL;
    /// <summary>
    /// Handles a spell chosen from the menu, one at a time through USINGSPELL, and restores the
    /// saved menuOption when done. Only spell 24 has an effect: on answer 0 it checks the mana cost
    /// against MP and refuses when health is already full. Otherwise it heals 80 and removes the
    /// mana. Any other ID shows the not-enough-mana message.
    /// </summary>
    IEnumerator UseSpell(int spellID)
    {
        if(USINGSPELL)
        {
            yield break;
        }
        int savedMenuOption = GameManager.Instance.menuOption;
        USINGSPELL = true;
        switch(spellID)
        {
            case 24:
            GameManager.Instance.setQuestion("DO YOU WANT TO USE THE SPELL " + GameManager.Instance.getMove(spellID).name + "?");
            yield return new WaitForSeconds(0.05f);
            while(GameManager.Instance.textDisplay)
            {
                yield return null;
            }

            if(GameManager.Instance.ANSWER == 0)
            {
                if(GameManager.Instance.getMove(spellID).manaCost <= team[0].stats["MP"])
                {
                    // A full-health refusal spends no mana.
                    if(GameManager.Instance.fullHealth())
                    {
                        GameManager.Instance.setandtype("YOU'RE ALREADY FULLY HEALED.", false);
                        while(GameManager.Instance.textDisplay)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        SoundEngine.Instance.playEffect(8);
                        GameManager.Instance.healAmount(80);
                        GameManager.Instance.removeMP(GameManager.Instance.getMove(spellID).manaCost);
                        GameManager.Instance.setandtype("YOU HAVE RESTORED SOME HEALTH.", false);
                        while(GameManager.Instance.textDisplay)
                        {
                            yield return null;
                        }
                    }
                }
                else
                {
                    GameManager.Instance.setandtype("YOU DON'T HAVE ENOUGH MANA.", false);
                    while(GameManager.Instance.textDisplay)
                    {
                        yield return null;
                    }

                }
            }
            break;

            default:
            GameManager.Instance.setandtype("YOU DON'T HAVE ENOUGH MANA.", false);
            while(GameManager.Instance.textDisplay)
            {
                yield return null;
            }
            break;
        }
        USINGSPELL = false;
        GameManager.Instance.menuOption = savedMenuOption;
    }
}
