using System.Linq;
using UnityEngine;
using Xunit;

// Chests through the game's own classes: NPC.openChest gives the reward of the player's screen.
public class ChestTests
{
    static GameManager GM => GameManager.Instance;
    static PlayerManager Player => GM.player;

    // Map 14's chest at (34,37), opened from the cell above it in screen (2,3), gives the Cyclone
    // Ring (item 36) and its spell.
    [Fact]
    public void AToolChestOpenedFromItsScreenGivesItsTool()
    {
        OnMap.Start(14);
        // Placed as a portal places the player, so the screen follows the cell.
        Player.warpPlayer(33, 37);
        Player.CameraPositionSetter(true);
        Player.setDirection(2);
        Pad.Press("A");
        EngineLoop.Run(1f);
        Assert.Contains(36, Player.getKeyItems().Select(item => item.ID));
        Assert.Equal(3, Player.equippedSpell);
        Assert.Empty(EngineLoop.Errors);
    }
}
