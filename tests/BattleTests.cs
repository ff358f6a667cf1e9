using System;
using System.IO;
using UnityEngine;
using Xunit;

// Battles through the game's own classes: the host's scene, a battle started as the map or an event
// starts it, pad presses through Input_Manager, frames run with simulated time.
public class BattleTests
{
    static battleEngine Engine => battleEngine.Instance;
    static GameManager GM => GameManager.Instance;
    static monster Lead => GM.player.team[0];

    // A new game's state on the given map (as the intro leaves it), with the lead at the given level.
    static void NewGame(int map, int level)
    {
        OnMap.Start(map, level);
        UnityEngine.Random.InitState(7);
        Seen.Clear();
    }

    // Starts the battle the way a touched monster or an event does, and runs it up to the first menu.
    static void StartBattle(int battleID)
    {
        GM.player.callBattle(battleID);
        RunUntil(() => Engine.currentState == battleEngine.BATTLESTATE.DECISION, 20);
    }

    // What the screen showed while the test ran frames through Run.
    static readonly System.Text.StringBuilder Seen = new System.Text.StringBuilder();

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f) { EngineLoop.Run(0.1f); Seen.AppendLine(EngineLoop.ScreenText()); }
    }

    static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) Run(0.1f);
        Assert.True(done());
    }

    // FIGHT, ATTACK, the first target; then the turn runs until the next menu or the end of the battle.
    static void Attack()
    {
        Pad.Press("A");
        Pad.Press("A");
        Pad.Press("A");
    }

    // Fights by attacking until the battle is over; A also closes the level-up stats screen.
    static bool FightToTheEnd(ref bool statsShown)
    {
        for (int step = 0; step < 200 && GM.inBattle; step++) {
            if (Engine.currentState == battleEngine.BATTLESTATE.DECISION && !GM.textDisplay) Attack();
            else if (Engine.textureMNG.SHOWSTATS) { statsShown = true; Pad.Press("A"); }
            else Run(0.5f);
        }
        Run(3f);
        Assert.Empty(EngineLoop.Errors);
        return !GM.inBattle;
    }

    [Fact]
    public void WildBattleIsWonByAttackingWithExpLevelUpAndGold()
    {
        NewGame(3, 30);
        int level = Lead.level, money = GM.player.money;
        StartBattle(12);
        // A win that fills the bar to its last point levels up.
        GM.cpuTeam[0].expYield = 1;
        Lead.currentExp = Lead.EXPtoNextLvl - 1;
        bool statsShown = false;
        Assert.True(FightToTheEnd(ref statsShown));
        Assert.True(statsShown);
        foreach (string text in new[] { "APPEARS", "ATTACKS", "DAMAGE", "GAINED", "LEVEL UP!", "GOLD" })
            Assert.Contains(text, Seen.ToString());
        Assert.Equal(level + 1, Lead.level);
        Assert.True(GM.player.money > money);
        Assert.Equal(1, GM.getMonsterCounter(12));
        Assert.Equal(GAMESTATE.MAP, GM.gameState);
        Assert.Equal(battleEngine.BATTLESTATE.INITIALIZER, Engine.currentState);
        Assert.True(GM.player.abletoMove);
        Assert.Empty(GameObject.FindGameObjectsWithTag("MONSTER"));
    }

    [Fact]
    public void LosingTheBattleIsGameOver()
    {
        NewGame(1, 1);
        StartBattle(22);
        Lead.stats["HP"] = 1;
        bool statsShown = false;
        Assert.True(FightToTheEnd(ref statsShown));
        Run(5f);
        Assert.Contains(Lead.name + " IS OUT.", Seen.ToString());
        Assert.Equal(GAMESTATE.MAP, GM.gameState);
        Assert.Equal(status.NONE, Lead.hardStatus);
        Assert.Equal(Lead.stats["MAX HP"], Lead.stats["HP"]);
        Assert.Equal(0, GM.getMonsterCounter(22));
        Assert.True(GM.player.abletoMove);
    }

    // Event 264 (state 0) starts story battle 26400; won, the event runs again in state 1 on the map.
    [Fact]
    public void AStoryBattleWonReturnsToTheEventThatCalledIt()
    {
        NewGame(5, 60);
        NPC warlord = Array.Find(GameObject.FindGameObjectsWithTag("NPC"), o => o.GetComponent<NPC>().ID == 264).GetComponent<NPC>();
        warlord.interact();
        for (int i = 0; i < 20 && !GM.inBattle; i++) { if (GM.textDisplay) Pad.Press("A"); else Run(0.5f); }
        bool statsShown = false;
        Assert.True(FightToTheEnd(ref statsShown));
        for (int i = 0; i < 40 && !(warlord.state == 2 && GM.player.abletoMove); i++) { if (GM.textDisplay) Pad.Press("A"); else Run(0.5f); }
        Assert.Equal(2, warlord.state);
        Assert.True(mapEngine.Instance.getPuzzle(4));
    }

    // The scenes around story battles give the player back the pad: map 6's boss (event 267) after
    // the won fight, as the battle's return runs it (state 1); the rival's trigger on map 3 met
    // again once its fight is set up (state 2), which only repeats the lines.
    [Fact]
    public void StoryScenesAroundBattlesLetThePlayerMoveAgain()
    {
        NewGame(6, 60);
        NPC boss = Array.Find(GameObject.FindGameObjectsWithTag("NPC"), o => o.GetComponent<NPC>()?.ID == 267).GetComponent<NPC>();
        boss.state++;
        boss.interact();
        for (int i = 0; i < 40 && !GM.player.abletoMove; i++) { if (GM.textDisplay) Pad.Press("A"); else Run(0.5f); }
        Assert.True(mapEngine.Instance.getPuzzle(6));
        Assert.True(GM.player.abletoMove);

        NewGame(3, 1);
        mapEngine.Instance.getNPC(0).GetComponent<NPC>().state = 2;
        GM.player.warpPlayer(69, 14);
        GM.player.CameraPositionSetter(true);
        Pad.Press("UP");
        Assert.False(GM.player.abletoMove);
        for (int i = 0; i < 10 && GM.textDisplay; i++) Pad.Press("A");
        Run(1f);
        Assert.False(GM.inBattle);
        Assert.True(GM.player.abletoMove);
        Assert.Empty(EngineLoop.Errors);
    }

    // The rival's battle on the first map, lost, is no game over: event 278 heals the hero and opens the way on.
    [Fact]
    public void TheRivalsBattleLostGoesOnInItsScene()
    {
        NewGame(3, 1);
        GM.player.warpPlayer(69, 14);
        Pad.Press("UP");
        for (int i = 0; i < 20 && !GM.inBattle; i++) { if (GM.textDisplay) Pad.Press("A"); else Run(0.5f); }
        Lead.stats["HP"] = 1;
        bool statsShown = false;
        Assert.True(FightToTheEnd(ref statsShown));
        for (int i = 0; i < 60 && !(mapEngine.Instance.getPuzzle(0) && GM.player.abletoMove); i++) { if (GM.textDisplay) Pad.Press("A"); else Run(0.5f); }
        Assert.True(mapEngine.Instance.getPuzzle(0));
        Assert.Equal(3, mapEngine.Instance.CURRENTMAP);
        Assert.Equal(Lead.stats["MAX HP"], Lead.stats["HP"]);
        Assert.Empty(EngineLoop.Errors);
    }

    // The commands act by priority, then speed: a slow attacker acts after the enemy, a defender first.
    [Fact]
    public void TurnOrderIsPriorityThenSpeed()
    {
        NewGame(3, 1);
        StartBattle(12);
        GM.cpuTeam[0].stats["SPEED"] = Lead.stats["SPEED"] + 10;
        Pad.Press("A");
        Pad.Press("A");
        Pad.Press("A");
        Assert.Equal(battleEngine.BATTLESTATE.TURN, Engine.currentState);
        Assert.True(Engine.COMMANDS[0].cpuSide);
        Assert.Equal(commandType.ATTACK, Engine.COMMANDS[1].type);
        Assert.False(Engine.COMMANDS[1].cpuSide);
        RunUntil(() => Engine.currentState == battleEngine.BATTLESTATE.DECISION || !GM.inBattle, 30);
        Lead.stats["HP"] = Lead.stats["MAX HP"];
        Pad.Press("A");
        Pad.Press("DOWN");
        Pad.Press("DOWN");
        Pad.Press("A");
        Assert.Equal(commandType.DEFEND, Engine.COMMANDS[0].type);
        Assert.True(Engine.COMMANDS[1].cpuSide);
    }

    [Fact]
    public void DamageComesFromLevelAndStatsAndDefendHalvesIt()
    {
        NewGame(3, 10);
        monster a = monster.Clone(Lead), d = monster.Clone(Lead);
        a.stats["ATT"] = 20;
        d.stats["DEF"] = 10;
        Assert.Equal(14, Engine.damageCalc(a, d, 50, false));
        a.buff["ATT"] = 20;
        Assert.Equal(26, Engine.damageCalc(a, d, 50, false));
        d.softStatus[sftStatus.DEFENDING] = 1;
        Assert.Equal(13, Engine.damageCalc(a, d, 50, false));
    }

    [Fact]
    public void HitsFollowAccuracyAndEvasion()
    {
        NewGame(3, 1);
        monster a = monster.Clone(Lead), d = monster.Clone(Lead);
        int hits = 0;
        for (int i = 0; i < 1000; i++) if (Engine.hitRoll(a, d, 75)) hits++;
        Assert.InRange(hits, 700, 800);
        d.buff["EVA"] = 100;
        for (int i = 0; i < 100; i++) Assert.False(Engine.hitRoll(a, d, 95));
        Assert.True(Engine.hitRoll(a, d, -1));
    }

    // Running from a wild battle returns to the map; a story battle cannot be escaped.
    [Fact]
    public void RunEscapesWildBattlesOnly()
    {
        NewGame(3, 1);
        StartBattle(12);
        Lead.stats["SPEED"] = 100000;
        Pad.Press("DOWN");
        Pad.Press("A");
        Assert.True(Engine.RUNNING);
        RunUntil(() => GM.gameState == GAMESTATE.MAP && GM.player.abletoMove, 10);
        Assert.Equal(0, GM.getMonsterCounter(12));

        GM.player.callBattle(26400);
        RunUntil(() => Engine.currentState == battleEngine.BATTLESTATE.DECISION, 20);
        Pad.Press("DOWN");
        Pad.Press("A");
        RunUntil(() => !Engine.RUNNING, 10);
        Assert.True(GM.inBattle);
        Assert.Equal(battleEngine.BATTLESTATE.TURN, Engine.currentState);
    }

    // Three foes, the first one out: its sprite fades away and the two others close up on the slots
    // of a two-monster row (x 736 and 800), in order.
    [Fact]
    public void TheOtherFoesSpritesCloseUpWhenOneIsOut()
    {
        NewGame(3, 30);
        StartBattle(12);
        for (int i = 0; i < 2; i++) { GM.insertMonster(12, 5); Engine.textureMNG.setSprite(); }
        Engine.StartCoroutine(Engine.applyDamage(GM.cpuTeam[0], 9999, false));
        RunUntil(() => GameObject.FindGameObjectsWithTag("MONSTER").Length == 2, 5);
        Engine.textureMNG.StartCoroutine(Engine.textureMNG.rearrangeSprites());
        Run(1f);
        GameObject[] sprites = GameObject.FindGameObjectsWithTag("MONSTER");
        Assert.Equal(new Vector3(736, 400, 0), sprites[0].transform.position);
        Assert.Equal(new Vector3(800, 400, 0), sprites[1].transform.position);
    }
}
