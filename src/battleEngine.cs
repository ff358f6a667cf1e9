using System.Collections;
using System.Collections.Generic;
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
    public bool inTransition, RUNNING, EXECALC, COMBOATTACK, moveHits;

    void Awake() {
        _instance = this;
    }

    public IEnumerator BATTLEFUNCTION(bool isFeral, int battleID) {
        yield break;
    }

    public IEnumerator run() {
        yield break;
    }

    public void menuRotateF() {
    }

    public bool outCheck(monster m) {
        return m.stats["HP"] <= 0;
    }
}
