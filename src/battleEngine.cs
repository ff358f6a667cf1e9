using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the battles: the player's menus (driven by Input_Manager) fill COMMANDS, then the turn acts them out.
/// Spells, battle items and status effects are in battleEngine.Spells.cs.
/// </summary>
public partial class battleEngine : MonoBehaviour {

    static battleEngine _instance;
    public static battleEngine Instance { get { return _instance; } }

    public enum MENUSTATE { MAIN, FIGHT, SPELLS, ITEMS, TARGET }
    public enum BATTLESTATE { INITIALIZER, DECISION, TURN }

    // One queued command per fighter; COMMANDS[0] is the one acting during the turn.
    public class Command {
        public commandType type;
        public moveRange range;
        public int priority, ID, speed, move, target;
        public bool cpuSide;
    }

    public textureManagement textureMNG;
    public List<Command> COMMANDS = new List<Command>();
    public MENUSTATE menuSwitch = MENUSTATE.MAIN;
    public BATTLESTATE currentState = BATTLESTATE.INITIALIZER;
    public int menuOption, pickSwitch, targetOption;
    // moveHits is read by the animations as "dodged": their hit feedback plays only while it is false.
    public bool inTransition, RUNNING, EXECALC, COMBOATTACK, moveHits;

    // A basic attack has the power and accuracy of a plain move.
    const int ATTACKPOWER = 50, ATTACKACCURACY = 95;

    bool storyBattle, escaped;

    void Awake() {
        _instance = this;
    }

    /// <summary>
    /// The whole battle: enemy sprite, intro text, then rounds of DECISION and TURN until one side is out
    /// or the player escapes. isStoryBattle is true for the scripted battles (battleID above 500).
    /// </summary>
    public IEnumerator BATTLEFUNCTION(bool isStoryBattle, int battleID) {
        GameManager gm = GameManager.Instance;
        List<monster> cpu = gm.cpuTeam;
        List<monster> team = gm.player.team;
        storyBattle = isStoryBattle;
        escaped = false;
        // Battle 28100 puts the player's own monster in cpuTeam; the fight is against a copy of it.
        for(int i = 0; i < cpu.Count; i++) {
            if(team.Contains(cpu[i])) {
                cpu[i] = monster.Clone(cpu[i]);
            }
        }
        // The sprite must exist before the first yield, when the transition darkens every monster.
        textureMNG.setSprite();
        textureMNG.expBar = team[0].currentExp / (float)team[0].EXPtoNextLvl * 50;
        RUNNING = EXECALC = COMBOATTACK = moveHits = false;
        while(inTransition) {
            yield return null;
        }
        yield return say(gm.TEXTDB.getText(gm.checkVowel(cpu[0].name) ? 326 : 325) + " " + cpu[0].name + " " + gm.TEXTDB.getText(327));

        while(true) {
            startDecision();
            while(currentState == BATTLESTATE.DECISION || RUNNING) {
                yield return null;
            }
            if(escaped) {
                StartCoroutine(leaveBattle(true));
                yield break;
            }
            // COMMANDS is in acting order; each command acts at COMMANDS[0] and is then removed.
            while(!battleOver()) {
                yield return act(COMMANDS[0]);
                if(COMMANDS.Count == 1) {
                    break;
                }
                COMMANDS.RemoveAt(0);
            }
            EXECALC = false;
            moveHits = false;
            if(!battleOver()) {
                yield return endOfRound();
            }
            // Defending lasts for the round it was chosen in.
            foreach(monster m in team.Concat(cpu)) {
                m.softStatus[sftStatus.DEFENDING] = 0;
            }
            if(battleOver()) {
                break;
            }
        }
        currentState = BATTLESTATE.INITIALIZER;
        if(team.All(m => m.hardStatus == status.OUT)) {
            // The rival's battle on the first map is no game over: the player lies out on the map
            // and, once the map is back, event 278 plays the scene after a lost fight (state 0).
            if(battleID == 26501) {
                gm.player.out_AnimToggle();
                StartCoroutine(leaveBattle(false));
                while(gm.gameState != GAMESTATE.MAP) {
                    yield return null;
                }
                gm.StartCoroutine(gm.specialAction(278, 0, 0));
                yield break;
            }
            gm.player.gameOver();
            // The game over fades to black in 1.25 s; the battle's leftovers go after that.
            yield return new WaitForSeconds(1.25f);
            resetBattle();
            yield break;
        }

        // Victory: every enemy counts as defeated; EXP goes to the lead, gold to the player.
        int exp = 0, gold = 0;
        foreach(monster m in cpu) {
            gm.setMonsterCounter(m.ID);
            if(m.expYield == 0) {
                m.expYield = 25 * m.level;
            }
            if(m.goldYield == 0) {
                m.goldYield = m.level;
            }
            exp += m.expYield;
            gold += m.goldYield;
        }
        yield return gm.gainEXP(team[0], exp);
        gm.player.money += gold;
        yield return say(gm.TEXTDB.getText(329) + " " + gold + " " + gm.TEXTDB.getText(529) + ".");
        foreach(monster m in cpu) {
            yield return victoryDrops(m);
        }
        // A story battle returns to the event that called it: the NPC whose ID is battleID / 100 runs its
        // event again with the next state. Not so the mimic chests (10000, 10001), events 281 and 318, which
        // do not wait for the battle, and the rival's battle 26501, which goes on in event 278 (state 1).
        NPC caller = null;
        if(isStoryBattle && battleID % 100 == 0 && battleID != 10000 && battleID != 28100 && battleID != 31800) {
            foreach(GameObject o in GameObject.FindGameObjectsWithTag("NPC")) {
                if(o.GetComponent<NPC>() != null && o.GetComponent<NPC>().ID == battleID / 100) {
                    caller = o.GetComponent<NPC>();
                }
            }
        }
        StartCoroutine(leaveBattle(caller == null && battleID != 26501));
        if(caller != null) {
            caller.state++;
            caller.interact();
        }
        if(battleID == 26501) {
            gm.StartCoroutine(gm.specialAction(278, 1, 0));
        }
    }

    /// <summary>
    /// A run attempt, chosen in the main menu. Story battles cannot be escaped; otherwise the chance is
    /// the lead's share of its own and the fastest enemy's SPEED. A failed attempt gives the turn to the CPU.
    /// </summary>
    public IEnumerator run() {
        RUNNING = true;
        // The menus close while the attempt is told.
        currentState = BATTLESTATE.INITIALIZER;
        GameManager gm = GameManager.Instance;
        int speed = gm.player.team[pickSwitch].stats["SPEED"];
        // The perk RUN CHANCE IS GREATER doubles it.
        if(hasPerk(gm.player.team[pickSwitch], 20)) {
            speed *= 2;
        }
        int foeSpeed = gm.cpuTeam.Where(m => m.hardStatus != status.OUT).Max(m => m.stats["SPEED"]);
        escaped = !storyBattle && Random.Range(0, speed + foeSpeed) < speed;
        yield return say(gm.TEXTDB.getText(storyBattle ? 330 : escaped ? 331 : 332));
        if(!escaped) {
            startTurn(false);
        }
        RUNNING = false;
    }

    /// <summary>
    /// Called when the member at pickSwitch has completed its command: the next member who is not OUT
    /// chooses, or after the last one the CPU's commands are added and the turn starts.
    /// </summary>
    public void menuRotateF() {
        textureMNG.SelectY = 0;
        List<monster> team = GameManager.Instance.player.team;
        for(int i = pickSwitch + 1; i < team.Count; i++) {
            if(team[i].hardStatus != status.OUT) {
                pickSwitch = i;
                menuSwitch = MENUSTATE.FIGHT;
                return;
            }
        }
        startTurn(true);
    }

    /// <summary>
    /// True when the monster's HP is at or below 0; it is then marked OUT.
    /// </summary>
    public bool outCheck(monster m) {
        if(m.stats["HP"] <= 0) {
            m.hardStatus = status.OUT;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Damage of a move of the given power: the level-scaled ratio of the attacker's ATT (S.ATT when
    /// special) to the defender's DEF (S.DEF), each plus its buff; halved while the defender defends.
    /// At least 1.
    /// </summary>
    public int damageCalc(monster attacker, monster defender, int power, bool special) {
        string att = special ? "S.ATT" : "ATT", def = special ? "S.DEF" : "DEF";
        int a = Mathf.Max(1, attacker.stats[att] + attacker.buff[att]);
        int d = Mathf.Max(1, defender.stats[def] + defender.buff[def]);
        int damage = (2 * attacker.level / 5 + 2) * power * a / d / 50 + 2;
        if(defender.softStatus[sftStatus.DEFENDING] > 0) {
            damage /= 2;
        }
        if(defender.softStatus[sftStatus.DEFENDING] > 0 && hasPerk(defender, 10)) damage /= 2; // DEFEND IS GREATLY IMPROVED.
        return Mathf.Max(1, damage);
    }

    /// <summary>
    /// The hit roll: a move hits with its accuracy (percent) less the defender's EVA buff. Accuracy -1
    /// always hits.
    /// </summary>
    public bool hitRoll(monster attacker, monster defender, int accuracy) {
        if(accuracy < 0) {
            return true;
        }
        if(hasPerk(defender, 22)) accuracy -= 10; // INCREASED EVASION
        return Random.Range(0, 100) < accuracy - defender.buff["EVA"];
    }

    /// <summary>
    /// Takes damage from the defender's HP, with the hit feedback when feedback is set (for moves whose
    /// animation has none, or with animations off), says so, and marks it OUT (an enemy's sprite fades away).
    /// </summary>
    public IEnumerator applyDamage(monster defender, int damage, bool feedback) {
        GameManager gm = GameManager.Instance;
        int enemy = gm.cpuTeam.IndexOf(defender);
        if(feedback) {
            if(enemy >= 0) {
                textureMNG.damageCycle();
            } else {
                textureMNG.playerDamage();
            }
        }
        defender.stats["HP"] = Mathf.Max(0, defender.stats["HP"] - damage);
        yield return say(defender.name + " " + gm.TEXTDB.getText(333) + " " + damage + " " + gm.TEXTDB.getText(334));
        if(outCheck(defender)) {
            if(enemy >= 0) {
                StartCoroutine(textureMNG.destroyMonsterSprite(enemy));
                yield return new WaitForSeconds(0.5f);
            }
            yield return say(defender.name + " " + gm.TEXTDB.getText(328));
        }
    }

    // The fighter on a side: cpuSide picks cpuTeam, otherwise the player's team.
    public monster fighter(bool cpuSide, int index) {
        return cpuSide ? GameManager.Instance.cpuTeam[index] : GameManager.Instance.player.team[index];
    }

    // Shows a battle message and waits until it has been typed and faded.
    public IEnumerator say(string message) {
        while(GameManager.Instance.textDisplay) {
            yield return null;
        }
        GameManager.Instance.setandtype(message);
        while(GameManager.Instance.textDisplay) {
            yield return null;
        }
    }

    // A new round: one fresh command per team member, cursors and list scroll back at the top.
    void startDecision() {
        List<monster> team = GameManager.Instance.player.team;
        COMMANDS.Clear();
        for(int i = 0; i < team.Count; i++) {
            COMMANDS.Add(new Command { ID = i, speed = team[i].stats["SPEED"] });
        }
        menuSwitch = MENUSTATE.MAIN;
        menuOption = 0;
        textureMNG.SelectY = 0;
        pickSwitch = Mathf.Max(0, team.FindIndex(m => m.hardStatus != status.OUT));
        targetOption = Mathf.Max(0, GameManager.Instance.cpuTeam.FindIndex(m => m.hardStatus != status.OUT));
        currentState = BATTLESTATE.DECISION;
    }

    // Queues the living members' commands (when the player acts) and the CPU's, by priority, then speed.
    void startTurn(bool playerActs) {
        GameManager gm = GameManager.Instance;
        List<Command> queue = new List<Command>();
        for(int i = 0; playerActs && i < gm.player.team.Count; i++) {
            if(gm.player.team[i].hardStatus != status.OUT) {
                queue.Add(COMMANDS[i]);
            }
        }
        for(int i = 0; i < gm.cpuTeam.Count; i++) {
            monster m = gm.cpuTeam[i];
            if(m.hardStatus == status.OUT) {
                continue;
            }
            Command c = new Command { type = commandType.ATTACK, range = moveRange.SINGLE, ID = i, cpuSide = true, speed = m.stats["SPEED"] };
            c.target = Mathf.Max(0, gm.player.team.FindIndex(p => p.hardStatus != status.OUT));
            chooseCpuCommand(c, m);
            queue.Add(c);
        }
        foreach(Command c in queue) {
            if(c.type == commandType.SPELL) {
                c.priority = fighter(c.cpuSide, c.ID).getSpell(c.move).priority;
            }
        }
        COMMANDS = queue.OrderByDescending(c => c.priority).ThenByDescending(c => c.speed).ToList();
        menuSwitch = MENUSTATE.MAIN;
        currentState = BATTLESTATE.TURN;
    }

    // One command acting at COMMANDS[0]; a fighter that is OUT or cannot act (status) does nothing.
    IEnumerator act(Command c) {
        monster actor = fighter(c.cpuSide, c.ID);
        if(actor.hardStatus == status.OUT || !canAct(actor)) {
            yield break;
        }
        EXECALC = !c.cpuSide;
        switch(c.type) {
            case commandType.ATTACK:
                yield return attack(c, actor);
                break;
            case commandType.SPELL:
                yield return castSpell(c);
                break;
            case commandType.DEFEND:
                actor.softStatus[sftStatus.DEFENDING] = 1;
                yield return say(actor.name + " " + GameManager.Instance.TEXTDB.getText(335));
                break;
            case commandType.ITEM:
                yield return useBattleItem(c);
                break;
        }
    }

    // The basic attack (animation -1) on the target, or on the first foe still standing.
    IEnumerator attack(Command c, monster actor) {
        List<monster> foes = c.cpuSide ? GameManager.Instance.player.team : GameManager.Instance.cpuTeam;
        if(foes[c.target].hardStatus == status.OUT) {
            c.target = foes.FindIndex(m => m.hardStatus != status.OUT);
        }
        monster target = foes[c.target];
        yield return say(actor.name + " " + GameManager.Instance.TEXTDB.getText(336));
        moveHits = !hitRoll(actor, target, ATTACKACCURACY);
        yield return textureMNG.animateBattleSpell(-1);
        if(moveHits) {
            yield return say(actor.name + " " + GameManager.Instance.TEXTDB.getText(337));
        } else {
            yield return applyDamage(target, damageCalc(actor, target, ATTACKPOWER, false), GameManager.Instance.gameAnimationsOff);
        }
        yield return attackPerks(c, actor, target);
    }

    bool battleOver() {
        return GameManager.Instance.player.team.All(m => outCheck(m) || m.hardStatus == status.OUT)
            || GameManager.Instance.cpuTeam.All(m => outCheck(m) || m.hardStatus == status.OUT);
    }

    // Back to the map (movement restored unless an event takes over), then the battle's leftovers go.
    IEnumerator leaveBattle(bool moveAfter) {
        GameManager.Instance.player.exitBattle(moveAfter);
        yield return new WaitForSeconds(0.75f);
        resetBattle();
    }

    void resetBattle() {
        RUNNING = EXECALC = COMBOATTACK = moveHits = false;
        menuSwitch = MENUSTATE.MAIN;
        menuOption = 0;
        textureMNG.SelectY = 0;
        textureMNG.SHOWSTATS = false;
        textureMNG.clearSpells();
        textureMNG.clearMonsterSprite();
        clearBattleStatus();
    }
}
