using System;
using System.IO;
using UnityEngine;
using Xunit;

// Values that the game writes under one name and must read back: the encounter switch, the dog
// across a save and a load, the animations option across a restart. (The intro skip and the rival
// name kept by START are met in HostTests.)
public class JoinTests
{
    static GameManager GM => GameManager.Instance;

    [Fact]
    public void RandomEncountersFollowTheEncounterSwitch()
    {
        OnMap.Start(3); // the forest, which has random encounters
        GM.player.warpPlayer(50, 14);
        GM.player.setEncounter(false);
        GM.player.monsterappear = 1;
        Pad.Press("UP");
        Pad.Press("DOWN");
        Assert.False(GM.player.MONSTEREVENT);

        GM.player.setEncounter(true);
        Pad.Press("UP");
        Assert.True(GM.player.MONSTEREVENT);
    }

    [Fact]
    public void TheDogIsKeptAcrossSaveAndLoad()
    {
        OnMap.Start(3); // the forest, which has random encounters
        GM.petdog = 3;
        GM.SaveData();
        GM.petdog = 0;
        GM.Load();
        Assert.Equal(3, GM.petdog);
    }

    [Fact]
    public void AnimationsOffIsKeptInTheOptionsFile()
    {
        string folder = OnMap.NewFolder();
        Game.Start(folder);
        EngineLoop.Run(1f);
        // Skip the intro, open the options, turn animations off on row 5, accept on row 8.
        foreach (string b in new[] { "A", "A", "DOWN", "A", "DOWN", "DOWN", "DOWN", "DOWN", "DOWN", "LEFT", "DOWN", "DOWN", "RIGHT", "A" }) {
            Pad.Press(b);
            if (b == "A" && GM.gameState == GAMESTATE.PRETITLE) EngineLoop.Run(3f);
        }
        Assert.True(GM.gameAnimationsOff);

        Game.Start(folder);
        Assert.True(GM.gameAnimationsOff);
    }
}
