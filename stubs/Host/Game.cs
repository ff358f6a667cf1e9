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
        Down(button);
        if (Array.IndexOf(Held, button) >= 0) {
            EngineLoop.Run(Tap);
            Up(button);
        }
        EngineLoop.Run(0.3f);
    }

    // The buttons that stay down until the finger lifts; the others act on the press alone.
    public static readonly string[] Held = { "UP", "DOWN", "LEFT", "RIGHT", "A" };

    public static void Down(string button)
    {
        var input = Input_Manager.Instance;
        switch (button) {
            case "UP": input.onPointerDown_UP(); break;
            case "DOWN": input.onPointerDown_DOWN(); break;
            case "LEFT": input.onPointerDown_LEFT(); break;
            case "RIGHT": input.onPointerDown_RIGHT(); break;
            case "A": input.onPointerDown_A(); break;
            case "BACK": input.RETURN(); break;
            case "START": input.START(); break;
            case "SELECT": input.SELECT(); break;
            default: throw new ArgumentException("no such button: " + button);
        }
    }

    public static void Up(string button)
    {
        var input = Input_Manager.Instance;
        switch (button) {
            case "UP": input.onPointerUp_UP(); break;
            case "DOWN": input.onPointerUp_DOWN(); break;
            case "LEFT": input.onPointerUp_LEFT(); break;
            case "RIGHT": input.onPointerUp_Right(); break;
            case "A": input.onPointerUp_A(); break;
        }
    }
}
