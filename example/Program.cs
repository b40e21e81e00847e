// Does Unity's part for one level (its scene, the player loop, the player's taps and collisions)
// and plays it through as a player would.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        // Level from the first argument, else 1.
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        // As the player-select screen would.
        PlayerPrefs.SetInt("ActivePlayerNo", 1);
        var scene = LevelScene.Build(level, true);
        var vehicle = scene.transformManager.vehicles[1];

        // Allows 0.22 s per character of the briefing plus 0.1 s, so the text is fully typed
        // before Okay.
        Engine.Run(scene.intro.message.Length * 0.22f + 0.1f);
        Debug.Log("Briefing: " + scene.intro.T.text + ", Okay interactable: " + scene.intro.okay.interactable);
        scene.intro.OnOkayCick();

        if (level == 2)
        {
            Debug.Log("Player shown: " + vehicle.activeInHierarchy + "; holding release");
            scene.mainCanvas.RobotRelease();
            // 3 s for the release hold, then stealDuration for the steal, with 0.1 s of margin.
            Engine.Run(3 + RobotStealContoller.instance.stealDuration + 0.1f);
            scene.mainCanvas.LockRobotAgain();
            Debug.Log("Player shown: " + vehicle.activeInHierarchy);
        }

        for (int second = 0; second < 4; second++)
        {
            Debug.Log("Countdown: " + scene.countDown.countDown.text);
            Engine.Run(1);
        }

        // The press shows only in the first of the five frames that Tap runs.
        Tap("RCCShoot");
        scene.transformManager.DoTransform();
        Engine.Run(4);
        Debug.Log("Robot shown: " + scene.transformManager.robots[1].activeInHierarchy);
        Tap("RobotShoot");
        scene.transformManager.DoTransform();
        Engine.Run(3);
        Debug.Log("Vehicle shown: " + vehicle.activeInHierarchy);

        Debug.Log("Driving into the parking point");
        // Calls OnTriggerEnter on every script of the vehicle with the parking point's Collider;
        // the 3.5 s that follow outlast the 3 s gauge fill.
        vehicle.SendMessage("OnTriggerEnter", scene.parkingPoint.GetComponent<Collider>());
        Engine.Run(3.5f);
    }

    static void Tap(string button)
    {
        CrossPlatformInputManager.SetButtonDown(button);
        Engine.Run(0.1f);
    }
}
