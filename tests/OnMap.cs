using System;
using System.IO;
using UnityEngine;

// The state a new or continued game has on a map: the host's scene with the game's files in a new
// folder (or the given one), the title background removed, the map built with the player at its
// start point, one monster of the given level in the team at full HP and MP.
static class OnMap
{
    public static string NewFolder() => Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));

    public static string Start(int map, int level = 5, string folder = null)
    {
        folder = folder ?? NewFolder();
        Game.Start(folder);
        GameManager GM = GameManager.Instance;
        GM.PRETITLE = false;
        EngineLoop.Run(0.5f);
        GM.insertMonster(100, level, false);
        mapEngine.Instance.destroyBG(0);
        mapEngine.Instance.CURRENTMAP = map;
        mapEngine.Instance.buildMap();
        GM.player.getStartingPoint();
        GM.player.updateStats();
        monster lead = GM.player.team[0];
        lead.stats["HP"] = lead.stats["MAX HP"];
        lead.stats["MP"] = lead.stats["MAX MP"];
        GM.gameState = GAMESTATE.MAP;
        GM.player.abletoMove = true;
        return folder;
    }

    // Runs frames in 0.1 s slices until done holds, for at most the given seconds, and asserts it.
    public static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) EngineLoop.Run(0.1f);
        Xunit.Assert.True(done());
    }
}
