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

    // How long a finger rests on the button: long enough for a turn and a step on the map, shorter
    // than a step (0.24 s), so one press walks one tile.
    public const float Tap = 0.1f;

    // Presses the button, holds it for Tap, releases it, then lets 0.3 s pass (A ignores a new
    // press for 0.25 s).
    public static void Press(string button)
    {
        var (down, up) = Of(button);
        down();
        if (up != null) {
            EngineLoop.Run(Tap);
            up();
        }
        EngineLoop.Run(0.3f);
    }

    // What the button does when pressed, and when the finger lifts; BACK, START and SELECT act on
    // the press alone (no up).
    public static (Action down, Action up) Of(string button)
    {
        var input = Input_Manager.Instance;
        switch (button) {
            case "UP": return (input.onPointerDown_UP, input.onPointerUp_UP);
            case "DOWN": return (input.onPointerDown_DOWN, input.onPointerUp_DOWN);
            case "LEFT": return (input.onPointerDown_LEFT, input.onPointerUp_LEFT);
            case "RIGHT": return (input.onPointerDown_RIGHT, input.onPointerUp_Right);
            case "A": return (input.onPointerDown_A, input.onPointerUp_A);
            case "BACK": return (input.RETURN, null);
            case "START": return (input.START, null);
            case "SELECT": return (input.SELECT, null);
            default: throw new ArgumentException("no such button: " + button);
        }
    }
}
