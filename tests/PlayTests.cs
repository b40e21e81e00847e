/*
 * Plays level 3, or level 2 where a test asks for it, through the example's scene builder, one
 * short scenario per test. Each test calls Play, which builds the level and runs one frame. It
 * then drives the scripts by direct calls, Enter, SendMessage and Tap, and moves time on with
 * Engine.Run in frames of 0.02 s. Assertions read activeInHierarchy, positions, fill amounts,
 * Animator state and the log that LevelTest captures. Engine and GameManager are static, so each
 * test starts clean only through the Engine.Reset and the new GameManager that Build performs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each thing the scripts do when a level is played.</summary>
public class PlayTests : LevelTest
{
    [Fact]
    public void Briefing_types_the_description_and_okay_resumes_the_game_and_its_sound()
    {
        Play();
        const string description = "Level 3: race, then park.";
        // The text has 25 characters, so 5.5 s, or 275 frames, at 0.22 s a character.
        Engine.Run(description.Length * 0.22f);
        Assert.Equal(description, scene.intro.T.text);
        Assert.True(scene.intro.okay.interactable);
        // LevelScene builds the audio sources active, so this checks that they were hidden while
        // the briefing shows.
        Assert.False(scene.audioSources.activeInHierarchy);
        Okay();
        Assert.Equal(1, Time.timeScale);
        Assert.True(scene.audioSources.activeInHierarchy);
    }

    [Fact]
    public void Vehicle_start_shows_the_player_numbers_vehicle_on_the_levels_spawn_point()
    {
        // Player 1 picks index 1 of each form array; level 3 picks spawn point index 2, at (20, 0,
        // 5).
        Play(level: 3, player: 1);
        Assert.True(Manager.vehicles[1].activeInHierarchy);
        Assert.False(Manager.vehicles[0].activeInHierarchy || Manager.robots[1].activeInHierarchy);
        Assert.Equal(new Vector3(20, 0, 5), Manager.vehicles[1].transform.position);
        Assert.True(Manager.RCCCanvas.gameObject.activeInHierarchy && Manager.RccCamera.activeInHierarchy);
        Assert.Equal((1f, 0f), (Manager.RCCCanvas.alpha, Manager.RobotCanvas.alpha));
        Assert.Same(Manager.vehicles[1], HealthManager.instance.vehicle);
        Assert.Same(Manager.robots[1], HealthManager.instance.robot);
        Assert.True(HealthManager.instance.iscar && !HealthManager.instance.isrobot);
        Assert.False(scene.mainCanvas.robotLabControll.activeInHierarchy);
    }

    [Fact]
    public void Transform_plays_the_animation_then_shows_the_other_form_where_the_first_stood()
    {
        Play();
        Okay();
        var model = Manager.transformation.TransformAnimation[0];
        // Moved before DoTransform, so that both the animation model and the robot can be checked
        // against (1, 2, 3).
        Manager.vehicles[0].transform.position = new Vector3(1, 2, 3);
        Manager.DoTransform();
        Assert.True(model.GetComponent<Animator>().GetBool("ToRobot"));
        Assert.Equal(new Vector3(1, 2, 3), model.transform.position);
        Assert.True(model.activeInHierarchy && Manager.transformation.ActionCam.activeInHierarchy);
        Assert.False(Manager.vehicles[0].activeInHierarchy || Manager.robots[0].activeInHierarchy);
        // 128 frames, by which the robot must be shown where the vehicle stood.
        Engine.Run(2.56f);
        Assert.True(Manager.robots[0].activeInHierarchy && Manager.RobotCamera.activeInHierarchy);
        Assert.Equal(new Vector3(1, 2, 3), Manager.robots[0].transform.position);
        Assert.True(Manager.RobotCanvas.interactable);
        Assert.False(Manager.RCCCanvas.gameObject.activeInHierarchy || model.activeInHierarchy);
        Manager.robots[0].transform.position = new Vector3(4, 0, 0);
        // One frame is enough for the traffic spawner to follow the robot to (4, 0, 0).
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(4, 0, 0), Manager.ITSSpawner.transform.position);

        Manager.DoTransform();
        Assert.True(model.GetComponent<Animator>().GetBool("ToCar"));
        Engine.Run(2.56f);
        Assert.True(Manager.vehicles[0].activeInHierarchy && Manager.RccCamera.activeInHierarchy);
        Assert.Equal(new Vector3(4, 0, 0), Manager.vehicles[0].transform.position);
        Assert.Equal((1f, 0f), (Manager.RCCCanvas.alpha, Manager.RobotCanvas.alpha));
        Assert.False(Manager.RobotCamera.activeInHierarchy);

        // The second DoTransform comes 1 s into the first, and the end state must still be the
        // robot, not the vehicle.
        Manager.DoTransform();
        Engine.Run(1);
        Manager.DoTransform();
        Engine.Run(3);
        Assert.True(Manager.robots[0].activeInHierarchy && Manager.RobotCamera.activeInHierarchy);
        Assert.False(Manager.vehicles[0].activeInHierarchy || Manager.RCCCanvas.gameObject.activeInHierarchy);
    }

    [Fact]
    public void Countdown_counts_to_go_frees_the_racers_and_then_hides()
    {
        Play();
        Okay();
        var label = scene.countDown.countDown;
        var racer = scene.countDown.racer2.GetComponent<Rigidbody>();
        // Counted from Okay: 0.9 s shows 3, 1.1 s shows 2, 2.1 s shows 1 and 3.1 s shows GO, so
        // each step lands near a whole second; 4.1 s hides the panel.
        Engine.Run(0.9f);
        Assert.Equal("3", label.text);
        Engine.Run(0.2f);
        Assert.Equal("2", label.text);
        Engine.Run(1);
        Assert.Equal("1", label.text);
        Assert.True(racer.isKinematic);
        Engine.Run(1);
        Assert.Equal("GO", label.text);
        Assert.False(racer.isKinematic || scene.countDown.racer1.GetComponent<Rigidbody>().isKinematic);
        Assert.True(scene.countDown.gameObject.activeInHierarchy);
        Engine.Run(1);
        Assert.False(scene.countDown.gameObject.activeInHierarchy);
    }

    [Fact]
    public void Race_markers_switch_on_the_finish_and_swap_indicators_for_racers_only()
    {
        Play();
        // The parking point is not a racer, so the finish stays hidden; a racer car switches it
        // on.
        Enter(scene.finishActivator, scene.parkingPoint);
        Assert.False(scene.race.gameObject.activeInHierarchy);
        Enter(scene.finishActivator, scene.countDown.racer2);
        Assert.True(scene.race.gameObject.activeInHierarchy);
        Enter(scene.indicators, Manager.vehicles[0]);
        Assert.False(scene.indicators.offthese[0].activeInHierarchy);
        Assert.True(scene.indicators.onthese[0].activeInHierarchy);
    }

    [Fact]
    public void Race_finish_lists_arrivals_and_a_rival_after_the_player_still_loses()
    {
        Play();
        // The player arrives first and completes the level; the rival that follows is logged as a
        // loss with reason 0.
        Enter(scene.race, Manager.vehicles[0]);
        Assert.Contains("Level 3 complete", Log);
        Assert.DoesNotContain("lost", Log);
        Enter(scene.race, scene.countDown.racer2);
        Assert.Contains("Level 3 lost, reason 0", Log);
        Assert.DoesNotContain("wins", Log);
        Enter(scene.race, scene.countDown.racer1);
        // Arrival tags are kept in order, and once all three of totalRacePlayer are in, the first
        // tag is named the winner.
        Assert.Equal(new[] { "Player", "RacerCar2", "RacerCar1" }, scene.race.tags);
        Assert.Contains("Player with Tag Player wins the Race", Log);
    }

    [Fact]
    public void Parking_fills_the_gauge_over_three_seconds_then_completes_the_task()
    {
        Play();
        Okay();
        var parking = Manager.vehicles[0].GetComponent<CollisionManager>();
        Enter(parking, scene.parkingPoint);
        Engine.Run(1.5f);
        // Half of the 3 s fill after 1.5 s, to two decimal places.
        Assert.Equal(0.5f, parking.parkingPoint.fillAmount, 2);
        Assert.DoesNotContain("complete", Log);
        // 3.1 s in all, past the 3 s fill.
        Engine.Run(1.6f);
        Assert.False(parking.parkingPoint.gameObject.activeInHierarchy);
        Assert.Contains("Level 3 complete", Log);
        // GameManager stores CurrentLevel + 1, so level 3 unlocks 4.
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void Chaser_loses_health_per_ram_and_completes_the_task_at_zero()
    {
        Play();
        var ram = new Collision { gameObject = Manager.vehicles[0] };
        scene.chaser.gameObject.SendMessage("OnCollisionEnter", ram);
        // One ram of 25 from 100 leaves 75, a fill of 0.75; the fourth ram reaches 0.
        Assert.Equal(0.75f, scene.chaser.chaserHealth.fillAmount);
        for (int i = 0; i < 2; i++) scene.chaser.gameObject.SendMessage("OnCollisionEnter", ram);
        Assert.DoesNotContain("complete", Log);
        scene.chaser.gameObject.SendMessage("OnCollisionEnter", ram);
        Assert.Equal(0, scene.chaser.chaserHealth.fillAmount);
        Assert.Contains("Level 3 complete", Log);
    }

    [Fact]
    public void Armed_hitbox_hurts_the_player_once_and_the_bar_shows_it()
    {
        Play();
        Assert.Equal(1, scene.healthBar.FG.fillAmount);
        // Once armed, the two entries hurt only once: 300 - 50 = 250, a fill of 250/300, about
        // 0.8333.
        scene.hitbox.Attack = true;
        Enter(scene.hitbox, Manager.vehicles[0]);
        Enter(scene.hitbox, Manager.vehicles[0]);
        Assert.Equal(250, GameManager.Instance.PlayerHealth);
        Assert.Equal(250 / 300f, scene.healthBar.FG.fillAmount, 4);
        Assert.DoesNotContain("Dead", Log);
    }

    [Fact]
    public void Vehicle_gun_fires_the_active_launcher()
    {
        Play();
        // Tap runs two frames, and the press is seen only in the first.
        Tap("RCCShoot");
        Assert.Contains("Vehicle 0 fires a projectile", Log);
    }

    [Fact]
    public void Robot_gun_fires_the_player_tagged_robot()
    {
        Play(startWithVehicle: false);
        Tap("RobotShoot");
        Assert.Contains("Robot 0 fires a projectile", Log);
    }

    [Fact]
    public void Holding_release_on_level_two_plays_the_steal_then_shows_the_player_with_robot_controls()
    {
        Play(level: 2);
        Okay();
        var canvas = scene.mainCanvas;
        Assert.True(canvas.robotLabControll.activeInHierarchy);
        // Level 2 shows the release controls and keeps the player hidden.
        Assert.False(Manager.vehicles[0].activeInHierarchy);
        canvas.RobotRelease();
        // After 3.04 s of release, the controls close and the steal animation starts, but the
        // player waits for stealDuration.
        Engine.Run(3.04f);
        Assert.False(canvas.robotLabControll.activeInHierarchy || canvas.RobotReleasedBtn.gameObject.activeInHierarchy);
        Assert.True(RobotStealContoller.instance.GetComponent<Animator>().enabled);
        Assert.False(Manager.vehicles[0].activeInHierarchy);
        canvas.LockRobotAgain();
        // 2 s matches the default stealDuration, after which HandOverPlayer shows the player with
        // the robot controls.
        Engine.Run(2);
        Assert.True(Manager.vehicles[0].activeInHierarchy && canvas.RobotControll.activeInHierarchy);
    }

    [Fact]
    public void Repair_fills_then_uncovers_and_starts_the_lab_robot_and_completes_the_task()
    {
        Play();
        Okay();
        var canvas = scene.mainCanvas;
        canvas.ActiveRepairRobotControl();
        Assert.True(canvas.repairRobotFGs.gameObject.activeInHierarchy && canvas.RepairRobotBtn.gameObject.activeInHierarchy);
        canvas.OnRepairBtnClick();
        // The repair fill takes just over 3 s, then the lab robot's Animator is enabled.
        Engine.Run(3.04f);
        Assert.True(canvas.labRebot.GetComponent<Animator>().enabled);
        Engine.Run(1.5f);
        // 1.5 s later the cover is shrinking but the task is not done; 0.6 s more completes it,
        // and another second brings the cover's scale to 0.
        Assert.True(canvas.RobotStealCover.transform.localScale.y < 1);
        Assert.DoesNotContain("complete", Log);
        Engine.Run(0.6f);
        Assert.False(canvas.repairRobotFGs.transform.parent.gameObject.activeInHierarchy || canvas.RepairRobotBtn.gameObject.activeInHierarchy);
        Assert.Contains("Level 3 complete", Log);
        Engine.Run(1);
        Assert.Equal(0, canvas.RobotStealCover.transform.localScale.y);
    }

    [Fact]
    public void Transform_animations_play_on_both_animators()
    {
        Play();
        var play = Manager.transformation.TransformAnimation[0].GetComponent<Play_Animation>();
        play.ToCar();
        Assert.Equal(("ToCar", "ToCar"), (play.CarAnimator.played, play.RobotAnim.played));
        play.ToRobot();
        Assert.Equal(("ToRobot", "ToRobot"), (play.CarAnimator.played, play.RobotAnim.played));
    }

    [Fact]
    public void Orbit_circles_the_target_about_its_up_axis()
    {
        Play();
        Okay();
        // At speed 90 for 1 s, the satellite is expected a quarter turn round, from (5, 0, 0) to
        // (0, 0, -5).
        scene.orbit.speed = 90;
        Engine.Run(1);
        var position = scene.orbit.transform.position;
        Assert.Equal(0, position.x, 3);
        Assert.Equal(-5, position.z, 3);
    }

    [Fact]
    public void Becoming_visible_or_invisible_is_logged()
    {
        Play();
        // The message carries null; a handler with no parameters is called without it.
        scene.orbit.gameObject.SendMessage("OnBecameVisible", null);
        Assert.EndsWith("Visible\n", Log);
        scene.orbit.gameObject.SendMessage("OnBecameInvisible", null);
        Assert.EndsWith("Invisible\n", Log);
    }
}
