/*
 * Declares the enumerations the game shares for its top-level state, in-game menu screens, status
 * conditions, elements, equipment slots, move and command kinds, item tiers, abilities, item
 * categories, chase difficulty, music maps and battle sound effects. Each member takes its
 * implicit value from its position, starting at zero, so inserting or reordering members renumbers
 * every later member and changes what any stored or cast integer means.
 */
using UnityEngine;

/// <summary>
/// PRETITLE is zero, so it is the value an unset GAMESTATE field holds.
/// </summary>
public enum GAMESTATE
{
    PRETITLE,
    TITLE_MENU,
    INTRO,
    MAP,
    BATTLE,
    MENU,
    CREATION,
    ARENA_MODE,
    SHOP,
    BLACKSMITH,
    GAMEOVER
}

public enum GAMEMENUSTATE
{
    NEUTRAL,
    STATS,
    ITEM,
    EQUIP,
    SKILL,
    SPELLS,
    MONSTERSTONE,
    WARPFLUTE,
    OPTIONS
}

/// <summary>
/// NONE is zero, so a default status value reads as no condition.
/// </summary>
public enum status
{
    NONE,
    ASLEEP,
    BURNED,
    FROZEN,
    OUT,
    PARALYZED,
    POISONED
}

/// <summary>
/// No member stands for none here; the zero or default value is BLEED.
/// </summary>
public enum sftStatus
{
    BLEED,
    CONFUSED,
    CURSED,
    PETRIFIED,
    SCALED,
    TORMENTED,
    HEALBLOCK,
    DEFENDING,
    CHARGING,
    CHARGED,
    SICK
}

public enum ElementType
{
    HUMAN,
    WATER,
    FIRE,
    AIR,
    EARTH,
    DRAGON,
    DARK
}

public enum weaponType
{
    BODY,
    SECONDARY,
    PRIMARY,
    BOOTS
}

public enum moveKind
{
    SPECIAL, PHYSICAL, STATUS
}

public enum moveRange
{
    SELF, SINGLE, ALLFOES, FIELD
}

public enum commandType
{
    ATTACK,
    SPELL,
    DEFEND,
    ITEM
}

public enum tierType
{
    LOW,           //0
    REFINED,       //1
    SUPERIOR,      //2
}

/// <summary>
/// NONE is zero and CLEAR is the last member, with value 30.
/// </summary>
public enum AbilityType
{
    NONE,
    VIGILANT,
    SCHOLAR,
    WARLORDS_BURST,
    MAJESTIC,
    WEB_TRAP,
    PREDATOR,
    STOIC,
    CURSE,
    ELEMENTAL_SHIELD,
    MURKY,
    PRIMEVAL_BEING,
    BLOODSUCKER,
    ETERNALFIRE,
    BURNING_SOUL,
    RECKLESS,
    GRUMP,
    BULLY,
    DISEASED,
    MONSTERKNIGHT,
    DRAGONBLOOD,
    PROPHECY,
    UNCHARGED,
    SACRED,
    AMBUSHER,
    BLOODSCENT,
    INCONSIDERATE,
    LANCER,
    FRIGHTENING,
    DEFIANT,
    CLEAR
}

public enum itemType
{
    ITEM,
    KEY_ITEM,
    FOOD,
    CRAFTING,
    WEAPON
}

/// <summary>
/// Chase difficulty of the chasing monsters, read from PlayerManager.feralDiff (0..5).
/// </summary>
public enum feralDifficult
{
    /// <summary>
    /// A feralDiff of 0 casts to RANDOM and 5 to ARCHAEOLOGY.
    /// </summary>
    RANDOM,
    SIMPLE,
    AMATEUR,
    VETERN,
    PROFESSIONAL,
    ARCHAEOLOGY
}

/// <summary>
/// Maps with their own music (SoundEngine.setMapMusic), compared with mapEngine.CURRENTMAP.
/// </summary>
public enum MAPINVOLVED
{
    WHISPER_WOODS_ENTRANCE,
    WHISPER_WOODS,
    WHISPER_CAVE,
    KARST_INTENRIOR,
    TAZIR,
    DERLIN,
    ICECAP_INTERIOR,
    LITHOPOLIS,
    LITHOPOLIS_GATE,
    OUTSKIRTS,
    VALLEY_OF_HOWL,
    MINE_SHAFT,
    LITHOPOLIS_HOUSE,
    INN,
    INN_ROOM,
    TOWNHALL,
    TOWNHALL_OFFICE,
    UNDERGROUND,
    UNDERGROUND_PLACE,
    STEINER,
    SNIP_SNAP,
    SNIP_SNAP_FORT,
    CHAMBER,
    CAVERN,
    CROSSROADS,
    OLAM
}

/// <summary>
/// Attack and spell effects (indices into SoundEngine.SoundFX) that lower the music during a battle turn.
/// </summary>
public enum SOUNDEFFECTS
{
    /// <summary>
    /// SWORD_SWISH maps to index 0 and SOUL_RAKE to index 7.
    /// </summary>
    SWORD_SWISH,
    CROSSCHOP,
    FIRE_SPELL,
    HEAL_SPELL,
    ROCK_GOLEM,
    GROUP_TAUNT,
    APPARATE,
    SOUL_RAKE
}
