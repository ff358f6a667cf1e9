using System;
using System.IO;
using UnityEngine;
using Xunit;

// The text table as the title screen and a battle draw it: the language row of the options switches the
// game's text from English to Spanish to Portuguese, and the title menu follows.
public class TextTests
{
    [Fact]
    public void TheLanguageRowOfTheOptionsSwitchesTheTitleText()
    {
        Game.Start(Path.Combine(Path.GetTempPath(), "texttests-" + Guid.NewGuid().ToString("N")));
        Pad.Press("A"); // any button skips the intro to the title
        EngineLoop.Run(3f);
        Assert.Contains("PRESS START", EngineLoop.ScreenText());
        Pad.Press("A");
        Assert.Contains("NEW GAME", EngineLoop.ScreenText());

        Pad.Press("DOWN"); // no save: 0 new game, 1 options
        Pad.Press("A");
        for (int row = 0; row < 6; row++) Pad.Press("DOWN");
        Pad.Press("RIGHT"); // language: ENG -> SPA
        Assert.Equal("SPA", GameManager.Instance.gameLanguage);
        Assert.Contains("OPCIONES", EngineLoop.ScreenText());
        Assert.Contains("ESPANOL", EngineLoop.ScreenText());
        Pad.Press("RIGHT"); // SPA -> BRA
        Assert.Contains("OPCOES", EngineLoop.ScreenText());
        Assert.Contains("PORTUGUES", EngineLoop.ScreenText());

        Pad.Press("DOWN"); // the bottom pair: 7 cancel, 8 accept
        Pad.Press("RIGHT");
        Pad.Press("A");
        Assert.Contains("NOVO JOGO", EngineLoop.ScreenText());
        Pad.Press("UP"); // the cursor comes back on the options entry
        Pad.Press("A");
        Assert.Contains("QUAL E O SEU NOME?", EngineLoop.ScreenText());
    }

    // A wild battle in Spanish: the battle engine's messages come from the text table too.
    [Fact]
    public void ABattleSpeaksTheGamesLanguage()
    {
        OnMap.Start(3, 30);
        GameManager gm = GameManager.Instance;
        gm.gameLanguage = "SPA";
        gm.player.callBattle(12);
        string seen = "";
        for (int i = 0; i < 200 && battleEngine.Instance.currentState != battleEngine.BATTLESTATE.DECISION; i++) {
            EngineLoop.Run(0.1f);
            seen += EngineLoop.ScreenText() + "\n";
        }
        // The battle's text box wraps the message after the name.
        Assert.Contains("UN " + gm.cpuTeam[0].name, seen);
        Assert.Contains("APARECE.", seen);
    }
}
