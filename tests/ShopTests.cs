using UnityEngine;
using Xunit;

// The shop through the game's own classes: its door on the town map, then the pad.
public class ShopTests
{
    static GameManager GM => GameManager.Instance;

    // BUY, the first ware, YES: the antidote costs 3 gold and goes into the bag.
    [Fact]
    public void BuyingAnAntidoteTakesItsPrice()
    {
        OnMap.Start(2);
        mapEngine.Instance.getPuzzleArray(5)[2] = true;
        GM.player.money = 10;
        GM.player.warpPlayer(30, 17);
        Pad.Press("UP");
        EngineLoop.Run(3f);
        Assert.Equal(GAMESTATE.SHOP, GM.gameState);

        foreach (string b in new[] { "A", "A", "A", "A" }) {
            Pad.Press(b);
            EngineLoop.Run(1f);
        }
        Assert.Equal(7, GM.player.money);
        Assert.Contains(GM.player.getItemBag(), i => i.ID == 0);
        Assert.Empty(EngineLoop.Errors);
    }
}
