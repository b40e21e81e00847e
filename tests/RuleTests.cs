/*
 * These tests start levels through the LevelTest helpers, then check the outcome on the Manager
 * objects, the scene's canvases and fill amounts, and the Log text. Each test calls Play with a
 * level and start form, often calls Okay before acting, and then advances time with Engine.Run or
 * sends trigger, collision and button messages by hand.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class RuleTests : LevelTest
{
    [Fact]
    public void Robot_start_shows_the_robot_with_its_canvas_and_camera_and_hides_the_car_canvas()
    {
        Play(level: 1, startWithVehicle: false);
        Assert.True(Manager.robots[0].activeInHierarchy && Manager.RobotCamera.activeInHierarchy);
        Assert.False(Manager.vehicles[0].activeInHierarchy || Manager.RCCCanvas.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(0, 0, 5), Manager.robots[0].transform.position);
        // The robot canvas is expected fully opaque and the car canvas at zero alpha.
        Assert.Equal((1f, 0f), (Manager.RobotCanvas.alpha, Manager.RCCCanvas.alpha));
        Assert.True(HealthManager.instance.isrobot && !HealthManager.instance.iscar);
    }

    /// <summary>
    /// Each row holds a level and whether ToRobot and ToCar should stay visible. Levels 8 and 13
    /// expect both hidden, level 3 both shown, and level 1 only ToCar.
    /// </summary>
    [Theory]
    [InlineData(1, false, true)]
    [InlineData(8, false, false)]
    [InlineData(13, false, false)]
    [InlineData(3, true, true)]
    public void Transform_buttons_hide_by_level(int level, bool toRobotShown, bool toCarShown)
    {
        Play(level);
        Assert.Equal((toRobotShown, toCarShown), (Manager.ToRobot.activeInHierarchy, Manager.ToCar.activeInHierarchy));
    }

    [Fact]
    public void Briefing_types_in_real_time_while_scaled_time_stands_still()
    {
        Play();
        Assert.Equal("L", scene.intro.T.text);
        Engine.Run(0.22f);
        Assert.Equal("Le", scene.intro.T.text);
        Assert.False(scene.intro.okay.interactable);
        // Two more seconds finish the briefing and move on to the countdown.
        Engine.Run(2);
        // Scaled time is zero, yet the typing advanced and the countdown shows "3", so both run on
        // unscaled time.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("3", scene.countDown.countDown.text);
    }

    [Fact]
    public void Leaving_the_parking_point_early_empties_the_gauge_and_completes_nothing()
    {
        Play();
        Okay();
        var parking = Manager.vehicles[0].GetComponent<CollisionManager>();
        Enter(parking, scene.parkingPoint);
        Engine.Run(2);
        // Exiting by message after two of the seconds inside simulates leaving the point before
        // the gauge fills.
        parking.gameObject.SendMessage("OnTriggerExit", scene.parkingPoint.GetComponent<Collider>());
        Engine.Run(2);
        Assert.Equal(0, parking.parkingPoint.fillAmount);
        Assert.True(parking.parkingPoint.gameObject.activeInHierarchy);
        Assert.DoesNotContain("complete", Log);
    }

    [Fact]
    public void Hitbox_ignores_other_layers_fires_its_event_when_special_and_shows_robot_form_damage_on_the_car_bar()
    {
        Play(startWithVehicle: false);
        Okay();
        scene.hitbox.Attack = true;
        // racer1 is expected to be ignored, so Attack is still true afterwards.
        Enter(scene.hitbox, scene.countDown.racer1);
        Assert.True(scene.hitbox.Attack);

        int fired = 0;
        scene.hitbox.TriggerEnter.AddListener(() => fired++);
        scene.hitbox.IsSpecial = true;
        Enter(scene.hitbox, Manager.robots[0]);
        // One event fired, and the expected PlayerHealth is 300.
        Assert.Equal((1, 300f), (fired, GameManager.Instance.PlayerHealth));

        scene.hitbox.IsSpecial = false;
        scene.hitbox.Attack = true;
        // A DamageAmount of 300 matches the 300 health left, so this hit is expected to log the
        // death.
        scene.hitbox.DamageAmount = 300;
        Enter(scene.hitbox, Manager.robots[0]);
        Assert.Contains("Player is Dead", Log);
        Manager.DoTransform();
        // After transforming, 2.56 s let the car health bar catch up to the robot form's zero
        // health.
        Engine.Run(2.56f);
        Assert.Equal(0, scene.healthBar.FG.fillAmount);
    }

    [Fact]
    public void Chaser_ignores_a_ram_by_anything_not_tagged_player()
    {
        Play();
        // The Collision is built by hand so that racer1 is the ramming object.
        scene.chaser.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = scene.countDown.racer1 });
        Assert.Equal(100, scene.chaser.health);
    }

    [Fact]
    public void Letting_go_of_release_or_repair_early_empties_the_bar_and_nothing_follows()
    {
        Play(level: 2);
        Okay();
        var canvas = scene.mainCanvas;
        canvas.RobotRelease();
        canvas.ActiveRepairRobotControl();
        canvas.OnRepairBtnClick();
        Engine.Run(2);
        // Both controls are let go before their bars fill, and the next six seconds confirm that
        // no release, repair or completion follows.
        canvas.LockRobotAgain();
        canvas.ResetRobotRepairProgress();
        Assert.Equal((0f, 0f), (canvas.robotReleaseFG.fillAmount, canvas.repairRobotFGs.fillAmount));
        Engine.Run(6);
        Assert.True(canvas.robotLabControll.activeInHierarchy && canvas.repairRobotFGs.gameObject.activeInHierarchy);
        Assert.False(Manager.vehicles[0].activeInHierarchy || canvas.labRebot.GetComponent<Animator>().enabled);
        Assert.DoesNotContain("complete", Log);
    }

    [Fact]
    public void Vehicle_gun_skips_frames_with_no_active_launcher()
    {
        Play(level: 2);
        // With no active launcher, the shot must neither fire nor throw.
        Tap("RCCShoot");
        Assert.DoesNotContain("fires", Log);
        Assert.DoesNotContain("Exception", Log);
    }
}
