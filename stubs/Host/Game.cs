// Stands in for the Unity player: starts the scene of SceneBuilder and presses the on-screen pad.
using System;
using System.IO;
using UnityEngine;

public static class Game
{
    // Builds the scene with the game's files in dataFolder and runs frames until the scene is up
    // (past the rebuild that the first boot asks for when no options file exists).
    public static void Start(string dataFolder)
    {
        EngineLoop.Reset();
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = dataFolder;
        EngineLoop.SceneBuilder = SceneBuilder.Build;
        SceneBuilder.Build();
        EngineLoop.Frame();
        EngineLoop.Frame();
    }
}

// The on-screen pad: each button calls Input_Manager's handlers as its pointer events would.
public static class Pad
{
    public static readonly string[] Buttons = { "UP", "DOWN", "LEFT", "RIGHT", "A", "BACK", "START", "SELECT" };

    // Presses the button, holds it for one frame, releases it, then lets 0.3 s pass (A ignores a
    // new press for 0.25 s).
    public static void Press(string button)
    {
        var input = Input_Manager.Instance;
        switch (button) {
            case "UP": input.onPointerDown_UP(); EngineLoop.Frame(); input.onPointerUp_UP(); break;
            case "DOWN": input.onPointerDown_DOWN(); EngineLoop.Frame(); input.onPointerUp_DOWN(); break;
            case "LEFT": input.onPointerDown_LEFT(); EngineLoop.Frame(); input.onPointerUp_LEFT(); break;
            case "RIGHT": input.onPointerDown_RIGHT(); EngineLoop.Frame(); input.onPointerUp_Right(); break;
            case "A": input.onPointerDown_A(); EngineLoop.Frame(); input.onPointerUp_A(); break;
            case "BACK": input.RETURN(); break;
            case "START": input.START(); break;
            case "SELECT": input.SELECT(); break;
            default: throw new ArgumentException("no such button: " + button);
        }
        EngineLoop.Run(0.3f);
    }
}
