using System;
using System.IO;
using UnityEngine;
using Xunit;

// The maps through the game's own classes: the host's scene, a map built as a new game or a load
// builds it, the player moved by pad presses through Input_Manager, frames run with simulated time.
public class MapTests
{
    static mapEngine Map => mapEngine.Instance;
    static GameManager GM => GameManager.Instance;
    static PlayerManager Player => GM.player;

    static (int row, int col) Cell => (-Player.ppy, Player.ppx);

    // Presses the button, then lets a portal's fade and rebuild finish.
    static void Step(string button)
    {
        Pad.Press(button);
        for (int i = 0; i < 100 && (Map.WARPING || Map.WARP); i++) EngineLoop.Run(0.1f);
        EngineLoop.Run(0.2f);
    }

    [Fact]
    public void TheTownsNorthExitLeadsIntoTheForestAndBack()
    {
        // The camp stands above the start point, so the walk goes up column 15.
        OnMap.Start(2);
        Assert.Equal((14, 14), Cell);
        Step("RIGHT");
        Assert.Equal((14, 15), Cell);
        for (int row = 13; row >= 0; row--) {
            Step("UP");
            Assert.Equal((row, 15), Cell);
        }
        Step("UP");
        Assert.Equal(3, Map.CURRENTMAP);
        Assert.Equal((31, 15), Cell);
        Assert.Equal(new Vector3(15 * 16, -31 * 16 + 4, 0), Player.transform.position);
        Step("DOWN");
        Assert.Equal(2, Map.CURRENTMAP);
        Assert.Equal((0, 15), Cell);
        Assert.Empty(EngineLoop.Errors);
    }

    // Ground is walkable; the empty last column, a character and a tile the player reads from below
    // stop the step.
    [Fact]
    public void OnlyGroundAndPassableObjectsCanBeEntered()
    {
        OnMap.Start(2);
        Player.warpPlayer(10, 47);
        Step("RIGHT");
        Assert.Equal((10, 48), Cell);
        Step("RIGHT");
        Assert.Equal((10, 48), Cell);
        Player.warpPlayer(16, 2);
        Step("DOWN");
        Assert.Equal((16, 2), Cell);
        Player.warpPlayer(10, 33);
        Step("UP");
        Assert.Equal((10, 33), Cell);
    }

    // An NPC that an event puts on a cell with transportNPC (its row given positive) stands on that
    // cell, and a walk from it frees that cell and takes the next.
    [Fact]
    public void AnNPCPutOnACellStandsThereAndWalksOnFromIt()
    {
        OnMap.Start(2);
        NPC npc = Map.getNPC(0).GetComponent<NPC>();
        npc.transportNPC(10, 16);
        Assert.Equal(new Vector3(16 * 16, -10 * 16, 0), npc.transform.position);
        npc.moveLEFT();
        OnMap.RunUntil(() => !npc.MOVING, 3);
        Assert.Equal(new Vector3(15 * 16, -10 * 16, 0), npc.transform.position);
        Assert.Equal(0, Map.coordinateCheck(1, "", 10, 16));
        Assert.Equal(npc.ID, Map.coordinateCheck(1, "", 10, 15));
    }

    // Each house door of the town leads to its room and the room's door back out.
    [Fact]
    public void EachTownDoorLeadsToItsRoomAndBack()
    {
        OnMap.Start(2);
        foreach (var (door, room) in new[] { ((5, 23), (15, 34)), ((20, 24), (31, 37)), ((4, 26), (7, 34)), ((20, 5), (23, 34)) }) {
            Player.warpPlayer(door.Item1, door.Item2);
            Step("UP");
            Assert.Equal(room, Cell);
            Assert.True(Map.indoors);
            Step("DOWN");
            Assert.Equal(door, Cell);
            Assert.False(Map.indoors);
        }
    }

    // The smithy's door opens the smithy, and the shop's door the shop once the tower's flag is set.
    [Fact]
    public void TheSmithyAndShopDoorsOpenThem()
    {
        OnMap.Start(2);
        Player.warpPlayer(12, 3);
        Step("UP");
        EngineLoop.Run(2f);
        Assert.Equal(GAMESTATE.BLACKSMITH, GM.gameState);
        Assert.Empty(EngineLoop.Errors);

        OnMap.Start(2);
        Map.getPuzzleArray(5)[2] = true;
        Player.warpPlayer(30, 17);
        Step("UP");
        EngineLoop.Run(2f);
        Assert.Equal(GAMESTATE.SHOP, GM.gameState);
        Assert.Empty(EngineLoop.Errors);
    }

    // A chest that map 9 places opens when faced from above; its flag is kept in the save, at the
    // full length the map uses, and the chest is built open after the load.
    [Fact]
    public void AnOpenedChestStaysOpenAcrossSaveAndLoad()
    {
        string folder = OnMap.Start(9);
        Player.warpPlayer(1, 25);
        Step("RIGHT");
        Player.setDirection(2);
        Pad.Press("A");
        EngineLoop.Run(1f);
        Assert.True(Map.getPuzzleArray(9)[0]);
        Assert.Equal(1, Map.getNPC(0).GetComponent<NPC>().state);
        GM.SaveData();

        Game.Start(folder);
        GM.PRETITLE = false;
        EngineLoop.Run(0.5f);
        Assert.False(Map.getPuzzleArray(9)[0]);
        GM.Load();
        Assert.Equal(4, Map.getPuzzleArray(9).Length);
        Assert.True(Map.getPuzzleArray(9)[0]);
        Map.CURRENTMAP = 9;
        Map.buildMap();
        Assert.Equal(1, Map.getNPC(0).GetComponent<NPC>().state);
        Assert.Empty(EngineLoop.Errors);
    }

    // A step down forced by an event moves the sprite to the new tile, as the other directions do.
    [Fact]
    public void AForcedStepDownMovesTheSprite()
    {
        OnMap.Start(2);
        Input_Manager.Instance.gmPlayerMove(1);
        EngineLoop.Run(1f);
        Assert.Equal((15, 14), Cell);
        Assert.Equal(new Vector3(14 * 16, -15 * 16 + 4, 0), Player.transform.position);
    }

    // The sign beside the forest's start point, read from below with A, stays on screen after A is
    // lifted, until A is pressed again.
    [Fact]
    public void ASignStaysUntilANewPressOfA()
    {
        OnMap.Start(3);
        Player.warpPlayer(93, 3);
        Player.setDirection(1);
        Pad.Press("A");
        EngineLoop.Run(1f);
        Assert.Contains(GM.TEXTDB.getText(488), EngineLoop.ScreenText());
        Pad.Press("A");
        Assert.DoesNotContain(GM.TEXTDB.getText(488), EngineLoop.ScreenText());
        Assert.False(GM.textDisplay);
    }
}
