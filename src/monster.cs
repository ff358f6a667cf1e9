/*
 * Holds one battle creature: fixed base stats, live stats derived from them by level, buff levels,
 * soft-status counters and an ordered list of Move objects. updatestats turns base stats and level
 * into live values and refills HP and MP, so it must run after level changes. The spell accessors
 * work directly on the private list. Clone gives an independent deep copy through a binary
 * serialize/deserialize round trip.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class monster
{
    public int ID; //ID for sorting
    public string name;

    public Dictionary<string, int> stats; //monster stats
    public int base_hp;
    public int base_att;
    public int base_def;
    public int base_int;
    public int base_mgdef;
    public int base_speed;
    public ElementType type;

    public int level; //level
    public int expYield; //Exp Gained upon death
    public int goldYield; //Gold upon death
    public int currentExp; //exp
    public int EXPtoNextLvl; //Total Exp Needed to Level Up

    public Dictionary<string, int> buff;
    public int statusTimer;
    public AbilityType ability;
    public status hardStatus;
    public int statusModifier;
    public Dictionary<sftStatus, int> softStatus;

    private List<Move> spellSet;

    public monster(int ID, string name, ElementType type, AbilityType ability,int base_hp, int base_att, int base_def, int base_int, int base_mgdef, int base_speed)
    {
        this.ID = ID;
        this.name = name;
        this.type = type;
        this.base_hp = base_hp;
        this.base_att = base_att;
        this.base_def = base_def;
        this.base_int = base_int;
        this.base_mgdef = base_mgdef;
        this.base_speed = base_speed;
        this.ability = ability;

        spellSet = new List<Move>();

        //monster stat dictionary
        stats = new Dictionary<string, int>() {{"MAX HP", 0}, {"HP", 0}, {"ATT", 0},
                       {"DEF", 0}, {"S.ATT", 0}, {"S.DEF", 0}, {"SPEED", 0}, {"MAX MP", 0}, {"MP", 0}};

        // Buff keys match the combat stats plus CRIT and EVA, with no HP or MP entries; all start
        // at 0.
        buff = new Dictionary<string, int>() {{"CRIT", 0}, {"EVA", 0}, {"ATT", 0},
                       {"DEF", 0}, {"S.ATT", 0}, {"S.DEF", 0}, {"SPEED", 0}};

        // Every soft status starts at 0 except HEALBLOCK, which starts at 1.
        softStatus = new Dictionary<sftStatus, int>() {
                        {sftStatus.BLEED, 0}, {sftStatus.CONFUSED, 0}, {sftStatus.CURSED, 0}, {sftStatus.PETRIFIED, 0}, {sftStatus.SCALED, 0},
                        {sftStatus.SICK, 0}, {sftStatus.TORMENTED, 0}, {sftStatus.HEALBLOCK, 1}, {sftStatus.DEFENDING, 0}, {sftStatus.CHARGING, 0},
                        {sftStatus.CHARGED, 0}

                    };
    }
    //update your monster's stat after level going up from leveling
    public void updatestats()
    {
        // Integer maths truncates; with base_hp 50 and level 10: (200 * 10 / 100) + 10 = 30.
        stats["MAX HP"] = ((2 * base_hp + 100) * level / 100) + 10;
        stats["MAX MP"] = 2 * level;
        // Multiplying before dividing keeps precision; base_att 60 at level 10 gives 1200 / 100 +
        // 5 = 17.
        stats["ATT"]   = 2 * base_att  * level / 100 + 5;
        stats["DEF"]  = 2 * base_def * level / 100 + 5;
        stats["S.ATT"]   = 2 * base_int * level / 100 + 5;
        stats["S.DEF"]  = 2 * base_mgdef * level / 100 + 5;
        stats["SPEED"] = 2 * base_speed * level / 100 + 5;

        // Current HP and MP are reset to full on every call, including calls made mid-battle.
        stats["HP"] = stats["MAX HP"];
        stats["MP"] = stats["MAX MP"];

        // The float product is truncated before multiplying: level 10 gives 125 * 11 = 1375, level
        // 7 gives 125 * 7 = 875.
        EXPtoNextLvl = 125 * (int)(level * 1.1f);

    }

    public List<Move> getSpellSet() {
        return spellSet;
    }

    public Move getSpell(int num) {
        // Throws ArgumentOutOfRangeException when num is outside 0 to Count - 1.
        return spellSet[num];
    }

    public int getSpellCount() {
        return spellSet.Count;
    }

    public void removeSpell(Move deleted) {
        // Removes only the first matching entry and does nothing if the move is absent.
        spellSet.Remove(deleted);
    }

    public void assignSpellSet(List<Move> spells) {
        // Keeps the caller's list itself, so later changes to that list also change this monster's
        // spells.
        spellSet = spells;
    }

    public void assignSpell(Move spell, int index)
    {
        // Only overwrites an existing slot; index must be below the current count.
        spellSet[index] = spell;
    }

    public void addSpell(Move spell) {
        spellSet.Add(spell);
    }




    //clone function for making copies of monster/Move later on when making party
    public static T Clone<T>(T RealObject)
    {
        // Every object reachable from RealObject must be serializable, or Serialize throws.
        using (Stream objectStream = new MemoryStream())
        {
            //Use IFormatter object to serialize object
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(objectStream, RealObject);
            objectStream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(objectStream);
        }
    }
}
