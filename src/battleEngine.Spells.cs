using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spells, battle items and status effects of the battle engine.
/// </summary>
public partial class battleEngine : MonoBehaviour {

    // Acts out a SPELL command (c is COMMANDS[0] while it runs).
    IEnumerator castSpell(Command c) {
        yield break;
    }

    // Acts out an ITEM command (c is COMMANDS[0] while it runs).
    IEnumerator useBattleItem(Command c) {
        yield break;
    }

    // False when a status keeps the monster from acting this turn.
    bool canAct(monster m) {
        return true;
    }

    // Fills a CPU monster's command for the round (its attack or one of its spells).
    void chooseCpuCommand(Command c, monster m) {
    }

    // End of a round: status damage, statuses wearing off.
    IEnumerator endOfRound() {
        yield break;
    }

    // Victory: what a defeated monster leaves the player besides EXP and gold.
    IEnumerator victoryDrops(monster defeated) {
        yield break;
    }
}
