using System.Linq;
using UnityEngine;
using Xunit;

// Puzzles on the maps' layout through the game's own classes: a map built as a continued game
// builds it, the player put beside the puzzle, pad presses through Input_Manager, frames run.
public class PuzzleTests
{
    static mapEngine Map => mapEngine.Instance;
    static PlayerManager Player => GameManager.Instance.player;

    static (int row, int col) Cell => (-Player.ppy, Player.ppx);

    // Puts the player on the cell facing up, in that cell's screen.
    static void StandFacingUp(int row, int col)
    {
        Player.warpPlayer(row, col);
        Player.CameraPositionSetter(true);
        Player.setDirection(1);
    }

    // The IDs of the floor tiles that stand in the cell.
    static int[] TileIDs(int row, int col) => GameObject.FindGameObjectsWithTag("MAP")
        .Where(t => t.transform.position.Equals(new Vector3(col * 16, -row * 16))).Select(t => t.GetComponent<tileData>().ID).ToArray();

    // Map 26: the 302 at (7, 8) pushed up twice onto (5, 8) sets puzzle 0 and turns the stairs at
    // (2, 8) from tile 130 into tile 33, the only tile left there; the effects volume the pushes
    // lower comes back as it was.
    [Fact]
    public void TheBlockPushedOntoItsMarkOpensTheStairs()
    {
        OnMap.Start(26);
        SoundEngine.Instance.sound_volume = 10;
        Player.equippedSpell = 1;
        StandFacingUp(8, 8);
        Assert.Equal(130, Map.coordinateCheck(0, "", 2, 8));
        Pad.Press("UP");
        OnMap.RunUntil(() => Player.abletoMove, 3);
        Assert.False(Map.getPuzzleArray(26)[0]);
        Pad.Press("UP");
        OnMap.RunUntil(() => Player.abletoMove, 3);
        Assert.Equal(302, Map.coordinateCheck(1, "", 5, 8));
        Assert.True(Map.getPuzzleArray(26)[0]);
        Assert.Equal(33, Map.coordinateCheck(0, "", 2, 8));
        EngineLoop.Run(0.1f);
        Assert.Equal(new[] { 33 }, TileIDs(2, 8));
        Assert.Equal(10, SoundEngine.Instance.sound_volume);
        Assert.Empty(EngineLoop.Errors);
    }

    // The floor tiles a map's build swaps by its puzzles replace the tiles there: map 14's locks
    // (10, 37) and (21, 52) open with puzzles 4 and 5, map 16's (2, 15) with map 18's puzzle 10,
    // map 18's (50, 61) always and map 28's (11, 37) with puzzle 6.
    [Fact]
    public void AFloorTileSwappedOnBuildIsTheOnlyTileInItsCell()
    {
        foreach (var (map, puzzles, cells) in new[] {
            (14, new[] { (14, 4), (14, 5) }, new[] { (10, 37, 67), (21, 52, 67) }), (16, new[] { (18, 10) }, new[] { (2, 15, 70) }),
            (18, new (int, int)[0], new[] { (50, 61, 70) }), (28, new[] { (28, 6) }, new[] { (11, 37, 67) }) }) {
            OnMap.Start(map);
            Map.destroyMap();
            foreach (var (puzzleMap, puzzle) in puzzles) Map.getPuzzleArray(puzzleMap)[puzzle] = true;
            Map.buildMap();
            EngineLoop.Run(0.1f);
            foreach (var (row, col, tile) in cells) Assert.Equal(new[] { tile }, TileIDs(row, col));
            Assert.Empty(EngineLoop.Errors);
        }
    }

    // Map 28: a step from (20, 11) onto the ice at (19, 11) slides the player up over the ice to
    // (16, 11), the ground where it ends, and a step down from there slides back to (20, 11).
    [Theory]
    [InlineData("UP", 20, 16)]
    [InlineData("DOWN", 16, 20)]
    public void AStepOntoTheIceSlidesOnToWhereItEnds(string button, int from, int to)
    {
        OnMap.Start(28);
        StandFacingUp(from, 11);
        Assert.Equal(116, Map.coordinateCheck(0, "", 19, 11));
        Pad.Press(button);
        OnMap.RunUntil(() => Player.abletoMove && Cell == (to, 11), 3);
        EngineLoop.Run(0.5f);
        Assert.Equal((to, 11), Cell);
        Assert.Empty(EngineLoop.Errors);
    }
}
