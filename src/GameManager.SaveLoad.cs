/*
 * Saves game progress and settings to binary files in Unity's persistent data path and reads them
 * back. SaveData collects map puzzle flags from mapEngine, the lead character's stats and capped
 * inventory lists into a playerData object, and Load writes them back. For each group of areas,
 * Load uses either the saved flags or new all-false arrays, depending on the stored gameVersion.
 * LoadNG reads the same file but keeps only the name, rival name and equipped weapons, and it
 * resets every map for new game plus. Options use the same pattern with optionsData, and Start
 * creates default options on the first run before it loads them and starts the intro.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine.UI;
using UnityEngine.Audio;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// File.Create replaces any existing save. Fields are filled from the live singletons, and the
    /// file is written at the end with one Serialize call.
    /// </summary>
    public void SaveData() {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/saveFile.dat");

        playerData save = new playerData();

        // Load checks this stored version to decide which fields the file can be trusted to hold,
        // so it must be set on every save.
        save.gameVersion = gameVersion;
        //save all puzzle array data
        save.town = mapEngine.Instance.getPuzzleArray(2);
        // Each field holds the flag array of one map id. Load gives it back to passPuzzleArray
        // with the same id, so any change to an id here must also be made there.
        save.forest = mapEngine.Instance.getPuzzleArray(3);
        save.goblinTower = mapEngine.Instance.getPuzzleArray(5);
        save.earthCaveI = mapEngine.Instance.getPuzzleArray(6);
        save.earthCaveO = mapEngine.Instance.getPuzzleArray(7);
        save.dragonValley = mapEngine.Instance.getPuzzleArray(9);
        save.deathCave = mapEngine.Instance.getPuzzleArray(10);
        save.ralphCastle = mapEngine.Instance.getPuzzleArray(12);
        save.skyLair = mapEngine.Instance.getPuzzleArray(14);
        save.swamp = mapEngine.Instance.getPuzzleArray(13);
        save.wetlandsCave = mapEngine.Instance.getPuzzleArray(15);
        save.beach = mapEngine.Instance.getPuzzleArray(16);
        save.beachCaverns = mapEngine.Instance.getPuzzleArray(17);
        save.pirateShip = mapEngine.Instance.getPuzzleArray(18);
        save.volcano = mapEngine.Instance.getPuzzleArray(19);
        save.innerVolcano = mapEngine.Instance.getPuzzleArray(20);
        save.hellOne = mapEngine.Instance.getPuzzleArray(22);
        save.hellTwo = mapEngine.Instance.getPuzzleArray(23);
        save.forestTwo = mapEngine.Instance.getPuzzleArray(24);
        save.iceLair = mapEngine.Instance.getPuzzleArray(28);
        save.crypt1 = mapEngine.Instance.getPuzzleArray(25);
        save.crypt2 = mapEngine.Instance.getPuzzleArray(26);
        save.crypt3 = mapEngine.Instance.getPuzzleArray(27);
        save.visitedAreas = visitedAreas;

        print(save.ralphCastle[0].ToString());

        // The map number is stored so Load can set CURRENTMAP, which is used when mobs are met.
        save.currentMap = mapEngine.Instance.CURRENTMAP;
        //save ng plus point
        save.newGamePlus = newGamePlus;
        //save player stats
        save.name = player.team[0].name;
        //save rival name after v12.1
        save.rivalName = getRivalName();
        // Layout of the stats array: slots 0 to 5 hold base stats, 10 to 12 hold type, ability and
        // hard status as ints, 13 to 17 hold status timer, exp, MP, level and current HP, and 18
        // holds money.
        save.stats[18] = player.money;
        save.stats[0] = player.team[0].base_hp;
        save.stats[1] = player.team[0].base_att;
        save.stats[2] = player.team[0].base_def;
        save.stats[3] = player.team[0].base_int;
        save.stats[4] = player.team[0].base_mgdef;
        save.stats[5] = player.team[0].base_speed;
        save.stats[10] = (int)player.team[0].type;
        save.stats[11] = (int)player.team[0].ability;
        save.stats[12] = (int)player.team[0].hardStatus;
        save.stats[13] = player.team[0].statusTimer;
        save.stats[14] = player.team[0].currentExp;
        save.stats[15] = player.team[0].stats["MP"];
        save.stats[16] = player.team[0].level;
        save.stats[17] = player.team[0].stats["HP"];
        // Each count is capped before it drives a copy loop. For example, 12 regular items give
        // itemAmount 10, so only the first 10 IDs are saved and Load re-adds only those 10.
        save.keyAmount = player.getKeyCount();
        if (player.getKeyCount() > 10) {
            save.keyAmount = 10;
        }
        save.itemAmount = player.getItemCount();
        if (player.getItemCount() > 10) {
            save.itemAmount = 10;
        }
        save.craftAmount = player.getCraftCount();
        if (player.getCraftCount() > 25) {
            save.craftAmount = 25;
        }
        save.weaponAmount = player.getWeaponCount();
        if (player.getWeaponCount() > 10) {
            save.weaponAmount = 10;
        }

        // Only up to 10 spell IDs are copied, because the loop below breaks at index 10.
        save.spellCount = player.team[0].getSpellCount();
        // There are four equipment slots. An empty slot is saved as -1 and its equipLevel is left
        // untouched, and Load skips any slot holding -1.
        for (int i = 0; i < 4; i++) {
            if (player.getEquipped(i) == null) {
                save.equippedItems[i] = -1;
            } else {
                save.equippedItems[i] = player.getEquipped(i).ID;
                save.equipLevel[i] = player.getEquipped(i).level;
            }
        }

        for (int i = 0; i < save.spellCount; i++) {
            if (i >= 10) {
                break;
            }
            save.spellSet[i] = player.team[0].getSpell(i).ID;
        }
        for (int i = 0; i < save.keyAmount; i++) {
            if (i >= 15) break;
            save.keyItems[i] = player.getKeyItems()[i].ID;
        }

        for (int i = 0; i < save.itemAmount; i++) {
            if (i >= 10) break;
            print(i);
            save.itemList[i] = player.getItem(i).ID;
        }
        for (int i = 0; i < save.craftAmount; i++) {
            if (i >= 25) break;
            print(i);
            save.craftItems[i] = player.getCraft(i).ID;
        }
        //weapon bag save
        for (int i = 0; i < save.weaponAmount; i++) {
            if (i >= 10) break;
            print(i);
            // weaponBag and weaponLevel are parallel arrays by index, and Load reads them as pairs
            // when the version is 15 or later.
            save.weaponBag[i] = player.getWeapon(i).ID;
            save.weaponLevel[i] = player.getWeapon(i).level;
        }

        save.equippedSpell = player.equippedSpell;
        save.newKeySpells = player.keySpells;

        // Only FIGHTER (0) and MAGE (1) are mapped, and Load translates the same two numbers back.
        switch (player.playerClass) {
            case PlayerManager.CLASS.FIGHTER:
                save.playerClass = 0;
                break;
            case PlayerManager.CLASS.MAGE:
                save.playerClass = 1;
                break; ;
        }
        save.skillValue = player.getSkillValues();
        save.skillpoints = player.skillPoints;

        //petdog
        save.petDog = petdog;
        //monster defeat counter
        save.monsterDefeatCounter = monstersDefeated;
        // The whole playerData graph is written in one call and the stream is then closed.
        bf.Serialize(file, save);
        file.Close();

    }
    /// <summary>
    /// GameSize and fullScreen are always written as fixed values. Only volumes, language, text
    /// speed and the animation toggle reflect current settings.
    /// </summary>
    public void saveOptionsData() {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/optionsFile.dat");

        optionsData save = new optionsData();
        save.GameSize = 5.0f;
        save.musicVolume = SoundEngine.Instance.music_volume;
        save.sfxVolume = SoundEngine.Instance.sound_volume;
        save.language = gameLanguage;
        save.textSpeed = gameTextSpeed;
        save.fullScreen = true;
        save.animationsOff = gameAnimationsOff;

        bf.Serialize(file, save);
        file.Close();

    }
    /// <summary>
    /// Returns true only when saveFile.dat exists in the persistent data path.
    /// </summary>
    public bool gameData() {
        if (File.Exists(Application.persistentDataPath + "/saveFile.dat")) {
            return true;
        } else {
            return false;
        }
    }
    public bool optionsDataExists() {
        if (File.Exists(Application.persistentDataPath + "/optionsFile.dat")) {
            return true;
        } else {
            return false;

        }
    }
    /// <summary>
    /// Removes only the progress file and leaves optionsFile.dat in place.
    /// </summary>
    public void deleteSaveFile() {
        File.Delete(Application.persistentDataPath + "/saveFile.dat");
    }
    /// <summary>
    /// When no save file exists, the whole restore block is skipped and only player.updateStats at
    /// the end runs.
    /// </summary>
    public void Load() {
        if (File.Exists(Application.persistentDataPath + "/saveFile.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            // saveFileBinder is used as the formatter's binder, which decides how type names in
            // the stream are resolved during deserialization.
            bf.Binder = new saveFileBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/saveFile.dat", FileMode.Open);

            playerData save = (playerData)bf.Deserialize(file);
            file.Close();

            //load puzzle array data. if version is above (amount) set it to that, else fresh data worth zeroes
            mapEngine.Instance.passPuzzleArray(2, save.town);
            // The first eight maps are restored from the save no matter what gameVersion it has.
            mapEngine.Instance.passPuzzleArray(3, save.forest);
            mapEngine.Instance.passPuzzleArray(5, save.goblinTower);
            mapEngine.Instance.passPuzzleArray(6, save.earthCaveI);
            mapEngine.Instance.passPuzzleArray(7, save.earthCaveO);
            mapEngine.Instance.passPuzzleArray(9, save.dragonValley);
            mapEngine.Instance.passPuzzleArray(10, save.deathCave);
            mapEngine.Instance.passPuzzleArray(12, save.ralphCastle);

            // Saves below version 10 get a new sky lair array with 16 flags. keySpells is rebuilt
            // with 10 slots, and slot 0 is copied from goblin tower flag 4. For example, a 9.5
            // save with that flag true starts with keySpells[0] true.
            if (save.gameVersion < 10f) {
                mapEngine.Instance.passPuzzleArray(14, new Boolean[16]);
                //need to also add the spell from goblin tower
                player.keySpells = new Boolean[10];
                player.keySpells[0] = mapEngine.Instance.getPuzzleArray(5)[4];
            } else {
                mapEngine.Instance.passPuzzleArray(14, save.skyLair);
                player.keySpells = save.newKeySpells;
            }

            // Below 10.15 the weapon bag is not restored. From 10.15 up to 15 each weapon is
            // re-added at level 1. From 15 on the saved level is used, and levelCalc is run on the
            // bag entry at the same index.
            if (save.gameVersion >= 10.15f) {
                for (int i = 0; i < save.weaponAmount; i++) {
                    if (save.gameVersion < 15f) {
                        addGearWithLevel(save.weaponBag[i], 1);
                    } else {
                        addGearWithLevel(save.weaponBag[i], save.weaponLevel[i]);
                        player.getWeaponBag()[i].levelCalc();
                        print(save.weaponLevel[i]);
                    }
                }
            }

            // The swamp flags and the monster defeat counter are restored together, both from
            // version 10.16 onward.
            if (save.gameVersion < 10.16f) {
                mapEngine.Instance.passPuzzleArray(13, new Boolean[5]);
            } else {
                mapEngine.Instance.passPuzzleArray(13, save.swamp);
                monstersDefeated = save.monsterDefeatCounter;
            }

            // From 10.19 the wetlands cave, beach and beach caverns flags and visitedAreas are
            // loaded. Older saves get three new five-flag arrays and keep the current
            // visitedAreas.
            if (save.gameVersion < 10.19f) {
                mapEngine.Instance.passPuzzleArray(15, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(16, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(17, new Boolean[5]);
            } else {
                mapEngine.Instance.passPuzzleArray(15, save.wetlandsCave);
                mapEngine.Instance.passPuzzleArray(16, save.beach);
                mapEngine.Instance.passPuzzleArray(17, save.beachCaverns);
                visitedAreas = save.visitedAreas;
            }

            // Versions are compared as floats, so 10.19 is less than 10.2. A 10.19 save therefore
            // loads its wetlands data in the block above but gets a new 15-flag pirate ship array
            // here.
            if (save.gameVersion < 10.2f) {
                mapEngine.Instance.passPuzzleArray(18, new Boolean[15]);
            } else {
                mapEngine.Instance.passPuzzleArray(18, save.pirateShip);
            }
            // Below 11, the volcano, inner volcano, both hell maps and the second forest (ids 19,
            // 20, 22, 23, 24) each start with five false flags.
            if (save.gameVersion < 11f) {
                mapEngine.Instance.passPuzzleArray(19, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(20, new Boolean[5]);

                mapEngine.Instance.passPuzzleArray(22, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(23, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(24, new Boolean[5]);
            } else {
                mapEngine.Instance.passPuzzleArray(19, save.volcano);
                mapEngine.Instance.passPuzzleArray(20, save.innerVolcano);
                mapEngine.Instance.passPuzzleArray(22, save.hellOne);
                mapEngine.Instance.passPuzzleArray(23, save.hellTwo);
                mapEngine.Instance.passPuzzleArray(24, save.forestTwo);

            }
            // Below 12, the crypt maps 25 to 27 and the ice lair (28) get new arrays of 10, 5, 5
            // and 10 flags.
            if (save.gameVersion < 12f) {
                mapEngine.Instance.passPuzzleArray(25, new Boolean[10]);
                mapEngine.Instance.passPuzzleArray(26, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(27, new Boolean[5]);
                mapEngine.Instance.passPuzzleArray(28, new Boolean[10]);
            } else {
                mapEngine.Instance.passPuzzleArray(25, save.crypt1);
                mapEngine.Instance.passPuzzleArray(26, save.crypt2);
                mapEngine.Instance.passPuzzleArray(27, save.crypt3);
                mapEngine.Instance.passPuzzleArray(28, save.iceLair);
            }
            if (save.gameVersion >= 12.1f) {
                setRivalName(save.rivalName);
            }
            if (save.gameVersion >= 14f) {
                newGamePlus = save.newGamePlus;
            }
            // Runs only after every map id has received an array, whether saved or new.
            mapEngine.Instance.checkPuzzleData();
            petdog = save.petDog;

            //get current map for reference when encountering mobs
            mapEngine.Instance.CURRENTMAP = save.currentMap;

            //load player stats
            player.money = save.stats[18];
            print(save.name);
            // The new lead character takes its base stats from CHARACTER_CLASS[0], not from stats
            // slots 0 to 5. The level is set next and updatestats recomputes from it.
            player.team.Add(monster.Clone(new monster(100, save.name, (ElementType)save.stats[10], (AbilityType)save.stats[11], CHARACTER_CLASS[0].base_hp, CHARACTER_CLASS[0].base_att, CHARACTER_CLASS[0].base_def, CHARACTER_CLASS[0].base_int, CHARACTER_CLASS[0].base_mgdef, CHARACTER_CLASS[0].base_speed)));
            player.team[0].name = save.name;
            player.team[0].level = save.stats[16];
            // HP and MP are assigned after updatestats, so the saved current values are the ones
            // left in place.
            player.team[0].updatestats();
            player.team[0].hardStatus = (status)save.stats[12];
            player.team[0].statusTimer = save.stats[13];
            player.team[0].currentExp = save.stats[14];
            player.team[0].stats["HP"] = save.stats[17];
            player.team[0].stats["MP"] = save.stats[15];

            // Saves from before version 15 equip every stored weapon at level 1. Each weapon goes
            // in through Weapon.Clone, and equipCalc runs once after all four slots are handled.
            if (save.equippedItems != null) {
                for (int i = 0; i < 4; i++) {
                    if (save.equippedItems[i] != -1) {
                        if (save.gameVersion < 15f) {
                            player.equip(i, Weapon.Clone(ALL_WEAPONS[save.equippedItems[i]].withLevel(1)));
                        } else {
                            player.equip(i, Weapon.Clone(ALL_WEAPONS[save.equippedItems[i]].withLevel(save.equipLevel[i])));
                        }
                    }
                }
                player.equipCalc();
            }

            for (int i = 0; i < save.spellCount; i++) {
                player.team[0].addSpell(ALL_MOVES[save.spellSet[i]]);
            }
            // Key items, regular items and craft items are all re-added by ID through addItem, in
            // saved order.
            for (int i = 0; i < save.keyAmount; i++) {
                addItem(save.keyItems[i]);
            }
            //during version 10,16 the pendant and feather item was added (if opened)
            if (save.gameVersion < 10.16f) {
                if (mapEngine.Instance.getPuzzleArray(5)[4]) {
                    addItem(35);
                }
                if (mapEngine.Instance.getPuzzleArray(14)[7]) {
                    addItem(36);
                }
            }
            for (int i = 0; i < save.itemAmount; i++) {
                addItem(save.itemList[i]);
            }
            // Craft items are read only from 10.17 saves onward, and older files add none.
            if (save.gameVersion >= 10.17f) {
                for (int i = 0; i < save.craftAmount; i++) {
                    addItem(save.craftItems[i]);
                }
            }
            player.equippedSpell = save.equippedSpell;
            // An equippedSpell value of 1 also calls pendantOn, so that state is applied again
            // after loading.
            if (player.equippedSpell == 1) {
                pendantOn();
            }

            switch (save.playerClass) {
                case 0:
                    player.playerClass = PlayerManager.CLASS.FIGHTER;
                    break;
                case 1:
                    player.playerClass = PlayerManager.CLASS.MAGE;
                    break; ;
            }
            player.assignSkillValues(save.skillValue);
            player.skillPoints = save.skillpoints;

        }
        // Runs whether or not a save file was found.
        player.updateStats();
    }
    /// <summary>
    /// Starts new game plus from an existing save. It copies the name and rival name into the
    /// current team[0], sets newGamePlus, and resets all maps with resetAll before re-equipping the
    /// saved weapons.
    /// </summary>
    public void LoadNG() {
        if (File.Exists(Application.persistentDataPath + "/saveFile.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new saveFileBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/saveFile.dat", FileMode.Open);

            playerData save = (playerData)bf.Deserialize(file);
            file.Close();

            if (save.gameVersion >= 12.1f) {
                setRivalName(save.rivalName);
            }

            player.team[0].name = save.name;
            newGamePlus = true;

            mapEngine.Instance.resetAll();

            if (save.equippedItems != null) {
                for (int i = 0; i < 4; i++) {
                    if (save.equippedItems[i] != -1) {
                        // Unlike Load, this equips the ALL_WEAPONS entry itself, without
                        // Weapon.Clone or withLevel.
                        player.equip(i, ALL_WEAPONS[save.equippedItems[i]]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Does nothing when optionsFile.dat is missing. Start writes that file before calling this.
    /// </summary>
    public void loadOptionsData() {
        if (File.Exists(Application.persistentDataPath + "/optionsFile.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new saveFileBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/optionsFile.dat", FileMode.Open);

            optionsData save = (optionsData)bf.Deserialize(file);
            file.Close();
            SoundEngine.Instance.music_volume = save.musicVolume;
            SoundEngine.Instance.sound_volume = save.sfxVolume;
            // A stored text speed below 1, such as 0, is replaced with 2. Any value of 1 or more
            // is kept as it is.
            if (save.textSpeed < 1) {
                gameTextSpeed = 2;
            } else {
                gameTextSpeed = save.textSpeed;
            }
            // res_Settings runs after the volumes are set and before the animation and language
            // values are assigned.
            battleEngine.Instance.textureMNG.res_Settings();
            gameAnimationsOff = save.animationsOff;
            gameLanguage = save.language;
        }
    }
    /// <summary>
    /// Turns off vSync and targets 60 frames per second. The first GameManager becomes _instance,
    /// and any later one destroys its own GameObject.
    /// </summary>
    void Awake() {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        if (_instance == null) {
            _instance = this;
        } else if (_instance != this) {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start() {
        // Resolution is measured in 16ths of a 160 by 144 frame. A 1280-pixel-wide screen gives
        // 1280 / 160 * 16 = 128, and the writer scale becomes 128 / 16 = 8.
        widthResolution = Screen.width / 160f * 16;
        heightResolution = Screen.height / 144f * 16;
        menuOption = -1;
        gameState = GAMESTATE.PRETITLE;
        // SaveData writes this value, so it is the version that Load's branches compare against.
        gameVersion = 15f;

        writer.transform.localScale = new Vector3(widthResolution / 16, widthResolution / 16, widthResolution / 16);
        writer.transform.position = writerDefaultposition;
        // On the first run, default options are written and the active scene is reloaded.
        // LoadScene takes effect on a later frame, so the rest of this method still runs.
        if (!optionsDataExists()) {
            SoundEngine.Instance.music_volume = 80;
            SoundEngine.Instance.sound_volume = 80;
            battleEngine.Instance.textureMNG.res_Settings();
            gameLanguage = "ENG";
            saveOptionsData();
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
        loadOptionsData();
        optionsloaded = true;
        // The intro coroutine is kept in introCo so it can be referenced later.
        introCo = specialAction(0, 0, 0);
        StartCoroutine(introCo);
    }
}
