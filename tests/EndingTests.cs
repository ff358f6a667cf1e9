using UnityEngine;
using Xunit;

// The ending through the game's own classes: map 0's trigger starts the closing scene, its camp
// saves into the credits, and new game plus begins on the first map.
public class EndingTests
{
    static GameManager GM => GameManager.Instance;

    // Presses A while a text waits for it, else lets time pass, until done holds.
    static void PlayUntil(System.Func<bool> done, int steps)
    {
        for (int i = 0; i < steps && !done(); i++) {
            if (GM.textDisplay) Pad.Press("A");
            else EngineLoop.Run(1f);
        }
        Assert.True(done());
    }

    [Fact]
    public void TheEndingRollsTheCreditsAndStartsNewGamePlus()
    {
        OnMap.Start(0);
        GM.player.warpPlayer(8, 4);
        Pad.Press("UP");
        PlayUntil(() => mapEngine.Instance.coordinateCheck(0, "", 16, 7) == 34 && GM.player.abletoMove, 120);

        GM.player.warpPlayer(17, 7);
        GM.player.setDirection(1);
        Pad.Press("A");
        PlayUntil(() => GM.gameState == GAMESTATE.GAMEOVER, 60);
        PlayUntil(() => mapEngine.Instance.CURRENTMAP == 3 && GM.gameState == GAMESTATE.MAP && GM.player.abletoMove, 300);
        Assert.Single(GM.player.team);
        Assert.Equal(GM.player.team[0].stats["MAX HP"], GM.player.team[0].stats["HP"]);
        Assert.True(GM.checkItem(47));
        Assert.Empty(EngineLoop.Errors);
    }
}
