using System.Linq;
using UnityEngine;
using Xunit;

// The pause menu through the game's own classes: START on a map opens it, the pad moves through it.
public class PauseMenuTests
{
    static GameManager GM => GameManager.Instance;

    // ITEMS, the item tab, the potion, USE, YES: the potion heals 30 HP and is used up.
    [Fact]
    public void APotionUsedFromThePauseMenuHeals()
    {
        OnMap.Start(3);
        GM.addItem(1);
        GM.addItem(1);
        GM.player.team[0].stats["HP"] = 5;

        foreach (string b in new[] { "START", "DOWN", "A", "RIGHT", "A", "A", "A" }) {
            Pad.Press(b);
            EngineLoop.Run(1f);
        }
        Assert.Contains("YOUR HP WAS RESTORED.", EngineLoop.ScreenText());
        Assert.Equal(35, GM.player.team[0].stats["HP"]);
        Assert.Single(GM.player.getItemBag(), i => i.ID == 1);
        Assert.Empty(EngineLoop.Errors);
    }

    // ITEMS opens on the key tab: A there with no keys held does nothing.
    [Fact]
    public void ConfirmOnAnEmptyKeyTabDoesNothing()
    {
        OnMap.Start(3);
        foreach (string b in new[] { "START", "DOWN", "A", "A" }) Pad.Press(b);
        Assert.Equal(GAMEMENUSTATE.ITEM, battleEngine.Instance.textureMNG.mainMenu.menuState);
        Assert.Empty(EngineLoop.Errors);
    }
}
