using System.Linq;
using UnityEngine;
using Xunit;

// The blacksmith through the game's own classes: the smithy's door, the two picks as the smith
// menu stores them, the forge's question answered with A.
public class SmithTests
{
    static GameManager GM => GameManager.Instance;

    // A meteorite raises a forgeable piece by one level: the old piece and the meteorite go, the
    // piece comes back at level 2 (the Spiky Shield, item 14, is one of them).
    [Fact]
    public void AMeteoriteUpgradesTheSpikyShield()
    {
        OnMap.Start(2);
        GM.player.warpPlayer(12, 3);
        Pad.Press("UP");
        EngineLoop.Run(2f);
        Assert.Equal(GAMESTATE.BLACKSMITH, GM.gameState);
        for (int i = 0; i < 10 && GM.textDisplay; i++) Pad.Press("A");
        GM.addGear(4);
        GM.addItem(2);

        GM.smithSelect = 14;
        GM.itemOneLevel = 1;
        GM.smithSelect2 = 2;
        GM.forgeWeapons();
        EngineLoop.Run(2f);
        Pad.Press("A");
        for (int i = 0; i < 10 && GM.SMITHACTIVE; i++) {
            Pad.Press("A");
            EngineLoop.Run(1f);
        }

        var shields = GM.player.getWeaponBag().Where(w => w.ID == 4).ToList();
        Assert.Single(shields);
        Assert.Equal(2, shields[0].level);
        Assert.DoesNotContain(GM.player.getCraftBag(), i => i.ID == 2);
        Assert.Empty(EngineLoop.Errors);
    }
}
