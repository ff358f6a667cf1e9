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

    // EQUIP, the weapon slot, a list of eight scrolled one row: the description names the highlighted
    // seventh weapon.
    [Fact]
    public void TheScrolledEquipListDescribesTheHighlightedWeapon()
    {
        OnMap.Start(3);
        foreach (int id in new[] { 0, 5, 6, 7, 8, 9, 12, 19 }) GM.addGear(id);
        foreach (string b in new[] { "START", "DOWN", "DOWN", "A", "DOWN", "A", "DOWN", "DOWN", "DOWN", "DOWN", "DOWN", "DOWN" })
            Pad.Press(b);
        Weapon seventh = GM.filteredEquipBag[6];
        Assert.Equal(1, battleEngine.Instance.textureMNG.SelectY);
        Assert.Contains(seventh.nameOne() + " " + seventh.nameTwo() + ":", EngineLoop.ScreenText());
    }
}
