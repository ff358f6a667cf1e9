using System;
using System.IO;
using UnityEngine;
using Xunit;

// A random encounter through the game's own classes: a step on the forest draws a chasing monster,
// and its contact with the player (the stand-in's trigger check) starts the battle.
public class EncounterTests
{
    static GameManager GM => GameManager.Instance;

    [Fact]
    public void AChasingMonsterThatReachesThePlayerStartsABattle()
    {
        OnMap.Start(3);
        GM.player.warpPlayer(50, 14);
        UnityEngine.Random.InitState(7);
        GM.player.monsterappear = 1;

        Pad.Press("UP");
        GameObject[] monsters = GameObject.FindGameObjectsWithTag("FERAL");
        Assert.Single(monsters);
        // It appears on another cell (the player's object stands 4 units above its own) and the
        // player stays put, so only the chase can bring the two together.
        Vector3 start = monsters[0].transform.position, player = GM.player.transform.position;
        Assert.True(Math.Abs(start.x - player.x) + Math.Abs(start.y - player.y + GM.player.offset) >= 16);
        // The forest's first monster comes with a message; the chase waits until it is read.
        while (GM.textDisplay) Pad.Press("A");
        OnMap.RunUntil(() => GM.gameState == GAMESTATE.BATTLE, 20);

        Assert.False(monsters[0]);
        Assert.Equal(player, GM.player.transform.position);
        Assert.Empty(EngineLoop.Errors);
    }
}
