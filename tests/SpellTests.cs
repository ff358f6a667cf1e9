using System;
using System.IO;
using UnityEngine;
using Xunit;

// Spells, battle items, statuses and perks through the game's own classes: the host's scene, battles
// started as the map starts them, the FIGHT menu driven by pad presses, frames run with simulated time.
public class SpellTests
{
    static battleEngine Engine => battleEngine.Instance;
    static GameManager GM => GameManager.Instance;
    static monster Lead => GM.player.team[0];
    static monster Foe => GM.cpuTeam[0];

    // A new game on the given map with the lead at the given level, class and skill points bought.
    static void NewGame(int map, int level, PlayerManager.CLASS playerClass, params int[] nodes)
    {
        OnMap.Start(map, level);
        GM.player.playerClass = playerClass;
        GM.player.skillPoints = nodes.Length;
        foreach (int node in nodes) GM.player.assignSkillPoint(node);
        Lead.stats["HP"] = Lead.stats["MAX HP"];
        Lead.stats["MP"] = Lead.stats["MAX MP"];
        UnityEngine.Random.InitState(11);
    }

    // A wild battle with the species, up to the first menu; a tough foe gets HP to spare and never dodges.
    static void StartBattle(int species, bool tough = false)
    {
        GM.player.callBattle(species);
        OnMap.RunUntil(() => Engine.currentState == battleEngine.BATTLESTATE.DECISION, 20);
        if (tough) {
            Foe.stats["MAX HP"] = Foe.stats["HP"] = 1000;
            Foe.buff["EVA"] = -100;
        }
    }

    static void Press(params string[] buttons)
    {
        foreach (string b in buttons) Pad.Press(b);
    }

    static void EndOfTurn()
    {
        OnMap.RunUntil(() => (Engine.currentState == battleEngine.BATTLESTATE.DECISION && !GM.textDisplay) || !GM.inBattle, 40);
    }

    // Wins wild battles by attacking until the lead knows the spell (a drop after a victory).
    static void WinSpell(int species, int spellID)
    {
        for (int battle = 0; battle < 12 && !Lead.getSpellSet().Exists(s => s.ID == spellID); battle++) {
            StartBattle(species);
            for (int round = 0; round < 40 && GM.inBattle; round++) {
                Lead.stats["HP"] = Lead.stats["MAX HP"];
                if (Engine.currentState == battleEngine.BATTLESTATE.DECISION && !GM.textDisplay) Press("A", "A", "A");
                else if (Engine.textureMNG.SHOWSTATS) Press("A");
                else EngineLoop.Run(0.5f);
            }
            OnMap.RunUntil(() => GM.player.abletoMove, 10);
        }
        Assert.Contains(Lead.getSpellSet(), s => s.ID == spellID);
    }

    // A mage with SPELL DROP RATE IS HIGHER and MANA COST IS REDUCED BY HALF wins THUNDER CLAW, then
    // casts it: half its 3 MP (rounded down) is paid and the damage is the attack rule's at power 65.
    [Fact]
    public void WonDamagingSpellIsCastAtTheHalvedCost()
    {
        NewGame(5, 20, PlayerManager.CLASS.MAGE, 0, 0);
        WinSpell(6, 5);
        Assert.True(Lead.getSpellCount() <= 3);
        Lead.stats["MP"] = 10;
        StartBattle(6, true);
        int expected = Engine.damageCalc(Lead, Foe, 65, false);
        Press("A", "DOWN", "A", "A");
        Assert.Equal(battleEngine.MENUSTATE.TARGET, Engine.menuSwitch);
        Press("A");
        EndOfTurn();
        Assert.Equal(9, Lead.stats["MP"]);
        Assert.Equal(1000 - expected, Foe.stats["HP"]);
    }

    // HEAL (won from WETBEARD) restores 40 HP, and the music its sound lowers comes back once that
    // sound ends; a SMALL POTION from the bag restores 30 and is used up. The foe sleeps through
    // both rounds, then wakes up.
    [Fact]
    public void HealingSpellAndPotionRestoreHPWhileTheFoeSleeps()
    {
        NewGame(5, 20, PlayerManager.CLASS.MAGE, 0);
        WinSpell(26, 24);
        StartBattle(12);
        Foe.hardStatus = status.ASLEEP;
        Foe.statusTimer = 2;
        Lead.stats["HP"] = 10;
        Lead.stats["MP"] = Lead.stats["MAX MP"];
        Press("A", "DOWN", "A");
        for (int i = 0; Lead.getSpell(i).ID != 24; i++) Press("DOWN");
        Press("A");
        EndOfTurn();
        Assert.Equal(50, Lead.stats["HP"]);
        EngineLoop.Run(1.5f);
        Assert.Equal(SoundEngine.Instance.music_volume / 100f, SoundEngine.Instance.GetComponents<AudioSource>()[0].volume, 2);
        Assert.Equal(status.ASLEEP, Foe.hardStatus);

        GM.addItem(1);
        Lead.stats["HP"] = 10;
        Press("A", "DOWN", "DOWN", "DOWN", "A", "A");
        EndOfTurn();
        Assert.Equal(40, Lead.stats["HP"]);
        Assert.Equal(0, GM.player.getItemCount());
        Assert.Equal(status.NONE, Foe.hardStatus);
    }

    // Poison takes an eighth of MAX HP at the end of each round, shows PSN on the HUD, and an ANTIDOTE cures it.
    [Fact]
    public void PoisonHurtsEachRoundUntilAnAntidoteCuresIt()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER);
        StartBattle(12);
        Foe.hardStatus = status.ASLEEP;
        Foe.statusTimer = 5;
        Lead.hardStatus = status.POISONED;
        int hp = Lead.stats["HP"];
        EngineLoop.Frame();
        Assert.Contains("PSN", EngineLoop.ScreenText());
        Press("A", "DOWN", "DOWN", "A");
        EndOfTurn();
        Assert.Equal(hp - Lead.stats["MAX HP"] / 8, Lead.stats["HP"]);

        GM.addItem(0);
        Press("A", "DOWN", "DOWN", "DOWN", "A", "A");
        EndOfTurn();
        Assert.Equal(status.NONE, Lead.hardStatus);
        Assert.Equal(hp - Lead.stats["MAX HP"] / 8, Lead.stats["HP"]);
        Assert.DoesNotContain("PSN", EngineLoop.ScreenText());
    }

    // ATTACK BECOMES A COMBO MOVE: the combo graphic shows, and each A pressed adds a hit of half power.
    [Fact]
    public void FighterComboAddsAHitForEachPress()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER, 0);
        StartBattle(12, true);
        Lead.stats["SPEED"] = 1000;
        int expected = Engine.damageCalc(Lead, Foe, 50, false) + 3 * Engine.damageCalc(Lead, Foe, 25, false);
        Press("A", "A", "A");
        OnMap.RunUntil(() => Engine.COMBOATTACK, 10);
        Press("A", "A", "A");
        EndOfTurn();
        Assert.Equal(1000 - expected, Foe.stats["HP"]);
    }

    // The spell list keeps its scroll back from a target: of six spells the sixth is picked, BACK and A
    // pick it again; BACK to the commands clears it for the item list. A second member with no spells
    // is refused the list, though the lead has spells.
    [Fact]
    public void TheSpellListKeepsItsScrollAndFollowsTheMemberChoosing()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER);
        Lead.assignSpellSet(new System.Collections.Generic.List<Move>());
        foreach (int id in new[] { 0, 3, 4, 5, 6, 8 }) Lead.addSpell(GM.getMove(id));
        Lead.stats["MP"] = 100;
        GM.insertMonster(1, 5, false);
        GM.player.team[1].assignSpellSet(new System.Collections.Generic.List<Move>());
        GM.addItem(1);
        StartBattle(12, true);
        Press("A", "DOWN", "A", "DOWN", "DOWN", "DOWN", "DOWN", "DOWN", "A", "BACK", "A");
        Assert.Equal(battleEngine.MENUSTATE.TARGET, Engine.menuSwitch);
        Assert.Equal(5, Engine.COMMANDS[0].move);
        Press("BACK", "BACK", "DOWN", "DOWN", "A");
        EngineLoop.Frame();
        Assert.Empty(EngineLoop.Errors);
        Press("A", "DOWN", "A");
        Assert.Equal(1, Engine.pickSwitch);
        Assert.Equal(battleEngine.MENUSTATE.FIGHT, Engine.menuSwitch);
        Assert.Empty(EngineLoop.Errors);
    }

    // After the lead's attack, a second member's spell list shows its own spell, not the lead's.
    [Fact]
    public void ASecondMembersSpellListShowsItsOwnSpells()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER);
        Lead.assignSpellSet(new System.Collections.Generic.List<Move> { GM.getMove(0) });
        GM.insertMonster(1, 5, false);
        GM.player.team[1].assignSpellSet(new System.Collections.Generic.List<Move> { GM.getMove(17) });
        StartBattle(12, true);
        Press("A", "A", "A", "DOWN", "A");
        Assert.Equal(1, Engine.pickSwitch);
        Assert.Equal(battleEngine.MENUSTATE.SPELLS, Engine.menuSwitch);
        Assert.Contains(GM.getMove(17).getName(), EngineLoop.ScreenText());
        Assert.DoesNotContain(GM.getMove(0).getName(), EngineLoop.ScreenText());
        Assert.Empty(EngineLoop.Errors);
    }

    // Five spells, the list scrolled one row: the MP preview costs the highlighted fifth spell.
    [Fact]
    public void TheScrolledSpellListPreviewsTheHighlightedSpellsCost()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER);
        StartBattle(12);
        Lead.getSpellSet().Clear();
        foreach (int id in new[] { 0, 3, 17, 21, 1 }) Lead.addSpell(GM.getMove(id));
        Lead.stats["MP"] = 30;
        Press("A", "DOWN", "A", "DOWN", "DOWN", "DOWN", "DOWN");
        Assert.Equal(1, Engine.textureMNG.SelectY);
        Assert.Contains("30>10", EngineLoop.ScreenText());
    }

    // Spell 18's animation (Shiva) cast by a foe keeps the spell and the red flash on screen for a
    // while, hit or dodged.
    [Fact]
    public void AFoesShivaAnimationFlashesRed()
    {
        NewGame(5, 20, PlayerManager.CLASS.FIGHTER);
        StartBattle(12);
        foreach (bool dodged in new[] { false, true }) {
            Engine.COMMANDS[0].cpuSide = true;
            Engine.moveHits = dodged;
            Engine.textureMNG.StartCoroutine(Engine.textureMNG.animateBattleSpell(18));
            EngineLoop.Run(0.2f);
            Assert.True(Engine.textureMNG.BATTLESPELLANIM);
            Assert.True(GM.player.battleCam.backgroundColor.r > 0.9f);
            OnMap.RunUntil(() => !Engine.textureMNG.BATTLESPELLANIM, 3);
        }
        Assert.Empty(EngineLoop.Errors);
    }
}
