using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Plays a level built by the example's scene builder, as the start does, with the log captured.
/// </summary>
public abstract class LevelTest
{
    protected LevelScene scene;
    readonly StringWriter log = new StringWriter();

    protected TransformManager Manager => scene.transformManager;
    protected string Log => log.ToString();

    /// <summary>Builds the level and runs its first frame.</summary>
    protected void Play(int level = 3, bool startWithVehicle = true, int player = 0)
    {
        PlayerPrefs.SetInt("ActivePlayerNo", player);
        scene = LevelScene.Build(level, startWithVehicle);
        Console.SetOut(log);
        Engine.Run(0.02f);
    }

    protected void Okay() => scene.intro.OnOkayCick();

    protected static void Tap(string button)
    {
        CrossPlatformInputManager.SetButtonDown(button);
        Engine.Run(0.04f);
    }

    protected static void Enter(Component target, GameObject other) =>
        target.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
}
