using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[System.Serializable]
public class Move
{
    public string name;
    public ElementType element;

    public moveKind kind;

    public int power;   // Demaging moves -> Damage, Healing moves -> HP Healed, Stat-buffing moves -> Value Buffed/Lowered
    public int accuracy;// -1 denotes +inf
    public int effect;  // 1 -> LD+ && UD+,2 ->  RD+ && LD-, 3 -> UD+ && RD-, 4 -> RD+ && LD-, 5 -> FS++, 6 -> BS++, 7 -> BS--, 8 -> FS--, 9 -> 51% cut mage and phys def, 10 -> paralyze
    public int effect_acc;  // Effect acc 0 (255) to 100 (truez)
    public int priority;
    public moveRange range;//single or expand
    public int manaCost;
    public int ID;

    public string description;
    public Move(int ID, string name, moveKind kind, ElementType element, int power, int accuracy, int effect, int effect_acc, int priority, moveRange range, int manaCost, string desc = "")
    {
        this.ID = ID;
        this.name = name;
        this.kind = kind;
        this.element = element;
        this.power = power;
        this.accuracy = accuracy;
        this.effect  = effect;
        this.effect_acc = effect_acc;
        this.priority = priority;
        this.range = range;
        this.manaCost = manaCost;
        description = desc;
    }

    public string getName() {
        // Only "ENG" uses the stored fields; any other language reads from the text table.
        if (GameManager.Instance.gameLanguage == "ENG") {
            return name;
        } else {
            if (ID >= 0 && ID <= 36)
            {
                // Each ID owns two consecutive entries: the name at 132 + 2*ID and the description
                // right after it. ID 3 maps to 138.
                return GameManager.Instance.TEXTDB.getText(132 + (ID * 2));
            }
            else
            {
                // IDs outside 0 to 36 have no translation, so they return an empty string.
                return "";
            }
           
        }
    }

    public string getDesc() {
        if (GameManager.Instance.gameLanguage == "ENG") {
            return description;
        } else {
            if (ID >= 0 && ID <= 36)
            {
                // Uses the odd entry paired with the name at 132 + 2*ID. ID 3 maps to 139.
                return GameManager.Instance.TEXTDB.getText(133 + (ID * 2));
            } else
            {
                return "";
            }
        }
    }
}
