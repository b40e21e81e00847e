// Unity's part for one level: builds its objects in code, with every script on its object and its
// fields wired, the way the level's scene file would.
using System.Linq;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelScene
{
    /// <summary>
    /// Sizes both the level descriptions and the spawn points, so levels 1 to 13 each have an entry
    /// at index level - 1.
    /// </summary>
    public const int Levels = 13;
    /// <summary>
    /// Layer of every robot and vehicle, and also the layer the enemy hitbox is told to hit, so the
    /// two agree.
    /// </summary>
    public const int PlayerLayer = 8;

    public TransformManager transformManager;
    public AutoType intro;
    public CountDownManager countDown;
    public ActiveRaceFinishPoint finishActivator;
    public OFFONIndicators indicators;
    public RaceManager race;
    public GameObject parkingPoint;
    public ChaserHitDamage chaser;
    public AIHitBoxDamage hitbox;
    public RCCPlayerHealthManager healthBar;
    public MainCanvasController mainCanvas;
    public RotateAroundPivot orbit;
    public GameObject audioSources;

    public static LevelScene Build(int level, bool startWithVehicle)
    {
        // Drops the previous build's objects, coroutines, Invokes and tweens, so FindObjectOfType
        // and the player loop see only this level.
        Engine.Reset();
        // A fresh GameManager also puts PlayerHealth back at 300; CurrentLevel counts from 1.
        GameManager.Instance = new GameManager { CurrentLevel = level };
        var scene = new LevelScene();

        var controller = Make("Game Controller");
        // Level 3 gets "Level 3: race, then park.", the 25-character text that the briefing test
        // waits for.
        controller.AddComponent<GSF_GameController>().Levels = Enumerable.Range(1, Levels)
            .Select(n => new GSF_GameController.Level { currentLevelDescription = "Level " + n + ": race, then park." }).ToArray();
        var spawn = controller.AddComponent<PlayerSpawnManager>();
        spawn.playerPositions = new Transform[Levels];
        for (int n = 0; n < Levels; n++)
        {
            spawn.playerPositions[n] = Make("Spawn Point " + (n + 1)).transform;
            // Spawn point n sits at x = 10n, so level 3 uses index 2, at (20, 0, 5).
            spawn.playerPositions[n].position = new Vector3(10 * n, 0, 5);
        }
        // The controller is active, so HealthManager's Awake sets its static instance right here.
        controller.AddComponent<HealthManager>();
        scene.audioSources = Make("All Audio Sources");

        // TransformManager shows the canvas of the starting form.
        var robotCanvas = Make("Robot Canvas", null, false).AddComponent<CanvasGroup>();
        robotCanvas.gameObject.AddComponent<RobotShoot>();
        var vehicleCanvas = Make("Vehicle Canvas", null, false).AddComponent<CanvasGroup>();
        vehicleCanvas.gameObject.AddComponent<RCCShoot>();
        // The bar gets its fill before it is switched on, but it stays inactive in the hierarchy
        // under the hidden vehicle canvas, so RCCPlayerHealthManager wakes only when that canvas
        // is shown, with FG already set.
        var bar = Make("Health Bar", vehicleCanvas.transform, false);
        scene.healthBar = bar.AddComponent<RCCPlayerHealthManager>();
        scene.healthBar.FG = Fill("Health Fill", bar.transform, true);
        bar.SetActive(true);

        scene.parkingPoint = Make("Parking Point");
        // The example hands this Collider to a vehicle's OnTriggerEnter when it drives in.
        scene.parkingPoint.tag = "ParkingPoint";
        scene.parkingPoint.AddComponent<Collider>();
        // One top-level gauge, starting empty, shared by both vehicles' CollisionManager.
        var gauge = Fill("Parking Gauge", null, true);

        // Index i is the player number from ActivePlayerNo; the example sets 1 and watches index
        // 1. Every form starts inactive.
        var robots = new GameObject[2];
        var vehicles = new GameObject[2];
        var models = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            robots[i] = Player("Robot " + i);
            robots[i].AddComponent<PlayerController>();
            vehicles[i] = Player("Vehicle " + i);
            vehicles[i].AddComponent<Rigidbody>();
            vehicles[i].AddComponent<CollisionManager>().parkingPoint = gauge;
            models[i] = Make("Transform Animation " + i, null, false);
            models[i].AddComponent<Animator>();
            var play = models[i].AddComponent<Play_Animation>();
            // These are the robot's and the vehicle's own Animators from Player, not the model's
            // Animator added above, so Player must run first.
            play.CarAnimator = vehicles[i].GetComponent<Animator>();
            play.RobotAnim = robots[i].GetComponent<Animator>();
        }

        var managers = Make("Transform Manager");
        // Both scripts go on one active object, so any Awake they have runs before the fields
        // below are set; Start, in the first frame, sees them all.
        var tm = scene.transformManager = managers.AddComponent<TransformManager>();
        var tf = tm.transformation = managers.AddComponent<Transformation>();
        tm.robots = robots;
        tm.vehicles = vehicles;
        tf.TransformAnimation = models;
        tm.isStartWithVehicle = startWithVehicle;
        tm.RobotCanvas = tf.RobotCanvas = robotCanvas;
        tm.RCCCanvas = tf.RCCCanvas = vehicleCanvas;
        tm.RobotCamera = tf.MainCamera = Make("Robot Camera", null, false);
        tm.RccCamera = tf.VehicleCam = Make("Vehicle Camera", null, false);
        tf.ActionCam = Make("Action Camera", null, false);
        tm.ITSSpawner = Make("Traffic Spawner");
        tm.ToCar = Make("To Car Button");
        tm.ToRobot = Make("To Robot Button");

        var main = Make("Main Canvas");
        var mc = scene.mainCanvas = main.AddComponent<MainCanvasController>();
        // The release controls start hidden, while the repair panel is shown with its fill and
        // button hidden.
        mc.robotLabControll = Make("Lab Control", main.transform, false);
        mc.robotReleaseFG = Fill("Release Fill", mc.robotLabControll.transform, true);
        mc.RobotReleasedBtn = Make("Release Button", mc.robotLabControll.transform).AddComponent<Button>();
        var repair = Make("Repair Panel", main.transform);
        mc.repairRobotFGs = Fill("Repair Fill", repair.transform, false);
        mc.RepairRobotBtn = Make("Repair Button", repair.transform, false).AddComponent<Button>();
        mc.RobotControll = Make("Robot Controls", main.transform, false);
        mc.RobotStealCover = Make("Steal Cover");
        mc.labRebot = Make("Lab Robot");
        // Disabled, so that enabled turning true shows that the animation has been played, as
        // RobotStealContoller does for the steal.
        mc.labRebot.AddComponent<Animator>().enabled = false;
        var steal = Make("Robot Steal");
        steal.AddComponent<Animator>().enabled = false;
        // Its Awake runs here and sets RobotStealContoller.instance, which the example reads for
        // stealDuration.
        steal.AddComponent<RobotStealContoller>();

        // Wired while inactive, then activated, so AutoType wakes with T and okay already set.
        var intro = Make("Intro", null, false);
        scene.intro = intro.AddComponent<AutoType>();
        scene.intro.T = Make("Briefing", intro.transform).AddComponent<Text>();
        scene.intro.okay = Make("Okay", intro.transform).AddComponent<Button>();
        scene.intro.okay.interactable = false;
        intro.SetActive(true);

        var panel = Make("Countdown Panel");
        scene.countDown = panel.AddComponent<CountDownManager>();
        scene.countDown.countDown = Make("Countdown", panel.transform).AddComponent<Text>();
        scene.countDown.racer1 = Racer("Racer 1", "RacerCar1");
        scene.countDown.racer2 = Racer("Racer 2", "RacerCar2");
        var finish = Make("Finish Line", null, false);
        scene.race = finish.AddComponent<RaceManager>();
        // The player plus the two racers.
        scene.race.totalRacePlayer = 3;
        scene.finishActivator = Make("Finish Activator").AddComponent<ActiveRaceFinishPoint>();
        scene.finishActivator.raceFinishPoint = finish;
        scene.indicators = Make("Indicators").AddComponent<OFFONIndicators>();
        scene.indicators.offthese = new[] { Make("Indicator 1") };
        scene.indicators.onthese = new[] { Make("Indicator 2", null, false) };

        scene.chaser = Make("Chaser").AddComponent<ChaserHitDamage>();
        // Four rams of 25 take the 100 health to zero.
        scene.chaser.health = 100;
        scene.chaser.damageAmount = 25;
        scene.chaser.chaserHealth = Make("Chaser Health").AddComponent<Image>();
        var enemy = Make("Enemy");
        enemy.AddComponent<BaseBehaviour>().playerHealth = scene.healthBar;
        // Same order as the intro: made inactive, wired, then activated. 50 damage takes the
        // player's 300 down to 250.
        var hitbox = Make("Enemy Hitbox", enemy.transform, false);
        scene.hitbox = hitbox.AddComponent<AIHitBoxDamage>();
        scene.hitbox.Type = ColliderType.Hand;
        scene.hitbox.TriggerEnter = new UnityEvent();
        scene.hitbox.DamageAmount = 50;
        scene.hitbox.LayerNumber = PlayerLayer;
        hitbox.SetActive(true);

        var satellite = Make("Satellite");
        // Five units from the Pivot, which stays at the origin.
        satellite.transform.position = new Vector3(5, 0, 0);
        satellite.AddComponent<ActiveDeactive>();
        scene.orbit = satellite.AddComponent<RotateAroundPivot>();
        scene.orbit.target = Make("Pivot").transform;
        return scene;
    }

    /// <summary>
    /// The parent is set before SetActive, so activeInHierarchy already accounts for it.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static Image Fill(string name, Transform parent, bool active)
    {
        var image = Make(name, parent, active).AddComponent<Image>();
        image.fillAmount = 0;
        return image;
    }

    static GameObject Player(string name)
    {
        var go = Make(name, null, false);
        go.tag = "Player";
        go.layer = PlayerLayer;
        go.AddComponent<Collider>();
        go.AddComponent<Animator>();
        go.AddComponent<WeaponLauncher>();
        return go;
    }

    static GameObject Racer(string name, string tag)
    {
        var go = Make(name);
        go.tag = tag;
        go.AddComponent<Collider>();
        // Kinematic at the start; the countdown test expects GO to clear it.
        go.AddComponent<Rigidbody>().isKinematic = true;
        return go;
    }
}
