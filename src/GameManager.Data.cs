/*
 * Holds the game's fixed content tables as fields of the partial GameManager: one starting class,
 * 40 monsters, 37 moves, 25 skill-node texts, 20 pieces of gear and 50 items. In the monster,
 * move, weapon and item tables each entry's id equals its array index; the lone class entry has id
 * 100. Next to them sits live state: option defaults, empty shop and smith lists, the CPU team,
 * text-writer positions, the confirm-box answer and visited-area flags. playerData and optionsData
 * are plain serializable records of progress and settings, several of whose arrays match
 * GameManager fields in length. saveFileBinder sits on the read path and maps type names from a
 * stream to those two classes.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Float division keeps the fraction, as for the height: a width of 1000 gives 100.
    /// </summary>
    private float widthResolution;
    /// <summary>
    /// Set in Start. Float division keeps the fraction: a height of 288 gives 288 / 144f * 16 = 32,
    /// and 300 gives 33.33.
    /// </summary>
    private float heightResolution;

    //translation strings are a bit messy. there are two at certain points and will select language on the interpretation

    //options
    public string gameLanguage = "ENG";
    /// <summary>
    /// Public, so Unity serializes it: a value stored on the scene object through the Inspector
    /// replaces this default of 2 when the scene loads. It is an int, like textSpeed in
    /// optionsData.
    /// </summary>
    public int gameTextSpeed = 2;

    /// <summary>
    /// Allocated with seven empty slots, but because the field is public Unity fills it from the
    /// Inspector, and the array set there, with its own length, replaces this one.
    /// </summary>
    public GameObject[] buttons = new GameObject[7];
    /// <summary>
    /// Starts as an empty string rather than null, so reading its Length or concatenating onto it
    /// works before any name has been assigned.
    /// </summary>
    public string tempName = "";

    //all classes
    private monster[] CHARACTER_CLASS = new monster[1]
    {
        //squire is the default class. treated the same as the pet GBLN now.
        new monster(100,"SQUIRE", ElementType.HUMAN, AbilityType.NONE, 
        60, 30, 30, 30, 30, 30)
    };

    //GBLN warrior is based off level 1 GBLN
    //GBLN mage is based off GBLN mage
    //GBLN warlord is based off level 99 GBLN
    //Fairygon is based off level 1 Fairygon
    //Bullfrog is based off level 1 Bullfrog
    //Giant spider is based off level 5 Giant spider
    //Mactator is based off level 6 Mactator
    //Gem demon is based off level 12 Gem demon
    //Gemfiend is based off level 13 Gemfiend
    //Veseprahna is based off level 10 Veseprahna
    //Mimic is based off level 54 Mimic
    //Hag is based off level 76 Hag
    //Slime is based off blank slime
    //Giant rat is based off level 3 Giant rat
    //Mino is based off level 27 Mino
    //Dummy is for monster fights
    //Stump is based off the stump monster
    //Red Dragon is based off level 99 red dragon
    //Shadow Demon is based off level 26 shadow demon
    //Gryphon is based off level 44 gryphon
    //Wind Golem is based off level 16 wind golem
    //Gamayun is based off level 52 gamayun
    //Knight Aeacus is based off level 4 knight aeacus
    //Swashbuckler is based off level 20 Swashbuckler
    //Sealegs is based off level 24 Sealegs
    //Wetbeard is based off level 1 Wetbeard
    //Hell Hound is based off level 30 Hell Hound
    //Ixion is based off level 28 Ixion
    //Radhamantis is based off level 32 Radhamantis
    //Spook is based off level 38 Spook
    //Undead is based off level 25 undead
    //Grey slime is based off level 3.
    //Blue slime is based off level 14.
    //Boltguin is based off level 15 Boltguin
    //Charon is based off level 6 Charon
    //Blue dragon is based off level 36 blue dragon
    //Tundrir is based off level 17 tundrir
    //Baphomet is based off just literally the dude
    //Evil Baphomet literally is just like 15% stronger forgot to remove it before jam submission


    private monster[] ALL_MONSTERS = new monster[40]
    {
        new monster(0,"GBLN WARRIOR",ElementType.HUMAN, AbilityType.VIGILANT, 
        60, 70, 80, 35, 40, 70),

        new monster(1,"GBLN MAGE",ElementType.HUMAN, AbilityType.SCHOLAR, 
        70, 40, 40, 100, 100, 50),

        new monster(2,"GBLN WARLORD",ElementType.HUMAN, AbilityType.WARLORDS_BURST, 
        130, 130, 130, 50, 40, 70),

        new monster(3, "FAIRYGON", ElementType.DRAGON, AbilityType.MAJESTIC, 
        35, 70, 10, 30, 45, 130),

        new monster(4, "BULLFROG", ElementType.WATER, AbilityType.PRIMEVAL_BEING,
        105, 110, 30, 15, 65, 35),

        new monster(5, "GIANT SPIDER", ElementType.EARTH, AbilityType.WEB_TRAP, 
        55, 55, 30, 95, 75, 50),

        new monster(6, "MACTATOR", ElementType.EARTH, AbilityType.PREDATOR,
        60, 135, 15, 35, 15, 100),

        new monster(7,"EARTH DEMON",ElementType.EARTH, AbilityType.STOIC, 
        120, 10, 75, 10, 135, 10),

        new monster(8,"GEMFIEND",ElementType.EARTH, AbilityType.PRIMEVAL_BEING, 
        115, 120, 20, 10, 85, 10),

        new monster(9, "VESPERAHNA", ElementType.AIR, AbilityType.BLOODSUCKER,
        35, 85, 40, 35, 30, 135),

        new monster(10, "MIMIC", ElementType.DARK, AbilityType.AMBUSHER,
        200, 10, 90, 110, 10, 10),

        new monster(11,"HAG", ElementType.WATER, AbilityType.MURKY, 
        95, 25, 25, 95, 100, 100),

        new monster(12,"GRNSLIME",ElementType.DRAGON, AbilityType.ELEMENTAL_SHIELD, 
        30, 40, 65, 65, 80, 40),

        new monster(13, "RIVAL", ElementType.DARK, AbilityType.BULLY,
        205, 70, 35, 50, 35, 60),

        new monster(14,"GIANT RAT",ElementType.EARTH, AbilityType.DISEASED, 
        45, 90, 55, 25, 25, 145),

        new monster(15, "MINO", ElementType.EARTH, AbilityType.MONSTERKNIGHT,
        240, 20, 170, 25, 165, 50),

        new monster(16, "DUMMY", ElementType.DRAGON, AbilityType.NONE,
        25, 25, 25, 25, 25, 25),

        new monster(17,"STUMP",ElementType.EARTH, AbilityType.GRUMP, 
        60, 30, 80, 25, 50, 10),

        new monster(18, "REDDRAGON", ElementType.DRAGON, AbilityType.DRAGONBLOOD, 
        150, 150, 50, 180, 20, 80),

        new monster(19,"SHADOWDEMON", ElementType.DARK, AbilityType.PREDATOR,
        60, 120, 40, 40, 40, 120),

        new monster(20,"GRYPHON",ElementType.AIR, AbilityType.SACRED,
        105, 145, 70, 10, 40, 120),

        new monster(21,"WIND GOLEM", ElementType.AIR, AbilityType.UNCHARGED,
        200, 10, 110, 40, 60, 10),

        new monster(22,"GAMAYUN",ElementType.AIR, AbilityType.PROPHECY, 
        75, 25, 25, 170, 45, 80),

        new monster(23, "KNIGHT AEACUS", ElementType.AIR, AbilityType.MONSTERKNIGHT,
        215, 210, 20, 25, 50, 165),

        new monster(24, "SWASHBUCKLER", ElementType.WATER, AbilityType.MAJESTIC,
        90, 80, 65, 10, 20, 150),

        new monster(25, "SEALEGS", ElementType.WATER, AbilityType.BLOODSCENT,
        95, 100, 65, 10, 65, 75),

        new monster(26,"WETBEARD", ElementType.DRAGON, AbilityType.VIGILANT, 
        177, 80, 77, 80, 77, 10),

        new monster(27,"HELL HOUND",ElementType.FIRE, AbilityType.ETERNALFIRE, 
        80, 100, 55, 10, 55, 100),

        new monster(28, "IXION", ElementType.FIRE, AbilityType.INCONSIDERATE,
        130, 120, 120, 50, 40, 90),

        new monster(29, "RADHAMANTIS", ElementType.FIRE, AbilityType.MONSTERKNIGHT,
        260, 155, 100, 5, 210, 55),

        new monster(30,"SPOOK",ElementType.DARK, AbilityType.FRIGHTENING,
        80, 100, 55, 10, 55, 100),

        new monster(31, "UNDEAD", ElementType.DARK, AbilityType.LANCER,
        140, 120, 35, 10, 55, 20),

        new monster(32, "GRYSLIME", ElementType.EARTH, AbilityType.DEFIANT,
        65, 65, 80, 40, 40, 30),

        new monster(33, "BLUSLIME", ElementType.WATER, AbilityType.CLEAR,
        80, 40, 40, 65, 65, 40),

        new monster(34, "BOLTGUIN", ElementType.WATER, AbilityType.SCHOLAR,
        70, 30, 115, 140, 125, 30),

        new monster(35, "CHARON", ElementType.WATER, AbilityType.MONSTERKNIGHT,
        260, 5, 100, 105, 210, 105),

        new monster(36, "BLUDRAGON", ElementType.DRAGON, AbilityType.DRAGONBLOOD, 
        180, 80, 150, 50, 150, 20),

        new monster(37, "TUNDRIR", ElementType.WATER, AbilityType.GRUMP, 
        140, 55, 120, 20, 35, 10),

        new monster(38, "BAPHOMET", ElementType.DARK, AbilityType.NONE,
        15, 15, 150, 150, 150, 15),

        new monster(39, "BAPHOMET", ElementType.DARK, AbilityType.NONE,
        15, 15, 200, 200, 200, 15)
    };

    /// <summary>
    /// One counter per monster id up to 99, while ALL_MONSTERS defines only ids 0 to 39, so slots
    /// 40 to 99 are spare. The length matches monsterDefeatCounter in playerData, so one array can
    /// be copied into the other slot for slot.
    /// </summary>
    private int[] monstersDefeated = new int[100];


    /// <summary>
    /// Ids run 0 to 36 in index order. The declared length must equal the number of initializers or
    /// the code won't compile, so adding a move means raising 37; the same holds for the monster,
    /// weapon and item tables. Every STATUS move carries power 0 and accuracy 0 except FLAME WHEEL,
    /// which keeps accuracy 75. STAMPEDE is the only PHYSICAL move with power 0.
    /// </summary>
    private Move[] ALL_MOVES = new Move[37]
    {
        new Move(0, "ICE BOLT", moveKind.SPECIAL, ElementType.WATER, 
        //power accuracy id freeze amount power increase cast on 
        100, 95, 5, 10, 0, moveRange.SINGLE, 10,
        //move select description
        "CAST AN ICE SPEAR AT A FOE. CHANCE TO FREEZE."),

        new Move(1, "VOIDSTRIKE", moveKind.PHYSICAL, ElementType.DARK, 
        120, 75, 0, 0, 1, moveRange.ALLFOES, 20,
        "STRIKE A FOE USING DARK MAGIC. HIGH CRIT RATE."),

        new Move(2, "MUDSLIDE", moveKind.PHYSICAL, ElementType.EARTH, 
        90, 95, 13, 20, 0, moveRange.ALLFOES, 10,
        "LAUNCH A WAVE OF MUD. CHANCE TO SLOW."),

        new Move(3, "INCINERATE", moveKind.SPECIAL, ElementType.FIRE, 
        110, 95, 2, 15, 0, moveRange.SINGLE, 10,
        "POWERFUL FIRE MAGIC. CHANCE TO BRN."),

        new Move(4, "FANG", moveKind.PHYSICAL, ElementType.DRAGON, 
        50, 95, 27, 65, 0, moveRange.SINGLE, 5,
        "INFLICT A WOUND BY BITING A FOE."),

        new Move(5, "THUNDER CLAW", moveKind.PHYSICAL, ElementType.AIR, 
        65, 95, 0, 0, 0, moveRange.SINGLE, 3,
        "CLAW A FOE USING AIR MAGIC."),

        new Move(6, "ICE CLAW", moveKind.PHYSICAL, ElementType.WATER, 
        65, 95, 0, 0, 0, moveRange.SINGLE, 3,
        "CLAW A FOE USING WATER MAGIC."),

        new Move(7, "HADES SONG", moveKind.STATUS, ElementType.DARK, 
        0, 0, 1, 65, 0, moveRange.ALLFOES, 3,
        "SING A DARK SONG TO SLEEP THE FOE."),

        new Move(8, "KINDLE", moveKind.STATUS, ElementType.FIRE, 
        0, 0, 2, 75, 0, moveRange.SINGLE, 3,
        "SET A FOE ON FIRE."),

        new Move(9, "GEM TRICK", moveKind.STATUS, ElementType.EARTH, 
        0, 0, 3, 75, 0, moveRange.ALLFOES, 3,
        "USE GEMS TO DAZZLE A FOE. CHANCE TO CONFUSE."),

        new Move(10, "IMPRISON", moveKind.STATUS, ElementType.DARK, 
        0, 0, 6, 95, 0, moveRange.SINGLE, 5,
        "ENCLOSE A FOE IN PLACE."),

        new Move(11, "VENOM", moveKind.STATUS, ElementType.WATER, 
        0, 0, 10, 75, 0, moveRange.SINGLE, 10,
        "INJECT THE FOE WITH A POWERFUL VENOM."),

        new Move(12, "GROWTH", moveKind.STATUS, ElementType.EARTH, 
        0, 0, 11, 95, 0, moveRange.SELF, 5,
        "GROW IN SIZE. INCREASES ATT AND DEF."),

        new Move(13, "REDUCE", moveKind.STATUS, ElementType.WATER, 
        0, 0, 12, 95, 0, moveRange.SINGLE, 5,
        "SHRINK A FOE. DECREASES ATT AND DEF."),

        new Move(14, "HAUNT", moveKind.STATUS, ElementType.DARK, 
        0, 0, 13, 95, 0, moveRange.SINGLE, 5,
        "MAKE SILLY FACES TO HAUNT A FOE. CHANCE TO TORMENT."),

        new Move(15, "STONESKIN", moveKind.STATUS, ElementType.EARTH, 
        0, 0, 17, 95, 0, moveRange.SELF, 10,
        "TURN SKIN INTO STONE. INCREASES DEF."),

        new Move(16, "BARRIER", moveKind.STATUS, ElementType.DRAGON, 
        0, 0, 21, 100, 0, moveRange.SELF, 5,
        "CREATE A SPHERE OF WATER. INCREASES S.DEF."),

        new Move(17, "LIGHTNING", moveKind.SPECIAL, ElementType.AIR, 
        70, 95, 6, 15, 0, moveRange.SINGLE, 5,
        "POWERFUL AIR MAGIC. CHANCE TO PRZ."),
        
        new Move(18, "FRENZY", moveKind.PHYSICAL, ElementType.HUMAN, 
        30, 100, 38, 95, 0, moveRange.SINGLE, 5,
        "ATTACK A FOE MULTIPLE TIMES."),

        new Move(19, "FAIRY KISS", moveKind.PHYSICAL, ElementType.DRAGON,
        40, 75, 39, 50, 0, moveRange.SINGLE, 3,
        "CHARM A FOE WITH A KISS. CHANCE TO CHRM."),

        new Move(20, "STAMPEDE", moveKind.PHYSICAL, ElementType.EARTH, 
        0, 100, 101, 0, 0, moveRange.FIELD, 10,
        "CAUSE A STAMPEDE OF MONSTERS."),
        
        new Move(21, "LIFE DRAIN", moveKind.SPECIAL, ElementType.DARK,
        60, 95, 43, 100, 0, moveRange.SINGLE, 5,
        "BITE INTO A FOE TO ABSORB HP."),

        new Move(22, "BEACON", moveKind.SPECIAL, ElementType.AIR,
        50, 95, 3, 45, 0, moveRange.SINGLE, 5,
        "USE MAGIC TO EMIT BURSTS OF LIGHT."),

        new Move(23, "ROCK STORM", moveKind.PHYSICAL, ElementType.EARTH,
        250, 95, 45, 0, 0, moveRange.SINGLE, 20,
        "CAST A VIOLENT OUTBREAK OF ROCKS FALLING FROM THE SKY. NEEDS TO CHARGE."),

        new Move(24, "HEAL", moveKind.STATUS, ElementType.DRAGON,
        0, 0, 34, 0, 0, moveRange.SELF, 10,
        "A SPELL THAT CURES WOUNDS. RESTORES 40 HP."),

        new Move(25, "ROAR", moveKind.STATUS, ElementType.AIR,
        0, 0, 27, 0, 0, moveRange.SINGLE, 10,
        "A LOUD CRY THAT MAKES THE FOE LOWER ITS DEF."),

        new Move(26, "CHANNEL", moveKind.STATUS, ElementType.AIR,
        0, 0, 47, 95, 0, moveRange.SINGLE, 10,
        "WITHDRAW MANA FROM AN OPPONENT."),

        new Move(27, "SILVER ARROW", moveKind.PHYSICAL, ElementType.AIR,
        45, 75, 6, 55, 0, moveRange.SINGLE, 10,
        "SHOOT A SILVER ARROW THAT MAY PARALYZE."),

        new Move(28, "CELERITY", moveKind.STATUS, ElementType.AIR,
        0, 0, -48, 100, 0, moveRange.SELF, 5,
        "INCREASE YOUR EVASION."),

        new Move(29, "MUD THROW", moveKind.SPECIAL, ElementType.WATER,
        55, 95, 48, 25, 0, moveRange.SINGLE, 5,
        "THROW MUD AT FOES FACE."),

        new Move(30, "HOIST", moveKind.STATUS, ElementType.WATER,
        0, 0, 19, 100, 0, moveRange.SELF, 5,
        "PULL YOURSELF UP FOR VICTORY. RAISES S.ATT."),

        new Move(31, "BILGE WATER", moveKind.SPECIAL, ElementType.WATER,
        65, 85, 10, 55, 0, moveRange.ALLFOES, 10,
        "COVERS FOE IN DIRTY WATER. CHANCE TO PSN."),

        new Move(32, "WATER SWORD", moveKind.PHYSICAL, ElementType.WATER,
        80, 85, 0, 0, 0, moveRange.SINGLE, 10,
        "ATTACK A FOE WITH A SWORD MADE OF PURE MANA."),

        new Move(33, "FLAME WHEEL", moveKind.STATUS, ElementType.FIRE,
        0, 75, 102, 75, 0, moveRange.FIELD, 5,
        "A CIRCLE OF FLAMES SORROUNDS THE FOE."),

        new Move(34, "FUEL", moveKind.STATUS, ElementType.FIRE,
        0, 0, 15, 100, 0, moveRange.SELF, 10,
        "BURN MANA TO RAISE ATT."),

        new Move(35, "JUDGEMENT", moveKind.STATUS, ElementType.FIRE,
        0, 0, 49, 95, 0, moveRange.SINGLE, 20,
        "AN ATTACK THAT DEALS 2/3 OF FOES MAX HP."),

        new Move(36, "EXTINGUISH", moveKind.STATUS, ElementType.DARK,
        0, 0, 31, 95, 0, moveRange.SINGLE, 5,
        "SUPPRESSES THE FOE'S SPIRIT. GREATLY DECREASES S.DEF.")
    };

    /// <summary>
    /// The length comes from the 25 initializers, so a text can be added without touching a
    /// declared size, unlike the tables around it. The texts come in runs of five by subject:
    /// attacking, spells, defending, resistances and recovery, then running, speed and evasion.
    /// </summary>
    private string[] nodeText = new string[]
    {
        "ATTACK BECOMES A COMBO MOVE.",
        "ATTACK HAS BLEED EFFECT.",
        "ATT RISES WHEN CRITTED.",
        "CHANCE TO K.O. WEAKENED FOES.",
        "PIERCING ATT DAMAGE.",
        "SPELL DROP RATE IS HIGHER.",
        "MANA COST IS REDUCED BY HALF.",
        "SPELLS MAY TRANSFORM ENEMIES.",
        "SPELL SLOTS ARE DOUBLED.",
        "ALL SPELLS ARE ENHANCED.",
        "DEFEND IS GREATLY IMPROVED.",
        "CRIT DAMAGE IS NULLIFIED.",
        "DEFEND DURING SURPRISE ATTACK.",
        "YOUR DEF STAT CAN'T BE LOWERED.",
        "ATT DAMAGE RAISES DEF.",
        "RESISTANCE TO BRN AND PSN.",
        "RESISTANCE TO DEBUFFS.",
        "CHANCE TO CONFUSE MAGIC USERS.",
        "MAGIC DAMAGE RESTORES MP.",
        "RESTORE HP AND MP IN BATTLE.",
        "RUN CHANCE IS GREATER.",
        "CHANCE TO SURPRISE FOES.",
        "INCREASED EVASION",
        "CAN'T BE SLOWED OR PRZ.",
        "GAIN COUNTER ATTACK."
    };

    /// <summary>
    /// Each weapon is one constructor call followed by chained with… calls that each set one bonus,
    /// so a bonus not named for an entry is never set by these calls. Ids equal indices 0 to 19,
    /// and single-word weapons such as LANCE pass an empty second name part. The same gear shows up
    /// by name and order among the crafting items: weapons 0 to 8 as items 10 to 18, and weapons 9
    /// to 19 as items 24 to 34. For example, weapon 12 BERSERKER AXE appears as item 27 BERSERKER'S
    /// AXE.
    /// </summary>
    private Weapon[] ALL_WEAPONS = new Weapon[20]
    {
        new Weapon(0, weaponType.PRIMARY, "WOODEN", "STAFF")
        .withAtt(10).withSpatt(10),

        new Weapon(1, weaponType.SECONDARY, "LEATHER", "SHIELD")
        .withDef(5).withShield(10),

        new Weapon(2, weaponType.BODY, "LEATHER", "PLATE")
        .withHp(10).withDef(5),

        new Weapon(3, weaponType.BOOTS, "LEATHER", "GREAVES")
        .withSpeed(8).withDef(3),

        new Weapon(4, weaponType.SECONDARY, "SPIKY", "SHIELD")
        .withDef(5).withShield(10),

        new Weapon(5, weaponType.PRIMARY, "SPELL", "STAFF")
        .withSpatt(27),

        new Weapon(6, weaponType.PRIMARY, "LANCE", "")
        .withTrue(8),

        new Weapon(7, weaponType.PRIMARY, "ROD", "")
        .withSpatt(18).withEffect(25),

        new Weapon(8, weaponType.PRIMARY, "DAGGER", "")
        .withAtt(18).withCrit(12),

        new Weapon(9, weaponType.PRIMARY, "GREAT", "SWORD")
        .withAtt(28),

        new Weapon(10, weaponType.SECONDARY, "HEATER", "SHIELD")
        .withDef(18).withSpdef(15).withShield(15),

        new Weapon(11, weaponType.SECONDARY, "IRONWALL", "SHIELD")
        .withDef(32).withShield(20),

        new Weapon(12, weaponType.PRIMARY, "BERSERKER", "AXE")
        .withAtt(45).withSpeed(8),

        new Weapon(13, weaponType.BODY, "PADDED", "VEST")
        .withHp(18).withSpdef(16).withDef(8),

        new Weapon(14, weaponType.SECONDARY, "AMULET", "")
        .withHp(20).withSpdef(20),

        new Weapon(15, weaponType.BOOTS, "STORM", "BOOTS")
        .withSpeed(24).withSpdef(8),

        new Weapon(16, weaponType.BOOTS, "WAR", "BOOTS")
        .withSpeed(15).withDef(12),

        new Weapon(17, weaponType.SECONDARY, "NECKLACE", "")
        .withHp(10).withSpdef(10),

        new Weapon(18, weaponType.BODY, "IRONHEART", "ARMOR")
        .withHp(35).withDef(25),

        new Weapon(19, weaponType.PRIMARY, "SHORT", "SWORD")
        .withAtt(16)
    };

    /// <summary>
    /// Ids equal indices 0 to 49, and every entry is one of three kinds: ITEM, CRAFTING or
    /// KEY_ITEM. As with the weapons, a name is split into two parts, and a one-word name passes an
    /// empty second part. Crafting materials such as WOOD or IRON BAR also pass an empty
    /// description.
    /// </summary>
    private Item[] ALL_ITEMS = new Item[50]
    {
        new Item(0,"ANTIDOTE","",itemType.ITEM, 3, 0, 0, 
        "A STRONG ALE THAT CURES POISON.",2,0),

        new Item(1,"SMALL","POTION",itemType.ITEM, 3, 0, 30, 
        "A MIX OF HERBS THAT HEALS THE USER BY 30 HP.",2, 0),

        new Item(2,"METEORITE","",itemType.CRAFTING, 300, 0, 0,
        "MATERIAL USED TO UPGRADE WEAPONS.",0, 0),

        new Item(3,"TARTARUS","KEY",itemType.KEY_ITEM, 0, 2, 0, 
        "KEY TO ACCESS THE UPPER FLOORS OF THE GBLN TOWER.",
        0, 0),

        new Item(4,"PRZ","HEAL",itemType.ITEM, 3, 0, 30, 
        "A MEDICINE THAT CURES PARALYSIS.",2, 0),

        new Item(5,"WOOD","",itemType.CRAFTING, 1, 0, 0,"", 0, 0),

        new Item(6,"IRON ORE","",itemType.CRAFTING, 1, 0, 0,"", 0, 0),

        new Item(7,"LEATHER","",itemType.CRAFTING, 1, 0, 0,"", 0, 0),

        new Item(8,"STRING","",itemType.CRAFTING, 1, 0, 0,"", 0, 0),

        new Item(9,"IRON BAR","",itemType.CRAFTING, 5, 0, 0,"", 0, 0),

        new Item(10,"WOODEN","STAFF",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(11,"LEATHER","SHIELD",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(12,"LEATHER","PLATE",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(13,"LEATHER","GREAVES",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(14,"SPIKY","SHIELD",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(15,"SPELLSTAFF","",itemType.CRAFTING, 1, 1, 50,"", 0, 0),

        new Item(16,"LANCE","",itemType.CRAFTING, 1, 1, 100,"", 0, 0),

        new Item(17,"ROD","",itemType.CRAFTING, 1, 1, 200,"", 0, 0),

        new Item(18,"DAGGER","",itemType.CRAFTING, 1, 1, 0,"", 0, 0),

        new Item(19,"RELIC","ORB",itemType.KEY_ITEM, 0, 0, 0, 
        "AN ORB USED TO OPEN TARTARUS GATES.",0, 0),

        new Item(20,"TOWER","KEY",itemType.KEY_ITEM, 0, 0, 0, 
        "KEY TO ACCESS THE UPPER FLOORS OF THE GBLN TOWER.",0, 0),

        new Item(21,"RECIPE","",itemType.KEY_ITEM, 0, 0, 0, 
        "WILL THIS BE GOOD ENOUGH FOR NOL?", 0, 0),

        new Item(22,"ART","BOOK",itemType.KEY_ITEM, 0, 0, 0, 
        "WILL THIS BE GOOD ENOUGH FOR NOL?", 0, 0),

        new Item(23,"MEMORIA","STONE",itemType.KEY_ITEM, 0, 0, 0, 
        "A RARE STONE THAT ENABLES YOU TO FORGET SPELLS.",1, 0),

        new Item(24,"GREATSWORD","",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(25,"HEATER","SHIELD",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(26,"IRONWALL","SHIELD",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(27,"BERSERKER'S","AXE",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(28,"PADDED","VEST",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(29,"AMULET","",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(30,"STORM","BOOTS",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(31,"WAR","BOOTS",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(32,"NECKLACE","",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(33,"IRONHEART","ARMOR",itemType.CRAFTING, 1, 1, 0,"", 0, 0),
        new Item(34,"SHORT","SWORD",itemType.CRAFTING, 1, 1, 0,"", 0, 0),

        new Item(35,"GOBLIN","PENDANT",itemType.KEY_ITEM, 0, 0, 0, 
        "A MAGICAL PENDANT THAT TURNS THE WEARER INTO A GBLN.",0,0),

        new Item(36,"CYCLONE","RING",itemType.KEY_ITEM, 0, 0, 0, 
        "AN ARTIFACT THAT HOLDS INCREDIBLE AMOUNTS OF AIR MAGIC.",0, 0),

        new Item(37,"CHARON'S","FLUTE",itemType.KEY_ITEM, 0, 0, 0, 
        "A MAGICAL FLUTE THAT TRANSPORTS THE USER TO KNOWN PLACES.",
        0, 0),

        new Item(38,"MED","POTION",itemType.ITEM, 5, 0, 30, 
        "A MIX OF HERBS THAT HEALS THE USER BY 75 HP.",2, 0),

        new Item(39,"CAPTAIN'S","KEY",itemType.KEY_ITEM, 0, 0, 0, 
        "A KEY THAT LET'S YOU ACCESS THE CAPTAIN'S CABIN.", 0, 0),

        new Item(40,"SEA","HOOK",itemType.KEY_ITEM, 0, 0, 0, 
        "A DEVICE THAT LET'S YOU ATTACH TO OBJECTS.", 0, 0),

        new Item(41,"KING'S","FLUTE",itemType.KEY_ITEM, 0, 0, 0, 
        "A MAGICAL FLUTE THAT TRANSPORTS YOU BACK HOME.",0, 0),

        new Item(42,"BRN","HEAL",itemType.ITEM, 3, 0, 30, 
        "A CREAM THAT CURES BURNS.", 2, 0),

        new Item(43,"SKILL","POTION",itemType.ITEM, 0, 0, 0, 
        "A RARE POTION. HOLDS KNOWLEDGE OF ANCIENT WARRIORS.", 2, 0),

        new Item(44,"LANTERN","",itemType.KEY_ITEM, 0, 0, 0, 
        "REVEALS AND IGNITES OBJECTS.",0, 0),

        new Item(45,"FRZ","HEAL",itemType.ITEM, 10, 0, 30, 
        "A WARM TEA.", 2, 0),

        new Item(46,"NICE","MEAL",itemType.ITEM, 0, 0, 30, 
        "NOTHING TASTES BETTER. RESTORES 15 HP AND MP.", 2, 0),

        new Item(47,"CLASS","POTION",itemType.ITEM, 0, 0, 30, 
        "A RARE POTION THAT CHANGES YOUR FIGHTING STYLE.", 2, 0),

        new Item(48,"POWER","MALT",itemType.ITEM, 10, 0, 0, 
        "RESTORE HP AND GIVES PHYSICAL STRENGTH IN BATTLE.",2, 0),

        new Item(49,"MANA","WATER",itemType.ITEM, 10, 0, 0, 
        "RESTORE MP AND GAIN MAGICAL STRENGTH IN BATTLE.",2,0)
    };

    /// <summary>
    /// Starts empty and holds Item objects rather than ids, unlike the int arrays in playerData; no
    /// playerData field stores shop contents.
    /// </summary>
    private List<Item> shopItem = new List<Item>();

    /// <summary>
    /// Same pattern as shopItem, for the smith: empty until something adds to it, with no
    /// playerData field that mirrors it.
    /// </summary>
    private List<Item> smithItems = new List<Item>();

    //when entering dragon battle this list will be filled with monsters chosen at random
    public List<monster> cpuTeam = new List<monster>();

    //writing shenaningans
    Vector3 writerDefaultposition = new Vector3(88, -104, 0);
    /// <summary>
    /// Private and not marked for Unity serialization, so this and writerDefaultposition always
    /// start from their initializer values and cannot be set in the Inspector.
    /// </summary>
    Vector3 writerBattleposition = new Vector3(824, 448, 0);


    //var for confirm box
    public int ANSWER = -1;

    //npc visiting
    public bool[] visitedAreas = new bool[20];
}

/// <summary>
/// Only public fields of simple types and arrays of them, so the record round-trips through a
/// formatter with no custom code. The binder matches it by the exact string "playerData", which is
/// its full type name only while the class sits in the global namespace. If it is renamed or moved
/// into a namespace, files written afterwards carry the new name, and the binder refuses them.
/// </summary>
[Serializable]
class playerData
{
    /// <summary>
    /// A float, so a version such as 1.1 is stored only approximately, and comparing two versions
    /// with == can disagree for values that have no exact binary form.
    /// </summary>
    public float gameVersion;

    public int currentMap;

    public string name;

    public string rivalName;

    public int spellCount;

    public int keyAmount;

    public int itemAmount;

    public int craftAmount;

    public int equippedSpell;

    public int weaponAmount;

    public int playerClass;
    public int skillpoints;

    public int petDog; //yes it's the doggo.

    public bool newGamePlus;


    /// <summary>
    /// Same length, 20, as visitedAreas in GameManager, so the two line up slot for slot.
    /// </summary>
    public bool[] visitedAreas = new bool[20];
    /// <summary>
    /// One flag array per map area, each with its own fixed length, from 1 for dragonValley and
    /// ralphCastle up to 16 for skyLair. A record read back from a file keeps the array lengths
    /// stored in it, so a longer length declared here only shows up in records built fresh.
    /// </summary>
    public bool[] forest = new bool[3];
    public bool[] town = new bool[4];
    public bool[] goblinTower = new bool[7];
    public bool[] earthCaveI = new bool[9];
    public bool[] earthCaveO = new bool[2];
    public bool[] dragonValley = new bool[1];
    public bool[] deathCave = new bool[3];
    public bool[] ralphCastle = new bool[1];
    /// <summary>
    /// The longest area array, 16 flags; pirateShip follows with 15.
    /// </summary>
    public bool[] skyLair = new bool[16];
    public bool[] swamp = new bool[5];
    public bool[] beach = new bool[5];
    public bool[] beachCaverns = new bool[5];
    public bool[] wetlandsCave = new bool[5];
    public bool[] pirateShip = new bool[15];
    public bool[] volcano = new bool[5];
    public bool[] innerVolcano = new bool[5];
    public bool[] hellOne = new bool[5];
    public bool[] hellTwo = new bool[5];
    public bool[] forestTwo = new bool[5];
    public bool[] iceLair = new bool[10];
    public bool[] crypt1 = new bool[10];
    public bool[] crypt2 = new bool[5];
    public bool[] crypt3 = new bool[5];

    //stuff
    public int[] stats = new int[22];
    /// <summary>
    /// Six slots. A fresh record holds 0 in every slot of this and the other int arrays, and 0 is
    /// also a real id in the move, item and weapon tables (ICE BOLT, ANTIDOTE, WOODEN STAFF), so a
    /// 0 alone can't mark a slot as empty.
    /// </summary>
    public int[] spellSet = new int[6];
    public int[] keyItems = new int[15];
    public int[] craftItems = new int[25];
    public int[] itemList = new int[10];
    /// <summary>
    /// Four slots, as many as the weaponType values used in ALL_WEAPONS: PRIMARY, SECONDARY, BODY
    /// and BOOTS. equipLevel below has the same length, so the two can pair by index.
    /// </summary>
    public int[] equippedItems = new int[4];
    public int[] equipLevel = new int[4];

    /// <summary>
    /// weaponBag and weaponLevel both have 10 slots, so entries at the same index can pair a weapon
    /// with its level.
    /// </summary>
    public int[] weaponBag = new int[10];
    public int[] weaponLevel = new int[10];

    /// <summary>
    /// keySpells has 4 slots but newKeySpells has 10, so the two arrays are not index-parallel the
    /// way weaponBag and weaponLevel are.
    /// </summary>
    public int[] keySpells = new int[4];
    public bool[] newKeySpells = new bool[10];

    public int[] skillValue = new int[4];

    /// <summary>
    /// 100 counters, the same length as monstersDefeated in GameManager; ids above 39 have no
    /// monster in ALL_MONSTERS.
    /// </summary>
    public int[] monsterDefeatCounter = new int[100];

}

/// <summary>
/// Settings live in this separate record, apart from playerData, and the binder maps it by the
/// exact name "optionsData" under the same global-namespace rule.
/// </summary>
[Serializable]
class optionsData
{
    /// <summary>
    /// Distinct from GameSize on the next line: C# names are case-sensitive, so these are two
    /// separate stored values, one int and one float.
    /// </summary>
    public int gameSize;

    public float GameSize;

    public int musicVolume;

    public int sfxVolume;

    /// <summary>
    /// A string, the same kind of value as GameManager.gameLanguage, whose default is "ENG".
    /// </summary>
    public string language;

    /// <summary>
    /// An int, like GameManager.gameTextSpeed, whose default is 2.
    /// </summary>
    public int textSpeed;

    /// <summary>
    /// A bool, so a freshly built record starts with this false, as it does animationsOff below.
    /// </summary>
    public bool fullScreen;

    public bool animationsOff;
}

/// <summary>
/// The save and the options file are read back with this binder: it gives the formatter only the
/// two classes the game writes into them, and any other type a file names is refused.
/// </summary>
class saveFileBinder : SerializationBinder
{
    /// <summary>
    /// The formatter calls this with the assembly and type names written in the stream and creates
    /// objects of whatever Type comes back. Only typeName is checked, with ordinal, case-sensitive
    /// string equality, and assemblyName is ignored, so a match doesn't depend on which assembly
    /// wrote the file.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        // "playerData" matches here, while "PlayerData" or "Game.playerData" fall through to the
        // throw below.
        if (typeName == "playerData")
            return typeof(playerData);
        if (typeName == "optionsData")
            return typeof(optionsData);
        // Throwing instead of returning null stops the read, since a null return would let the
        // formatter fall back to its own type lookup. The exception passes out of the formatter's
        // Deserialize call, so code reading a file has to expect it.
        throw new SerializationException("Type not allowed in a save file: " + typeName);
    }
}
