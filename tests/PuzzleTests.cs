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

    // Map 26: the 302 at (7, 8) pushed up twice onto (5, 8) sets puzzle 0 and turns the stairs at
    // (2, 8) from tile 130 into tile 33; the effects volume the pushes lower comes back as it was.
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
        Assert.Equal(10, SoundEngine.Instance.sound_volume);
        Assert.Empty(EngineLoop.Errors);
    }

    // Map 28: a step from (20, 11) onto the ice at (19, 11) slides the player up over the ice to
    // (16, 11), the ground where it ends.
    [Fact]
    public void AStepOntoTheIceSlidesOnToWhereItEnds()
    {
        OnMap.Start(28);
        StandFacingUp(20, 11);
        Assert.Equal(116, Map.coordinateCheck(0, "", 19, 11));
        Pad.Press("UP");
        OnMap.RunUntil(() => Player.abletoMove && Cell == (16, 11), 3);
        EngineLoop.Run(0.5f);
        Assert.Equal((16, 11), Cell);
        Assert.Empty(EngineLoop.Errors);
    }
}
