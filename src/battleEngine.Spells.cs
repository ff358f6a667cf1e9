using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spells, battle items and status effects of the battle engine, and the skill perks that act in battle.
/// A perk is the nodeText entry of a skill value bought (GameManager.Data.cs): node 0-4 the fighter's first
/// skill, 5-9 the mage's, 10-14 the second skill, 15-19 the third, 20-24 the fourth; value n holds nodes 1..n.
/// </summary>
public partial class battleEngine : MonoBehaviour {

    // Spell slots of a player's monster; the perk SPELL SLOTS ARE DOUBLED gives 6, the size of the save's spell list.
    const int SPELLSLOTS = 3;

    // Whether the foes are caught by surprise in the first round: -1 until rolled in the battle, then 1 or 0.
    int surprise = -1;

    // True when m is on the player's side and the player has bought the perk nodeText[node].
    bool hasPerk(monster m, int node) {
        PlayerManager player = GameManager.Instance.player;
        if (!player.team.Contains(m))
            return false;
        int[] values = player.getSkillValues();
        int level = node % 5 + 1;
        switch (node / 5) {
            case 0:
                return player.playerClass == PlayerManager.CLASS.FIGHTER && values[0] >= level;
            case 1:
                return player.playerClass == PlayerManager.CLASS.MAGE && values[0] >= level;
            default:
                return values[node / 5 - 1] >= level;
        }
    }

    // The MP a spell costs: halved (rounding down) by the rule of the SPELLS menu (Input_Manager).
    int spellCost(monster m, Move spell) {
        return spell.manaCost / (m.ability == AbilityType.SCHOLAR || hasPerk(m, 6) ? 2 : 1);
    }

    // Acts out a SPELL command (c is COMMANDS[0] while it runs).
    IEnumerator castSpell(Command c) {
        monster caster = fighter(c.cpuSide, c.ID);
        Move spell = caster.getSpell(c.move);
        textDB text = GameManager.Instance.TEXTDB;
        // ROCK STORM (effect 45, NEEDS TO CHARGE) spends its MP and a turn charging, then strikes on its next cast.
        bool chargedStrike = spell.effect == 45 && caster.softStatus[sftStatus.CHARGED] > 0;
        if (!chargedStrike) {
            if (spellCost(caster, spell) > caster.stats["MP"]) {
                yield return say(caster.name + " " + text.getText(338));
                yield break;
            }
            GameManager.Instance.removeMonsterMP(caster, spellCost(caster, spell));
        }
        yield return say(caster.name + " " + text.getText(339) + " " + spell.getName() + "!");
        if (spell.effect == 45 && !chargedStrike) {
            caster.softStatus[sftStatus.CHARGED] = 1;
            yield return say(caster.name + " " + text.getText(340));
            yield break;
        }
        caster.softStatus[sftStatus.CHARGED] = 0;

        List<monster> foes = c.cpuSide ? GameManager.Instance.player.team : GameManager.Instance.cpuTeam;
        List<monster> targets = new List<monster>();
        if (spell.range == moveRange.SELF) {
            targets.Add(caster);
        } else {
            foreach (monster foe in foes)
                if (foe.hardStatus != status.OUT && (spell.range != moveRange.SINGLE || targets.Count == 0))
                    targets.Add(foe);
            // A single target is the one chosen, if it still stands.
            if (spell.range == moveRange.SINGLE && c.target < foes.Count && foes[c.target].hardStatus != status.OUT)
                targets[0] = foes[c.target];
        }
        if (targets.Count == 0)
            yield break;

        // The hit roll: accuracy -1 always hits, and so does a STATUS spell with no accuracy of its own
        // (its effect roll decides). moveHits is the animations' flag, false when the move connects.
        bool[] hits = new bool[targets.Count];
        for (int i = 0; i < targets.Count; i++)
            hits[i] = targets[i] == caster || spell.accuracy == -1 || (spell.kind == moveKind.STATUS && spell.accuracy == 0) ||
                hitRoll(caster, targets[i], spell.accuracy);
        moveHits = !hits[0];
        yield return textureMNG.animateBattleSpell(spell.ID);

        for (int i = 0; i < targets.Count; i++) {
            monster target = targets[i];
            if (!hits[i]) {
                yield return say(target.name + " " + text.getText(341));
                continue;
            }
            int dealt = 0;
            if (spell.kind != moveKind.STATUS && spell.power > 0) {
                // FRENZY (effect 38, ATTACK MULTIPLE TIMES) strikes 2 to 5 times when its effect roll passes.
                int strikes = spell.effect == 38 && effectRoll(spell) ? Random.Range(2, 6) : 1;
                for (int s = 0; s < strikes; s++)
                    dealt += spellDamage(caster, target, spell);
                // The hit feedback comes from the animation where it has one for that side (and animations are on).
                yield return applyDamage(target, dealt, GameManager.Instance.gameAnimationsOff ||
                    !(c.cpuSide ? new List<int> { 2, 18 } : new List<int> { 0, 1, 2, 3, 4, 5, 6, 17, 18, 19, 21, 22, 23, 27, 29, 31 }).Contains(spell.ID));
                if (strikes > 1)
                    yield return say(text.getText(342) + " " + strikes + " " + text.getText(343));
                yield return hurtPerks(caster, target, spell.kind);
            }
            if (target.stats["HP"] > 0 || spell.effect == 43)
                yield return spellEffect(caster, target, spell, dealt);
        }
    }

    // The spell's damage to one target, before it is taken.
    int spellDamage(monster caster, monster target, Move spell) {
        int power = spell.power;
        // A spell of the caster's own element is half again as strong.
        if (spell.element == caster.type)
            power = power * 3 / 2;
        // ALL SPELLS ARE ENHANCED.
        if (hasPerk(caster, 9))
            power = power * 3 / 2;
        return damageCalc(caster, target, power, spell.kind == moveKind.SPECIAL);
    }

    // Effect rolls: effect_acc is a percentage, and 0 means a sure effect.
    bool effectRoll(Move spell) {
        return spell.effect_acc == 0 || Random.Range(0, 100) < spell.effect_acc;
    }

    // What a spell's effect code does to its target after the damage (the codes the data uses; their
    // meaning follows the descriptions of the moves that carry them).
    IEnumerator spellEffect(monster caster, monster target, Move spell, int dealt) {
        textDB text = GameManager.Instance.TEXTDB;
        switch (spell.effect) {
            case 34: // HEAL: RESTORES 40 HP.
                int healed = healMonster(caster, hasPerk(caster, 9) ? 60 : 40);
                yield return say(healed > 0 ? caster.name + " " + text.getText(344) + " " + healed + " " + text.getText(345) : text.getText(21));
                yield break;
            case 43: // LIFE DRAIN: ABSORB HP, half the damage dealt.
                if (dealt > 0 && healMonster(caster, System.Math.Max(1, dealt / 2)) > 0)
                    yield return say(caster.name + " " + text.getText(346));
                yield break;
        }
        // A damaging spell's effect that fails or does nothing says nothing.
        bool says = spell.kind == moveKind.STATUS;
        if (spell.effect == 0 || !effectRoll(spell)) {
            if (says)
                yield return say(text.getText(347));
            yield break;
        }
        switch (spell.effect) {
            case 1:
                yield return inflict(target, status.ASLEEP, says);
                break;
            case 2:
                yield return inflict(target, status.BURNED, says);
                break;
            case 3: // CONFUSE
                if (target.softStatus[sftStatus.CONFUSED] > 0) {
                    if (says)
                        yield return say(text.getText(347));
                } else {
                    target.softStatus[sftStatus.CONFUSED] = Random.Range(2, 5);
                    yield return say(target.name + " " + text.getText(348));
                }
                break;
            case 5:
                yield return inflict(target, status.FROZEN, says);
                break;
            case 6:
                yield return inflict(target, status.PARALYZED, says);
                break;
            case 10: // VENOM and BILGE WATER: PSN (effect 10 is poison).
                yield return inflict(target, status.POISONED, says);
                break;
            case 11:
                yield return buffStat(target, "ATT", 1, says);
                yield return buffStat(target, "DEF", 1, says);
                break;
            case 12:
                yield return buffStat(target, "ATT", -1, says);
                yield return buffStat(target, "DEF", -1, says);
                break;
            case 13: // MUDSLIDE: SLOW (HAUNT shares the code)
                yield return buffStat(target, "SPEED", -1, says);
                break;
            case 15:
                yield return buffStat(target, "ATT", 1, says);
                break;
            case 17:
                yield return buffStat(target, "DEF", 1, says);
                break;
            case 19:
                yield return buffStat(target, "S.ATT", 1, says);
                break;
            case 21:
                yield return buffStat(target, "S.DEF", 1, says);
                break;
            case 27: // ROAR: LOWER ITS DEF (FANG's wound shares the code)
                yield return buffStat(target, "DEF", -1, says);
                break;
            case 31: // GREATLY DECREASES S.DEF
                yield return buffStat(target, "S.DEF", -2, says);
                break;
            case 47: // CHANNEL: WITHDRAW MANA, half of the target's MP
                int mana = target.stats["MP"] / 2;
                GameManager.Instance.removeMonsterMP(target, mana);
                caster.stats["MP"] = System.Math.Min(caster.stats["MAX MP"], caster.stats["MP"] + mana);
                yield return say(caster.name + " " + text.getText(349) + " " + mana + " " + text.getText(350));
                break;
            case 48: // MUD THROW: the foe's evasion falls
                yield return buffStat(target, "EVA", -1, says);
                break;
            case -48: // CELERITY: INCREASE YOUR EVASION
                yield return buffStat(target, "EVA", 1, says);
                break;
            case 49: // JUDGEMENT: DEALS 2/3 OF FOES MAX HP
                yield return applyDamage(target, target.stats["MAX HP"] * 2 / 3, true);
                break;
            default: // 39 (CHRM), 101 and 102 are given no meaning by the code.
                if (says)
                    yield return say(text.getText(21));
                break;
        }
    }

    // Heals up to amount (times HEALBLOCK, 1 unless healing is blocked), never past MAX HP; returns the HP gained.
    int healMonster(monster m, int amount) {
        int healed = System.Math.Min(amount * m.softStatus[sftStatus.HEALBLOCK], m.stats["MAX HP"] - m.stats["HP"]);
        if (healed <= 0)
            return 0;
        m.stats["HP"] += healed;
        SoundEngine.Instance.playEffect(8);
        return healed;
    }

    // Gives a hard status to a monster that has none (says is false when a failure goes unsaid).
    IEnumerator inflict(monster m, status s, bool says) {
        textDB text = GameManager.Instance.TEXTDB;
        // RESISTANCE TO BRN AND PSN: half of those fail; CAN'T BE SLOWED OR PRZ.
        if (m.hardStatus != status.NONE || ((s == status.BURNED || s == status.POISONED) && hasPerk(m, 15) && Random.Range(0, 2) == 0) ||
            (s == status.PARALYZED && hasPerk(m, 23))) {
            if (says)
                yield return say(text.getText(347));
            yield break;
        }
        m.hardStatus = s;
        // Sleep, freeze and paralysis wear off after 1 to 3 rounds; burn and poison last until cured.
        m.statusTimer = Random.Range(1, 4);
        switch (s) {
            case status.ASLEEP:
                yield return say(m.name + " " + text.getText(351));
                break;
            case status.BURNED:
                yield return say(m.name + " " + text.getText(352));
                break;
            case status.FROZEN:
                yield return say(m.name + " " + text.getText(353));
                break;
            case status.PARALYZED:
                yield return say(m.name + " " + text.getText(354));
                break;
            case status.POISONED:
                yield return say(m.name + " " + text.getText(355));
                break;
        }
    }

    // Raises (steps > 0) or lowers a buff by steps of a quarter of the stat (10 for EVA, the hit roll's
    // percent), at most 3 steps either way; the battle stats add monster.buff to monster.stats.
    IEnumerator buffStat(monster m, string key, int steps, bool says = true) {
        textDB text = GameManager.Instance.TEXTDB;
        // YOUR DEF STAT CAN'T BE LOWERED; CAN'T BE SLOWED OR PRZ; RESISTANCE TO DEBUFFS: half of the others fail.
        if (steps < 0 && ((key == "DEF" && hasPerk(m, 13)) || (key == "SPEED" && hasPerk(m, 23)) || (hasPerk(m, 16) && Random.Range(0, 2) == 0))) {
            yield return say(m.name + " " + text.getText(356));
            yield break;
        }
        int step = key == "EVA" ? 10 : System.Math.Max(1, m.stats[key] / 4);
        int buff = System.Math.Clamp(m.buff[key] + steps * step, -3 * step, 3 * step);
        if (buff == m.buff[key]) {
            if (says)
                yield return say(text.getText(21));
            yield break;
        }
        m.buff[key] = buff;
        yield return say(m.name + text.getText(357) + " " + key + " " + text.getText(steps > 0 ? 358 : 359));
    }

    // Perks that act when a player's monster takes damage from a foe's spell or attack (kind PHYSICAL for an attack).
    IEnumerator hurtPerks(monster attacker, monster target, moveKind kind) {
        if (target.stats["HP"] <= 0)
            yield break;
        // ATT DAMAGE RAISES DEF.
        if (kind == moveKind.PHYSICAL && hasPerk(target, 14))
            yield return buffStat(target, "DEF", 1);
        if (kind == moveKind.SPECIAL) {
            // MAGIC DAMAGE RESTORES MP: a quarter of MAX MP.
            if (hasPerk(target, 18) && target.stats["MP"] < target.stats["MAX MP"]) {
                target.stats["MP"] = System.Math.Min(target.stats["MAX MP"], target.stats["MP"] + System.Math.Max(1, target.stats["MAX MP"] / 4));
                yield return say(target.name + " " + GameManager.Instance.TEXTDB.getText(360));
            }
            // CHANCE TO CONFUSE MAGIC USERS: one in four.
            if (hasPerk(target, 17) && attacker.softStatus[sftStatus.CONFUSED] == 0 && Random.Range(0, 4) == 0) {
                attacker.softStatus[sftStatus.CONFUSED] = Random.Range(2, 5);
                yield return say(attacker.name + " " + GameManager.Instance.TEXTDB.getText(348));
            }
        }
    }

    // Perks that act after a basic attack (moveHits false when it hit): the fighter's COMBO, PIERCING,
    // BLEED and K.O. perks when the player attacks; ATT DAMAGE RAISES DEF and GAIN COUNTER ATTACK when hit.
    IEnumerator attackPerks(Command c, monster actor, monster target) {
        if (moveHits || target.hardStatus == status.OUT)
            yield break;
        textDB text = GameManager.Instance.TEXTDB;
        if (c.cpuSide) {
            yield return hurtPerks(actor, target, moveKind.PHYSICAL);
            // GAIN COUNTER ATTACK: one attack in three is struck back.
            if (hasPerk(target, 24) && actor.hardStatus != status.OUT && Random.Range(0, 3) == 0) {
                yield return say(target.name + " " + text.getText(361));
                yield return applyDamage(actor, damageCalc(target, actor, ATTACKPOWER, false), true);
            }
            yield break;
        }
        // ATTACK BECOMES A COMBO MOVE: for a second and a half each press of A adds a hit of half an attack's power.
        if (hasPerk(actor, 0)) {
            COMBOATTACK = true;
            int combo = 0;
            bool held = Input_Manager.Instance.A_PRESSED;
            for (float t = 0; t < 1.5f && combo < 4; t += Time.deltaTime) {
                if (Input_Manager.Instance.A_PRESSED && !held)
                    combo++;
                held = Input_Manager.Instance.A_PRESSED;
                yield return null;
            }
            int dealt = 0;
            for (int i = 0; i < combo; i++)
                dealt += damageCalc(actor, target, ATTACKPOWER / 2, false);
            COMBOATTACK = false;
            if (combo > 0) {
                yield return say(text.getText(362) + " " + (combo + 1) + " " + text.getText(363));
                yield return applyDamage(target, dealt, true);
            }
        }
        // PIERCING ATT DAMAGE: a quarter of the attacker's ATT more, whatever the defence.
        if (hasPerk(actor, 4) && target.hardStatus != status.OUT) {
            yield return say(text.getText(364));
            yield return applyDamage(target, System.Math.Max(1, (actor.stats["ATT"] + actor.buff["ATT"]) / 4), true);
        }
        // ATTACK HAS BLEED EFFECT: the foe bleeds for 3 rounds.
        if (hasPerk(actor, 1) && target.hardStatus != status.OUT && target.softStatus[sftStatus.BLEED] == 0) {
            target.softStatus[sftStatus.BLEED] = 3;
            yield return say(target.name + " " + text.getText(365));
        }
        // CHANCE TO K.O. WEAKENED FOES: one in four when the foe has a quarter of its MAX HP or less.
        if (hasPerk(actor, 3) && target.hardStatus != status.OUT && target.stats["HP"] * 4 <= target.stats["MAX HP"] && Random.Range(0, 4) == 0) {
            yield return say(target.name + " " + text.getText(366));
            yield return applyDamage(target, target.stats["HP"], true);
        }
    }

    // Battle end: buffs and the statuses that last a battle are gone (HEALBLOCK back at 1); hard statuses stay.
    void clearBattleStatus() {
        surprise = -1;
        foreach (monster m in GameManager.Instance.player.team) {
            foreach (string key in new List<string>(m.buff.Keys))
                m.buff[key] = 0;
            foreach (sftStatus key in new List<sftStatus>(m.softStatus.Keys))
                m.softStatus[key] = key == sftStatus.HEALBLOCK ? 1 : 0;
            // Sleep, freeze and paralysis end with the battle.
            if (m.hardStatus == status.ASLEEP || m.hardStatus == status.FROZEN || m.hardStatus == status.PARALYZED)
                m.hardStatus = status.NONE;
        }
    }

    // Acts out an ITEM command (c is COMMANDS[0] while it runs): the item does what it does in the field
    // (GameManager.UseItem), to the member who uses it, and is used up when it acts.
    IEnumerator useBattleItem(Command c) {
        monster user = fighter(c.cpuSide, c.ID);
        if (c.move >= GameManager.Instance.player.getItemCount())
            yield break;
        Item item = GameManager.Instance.player.getItem(c.move);
        textDB text = GameManager.Instance.TEXTDB;
        yield return say(user.name + " " + text.getText(339) + " " + item.getName() + ".");
        bool used = true;
        switch (item.ID) {
            case 0:
                used = cureItem(user, status.POISONED, text.getText(296), text.getText(295));
                break;
            case 4:
                used = cureItem(user, status.PARALYZED, text.getText(300), text.getText(299));
                break;
            case 42:
                used = cureItem(user, status.BURNED, text.getText(310), text.getText(309));
                break;
            case 45:
                used = cureItem(user, status.FROZEN, text.getText(313), text.getText(312));
                break;
            case 1:
            case 38:
            case 46:
                // SMALL POTION 30 HP, MED POTION 75 HP, NICE MEAL 15 HP and 15 MP; none when HP is full.
                used = user.stats["HP"] < user.stats["MAX HP"];
                GameManager.Instance.setandtype(text.getText(used ? 298 : 297));
                if (used)
                    healMonster(user, item.ID == 1 ? 30 : item.ID == 38 ? 75 : 15);
                if (used && item.ID == 46)
                    user.stats["MP"] = System.Math.Min(user.stats["MAX MP"], user.stats["MP"] + 15);
                break;
            case 48: // POWER MALT: RESTORE HP AND GIVES PHYSICAL STRENGTH IN BATTLE.
                healMonster(user, 30);
                yield return buffStat(user, "ATT", 1);
                break;
            case 49: // MANA WATER: RESTORE MP AND GAIN MAGICAL STRENGTH IN BATTLE.
                user.stats["MP"] = System.Math.Min(user.stats["MAX MP"], user.stats["MP"] + 15);
                yield return buffStat(user, "S.ATT", 1);
                break;
            default:
                // The others act only in the field.
                used = false;
                GameManager.Instance.setandtype(text.getText(21));
                break;
        }
        while (GameManager.Instance.textDisplay)
            yield return null;
        if (used)
            GameManager.Instance.removeItem(item.ID);
    }

    bool cureItem(monster m, status s, string cured, string notNeeded) {
        bool used = m.hardStatus == s;
        if (used)
            m.hardStatus = status.NONE;
        GameManager.Instance.setandtype(used ? cured : notNeeded);
        return used;
    }

    // False when a status keeps the monster from acting this turn.
    bool canAct(monster m) {
        // CHANCE TO SURPRISE FOES: one battle in four, the foes lose their first round.
        if (surprise < 0)
            surprise = hasPerk(GameManager.Instance.player.team[0], 21) && Random.Range(0, 4) == 0 ? 1 : 0;
        textDB text = GameManager.Instance.TEXTDB;
        string msg = null;
        if (surprise == 1 && GameManager.Instance.cpuTeam.Contains(m))
            msg = m.name + " " + text.getText(367);
        else if (m.hardStatus == status.ASLEEP)
            msg = m.name + " " + text.getText(368);
        else if (m.hardStatus == status.FROZEN)
            msg = m.name + " " + text.getText(369);
        else if (m.hardStatus == status.PARALYZED && Random.Range(0, 4) == 0)
            msg = m.name + " " + text.getText(370);
        else if (m.softStatus[sftStatus.CONFUSED] > 0 && Random.Range(0, 3) == 0) {
            // A confused monster may hurt itself instead, for an eighth of its MAX HP, keeping at least 1 HP.
            m.stats["HP"] = System.Math.Max(1, m.stats["HP"] - System.Math.Max(1, m.stats["MAX HP"] / 8));
            msg = m.name + " " + text.getText(371);
        }
        if (msg == null)
            return true;
        GameManager.Instance.setandtype(msg);
        return false;
    }

    // Fills a CPU monster's command for the round (its attack or one of its spells): a spell it can pay for
    // and that does something, half of the time; a charged ROCK STORM always strikes.
    void chooseCpuCommand(Command c, monster m) {
        List<int> usable = new List<int>();
        for (int i = 0; i < m.getSpellCount(); i++) {
            Move spell = m.getSpell(i);
            if (spell.effect == 45 && m.softStatus[sftStatus.CHARGED] > 0) {
                usable.Clear();
                usable.Add(i);
                break;
            }
            if (spellCost(m, spell) > m.stats["MP"] || (spell.kind == moveKind.STATUS && !new List<int> { 1, 2, 3, 5, 6, 10, 11, 12, 13, 15, 17, 19, 21, 27, 31, 34, 47, -48, 48, 49 }.Contains(spell.effect)) ||
                (spell.kind != moveKind.STATUS && spell.power <= 0) || (spell.effect == 34 && m.stats["HP"] * 2 > m.stats["MAX HP"]))
                continue;
            usable.Add(i);
        }
        if (usable.Count == 0 || (m.softStatus[sftStatus.CHARGED] == 0 && Random.Range(0, 2) == 0))
            return;
        c.type = commandType.SPELL;
        c.move = usable[Random.Range(0, usable.Count)];
        c.range = m.getSpell(c.move).range;
        c.priority = m.getSpell(c.move).priority;
    }

    // End of a round: status damage, statuses wearing off, and the perk RESTORE HP AND MP IN BATTLE.
    IEnumerator endOfRound() {
        surprise = 0;
        textDB text = GameManager.Instance.TEXTDB;
        List<monster> all = new List<monster>(GameManager.Instance.player.team);
        all.AddRange(GameManager.Instance.cpuTeam);
        foreach (monster m in all) {
            if (m.hardStatus == status.OUT || m.stats["HP"] <= 0)
                continue;
            // Burn takes a sixteenth of MAX HP each round, poison an eighth, a bleeding wound a sixteenth.
            if (m.hardStatus == status.BURNED)
                yield return statusDamage(m, m.stats["MAX HP"] / 16, text.getText(372));
            if (m.hardStatus == status.POISONED)
                yield return statusDamage(m, m.stats["MAX HP"] / 8, text.getText(373));
            if (m.softStatus[sftStatus.BLEED] > 0) {
                m.softStatus[sftStatus.BLEED]--;
                yield return statusDamage(m, m.stats["MAX HP"] / 16, text.getText(365));
            }
            if (m.stats["HP"] <= 0)
                continue;
            if ((m.hardStatus == status.ASLEEP || m.hardStatus == status.FROZEN || m.hardStatus == status.PARALYZED) && --m.statusTimer <= 0) {
                string msg = text.getText(m.hardStatus == status.ASLEEP ? 374 : m.hardStatus == status.FROZEN ? 375 : 376);
                m.hardStatus = status.NONE;
                yield return say(m.name + " " + msg);
            }
            if (m.softStatus[sftStatus.CONFUSED] > 0 && --m.softStatus[sftStatus.CONFUSED] == 0)
                yield return say(m.name + " " + text.getText(377));
            // RESTORE HP AND MP IN BATTLE: a sixteenth of each.
            if (hasPerk(m, 19) && (m.stats["HP"] < m.stats["MAX HP"] || m.stats["MP"] < m.stats["MAX MP"])) {
                healMonster(m, System.Math.Max(1, m.stats["MAX HP"] / 16));
                m.stats["MP"] = System.Math.Min(m.stats["MAX MP"], m.stats["MP"] + System.Math.Max(1, m.stats["MAX MP"] / 16));
                yield return say(m.name + " " + text.getText(378));
            }
        }
    }

    IEnumerator statusDamage(monster m, int amount, string msg) {
        yield return say(m.name + " " + msg);
        yield return applyDamage(m, System.Math.Max(1, amount), true);
    }

    // Victory: one of the defeated monster's spells may drop into the player's spell set (a chance of one
    // in four, one in two with SPELL DROP RATE IS HIGHER.), when it is new and a slot is free.
    IEnumerator victoryDrops(monster defeated) {
        monster lead = GameManager.Instance.player.team[0];
        if (defeated.getSpellCount() == 0 || Random.Range(0, 4) >= (hasPerk(lead, 5) ? 2 : 1))
            yield break;
        Move spell = GameManager.Instance.getMove(defeated.getSpell(Random.Range(0, defeated.getSpellCount())).ID);
        foreach (Move known in lead.getSpellSet())
            if (known.ID == spell.ID)
                yield break;
        if (lead.getSpellCount() >= (hasPerk(lead, 8) ? SPELLSLOTS * 2 : SPELLSLOTS)) {
            yield return say(defeated.name + " " + GameManager.Instance.TEXTDB.getText(379) + " " + spell.getName() + ", " + GameManager.Instance.TEXTDB.getText(380));
            yield break;
        }
        lead.addSpell(spell);
        SoundEngine.Instance.playEffect(24);
        yield return say(lead.name + " " + GameManager.Instance.TEXTDB.getText(381) + " " + spell.getName() + "!");
    }
}
