using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start as a player meets it: the host's scene with no options or save file, the intro, the
// title menu, a new game through the naming screens and its intro, then walking on the first map.
public class HostTests
{
    static GameManager GM => GameManager.Instance;

    [Fact]
    public void ANewGameRunsFromTheIntroToWalkingOnTheFirstMap()
    {
        string folder = Path.Combine(Path.GetTempPath(), "hosttests-" + Guid.NewGuid().ToString("N"));
        Game.Start(folder);
        Assert.True(File.Exists(Path.Combine(folder, "optionsFile.dat")));
        EngineLoop.Run(5f);
        Assert.Equal(GAMESTATE.PRETITLE, GM.gameState);
        Assert.False(GM.textDisplay); // the intro's lines leave no text box open
        Assert.Contains(GameObject.FindGameObjectsWithTag("BACKGROUND"), g => g.name == "scene2(Clone)");

        Pad.Press("A");
        EngineLoop.Run(3f);
        Assert.Equal(GAMESTATE.TITLE_MENU, GM.gameState);
        Assert.Contains(GM.TEXTDB.getText(589), EngineLoop.ScreenText());
        Pad.Press("A");
        Pad.Press("A");
        Assert.Equal(GAMESTATE.CREATION, GM.gameState);

        foreach (string b in new[] { "A", "START", "START", "A", "RIGHT", "A", "START", "START" }) Pad.Press(b);
        Assert.Equal(GAMESTATE.INTRO, GM.gameState);
        Assert.Equal("B", GM.getRivalName());
        for (int i = 0; i < 60 && GM.gameState != GAMESTATE.MAP; i++) {
            Pad.Press("A");
            EngineLoop.Run(1f);
        }
        Assert.Equal(GAMESTATE.MAP, GM.gameState);
        Assert.Equal(3, mapEngine.Instance.CURRENTMAP);
        Assert.Equal("A", GM.player.getName());
        for (int i = 0; i < 10 && GM.textDisplay; i++) Pad.Press("A");
        Assert.True(GM.player.abletoMove);

        // The first map's start faces up: each press is one step north.
        int x = GM.player.ppx, y = GM.player.ppy;
        Pad.Press("UP");
        Pad.Press("UP");
        Assert.Equal((x, y + 2), (GM.player.ppx, GM.player.ppy));
        Assert.Empty(EngineLoop.Errors);
    }
}
