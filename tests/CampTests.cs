using UnityEngine;
using Xunit;

// Saving as a player does: A faced up at a camp heals and saves, and CONTINUE on the title brings
// the game back on that map.
public class CampTests
{
    static GameManager GM => GameManager.Instance;

    // The town's camp stands above its start point (14, 14); the continued game starts there again
    // with the HP the camp saved.
    [Fact]
    public void AGameSavedAtACampContinuesOnItsMapWithItsHP()
    {
        string folder = OnMap.Start(2);
        monster lead = GM.player.team[0];
        lead.stats["HP"] = 1;
        Pad.Press("UP");
        Pad.Press("A");
        Assert.Contains(GM.TEXTDB.getText(426), EngineLoop.ScreenText());
        EngineLoop.Run(3f);
        int saved = lead.stats["HP"];
        Assert.Equal(lead.stats["MAX HP"], saved);

        Game.Start(folder);
        EngineLoop.Run(5f);
        Pad.Press("A");
        EngineLoop.Run(3f);
        Pad.Press("A");
        Pad.Press("A");
        Assert.Equal(GAMESTATE.MAP, GM.gameState);
        Assert.Equal(2, mapEngine.Instance.CURRENTMAP);
        Assert.Equal(saved, GM.player.team[0].stats["HP"]);
        Assert.Empty(EngineLoop.Errors);
    }
}
