using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scripts' scene in an empty one and plays frames of 0.1 s on the engine stand-in.
public class SceneTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from Engine.Reset, with no
    /// objects and Time.time at 0.
    /// </summary>
    public SceneTests()
    {
        Engine.Reset();
    }

    static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // The player stands at y 3 while everything else is at 0, so facing checks must ignore
        // height, as AngleToPlayer does.
        o.transform.position = new Vector3(x, tag == "Player" ? 3 : 0, z);
        return o;
    }

    static void Play(float seconds)
    {
        // Rounding turns seconds into a whole number of frames, for example 15.8 s into 158 frames
        // and 0.4 s into 4.
        for (int i = 0; i < System.Math.Round(seconds * 10); i++) Engine.Frame(0.1f);
    }

    // A soldier: its agent, its animation, its gunshot and its firing, disabled in the scene.
    static GameObject Soldier(int n, float x)
    {
        var o = Make("Soldier" + n, x);
        o.AddComponent<NavMeshAgent>();
        o.AddComponent<Animation>();
        o.AddComponent<AudioSource>();
        o.AddComponent<enemyfires>().enabled = false;
        return o;
    }

    /// <summary>
    /// All three must hold. In the stub a gunshot stays playing once started, so this holds from
    /// the first frame in which firing begins.
    /// </summary>
    static bool Fires(GameObject o) =>
        o.GetComponent<enemyfires>().enabled && o.GetComponent<AudioSource>().isPlaying && o.GetComponent<Animation>().IsPlaying("StandingFire");

    static float AngleToPlayer(GameObject o, GameObject player)
    {
        var direct = player.transform.position - o.transform.position;
        // Zeroing y compares yaw alone; otherwise LookRotation would add a pitch toward the raised
        // player.
        direct.y = 0;
        return Quaternion.Angle(o.transform.rotation, Quaternion.LookRotation(direct));
    }

    [Fact]
    public void Bear_parts_loop_a_random_idle_out_of_step()
    {
        var bear = Make("Bear");
        bear.AddComponent<Bear>();
        // Twenty parts are parented to the bear, and GetComponentsInChildren finds them through
        // that parent link.
        for (int i = 0; i < 20; i++) Make("Part").AddComponent<Animation>().transform.parent = bear.transform;
        Engine.Frame(0.1f);
        var parts = bear.GetComponentsInChildren<Animation>();
        // Single throws unless each part is playing exactly one of the two idles.
        var idles = parts.Select(a => new[] { "idle1_", "idle2_" }.Single(a.IsPlaying)).ToList();
        Assert.Equal(2, idles.Distinct().Count());
        Assert.All(parts, a => Assert.Equal(WrapMode.Loop, a.wrapMode));
        // idles[i] lines up with parts[i], so each time is read from the idle that its part is
        // playing.
        var times = parts.Select((a, i) => a[idles[i]].time).ToList();
        Assert.All(times, t => Assert.InRange(t, 0f, 3f));
        Assert.True(times.Distinct().Count() > 1);
    }

    [Fact]
    public void Truck_drives_to_pickup_shows_load_then_stops_wheels_at_destination()
    {
        var truck = Make("PickUp");
        truck.AddComponent<NavMeshAgent>();
        var wheels = truck.AddComponent<Animation>();
        wheels.Play("WheelsAnim");
        var load = Make("Cube");
        load.transform.parent = truck.transform;
        load.active = false;
        var movement = truck.AddComponent<PickUpMovement>();
        movement.pickOrigin = Make("PickOrigin", 3.5f).transform;
        movement.pickDest = Make("PickDest", 3.5f, 7).transform;
        // At the default agent speed of 3.5, a frame covers 0.35. PickOrigin, 3.5 away, takes 1 s
        // and PickDest, 7 further on, takes 2 s more, which the checks at 0.5, 1.5 and 4.5 s
        // bracket.
        Play(0.5f);
        Assert.False(load.active);
        Play(1f);
        Assert.True(load.active && wheels.IsPlaying("WheelsAnim"));
        Play(3f);
        // An exact z of 7 is possible because the stub's agent lands right on its destination once
        // a step would overshoot it.
        Assert.True(truck.transform.position.z == 7 && !wheels.IsPlaying("WheelsAnim"));
    }

    [Fact]
    public void Quit_dialog_plays_the_click_for_any_button_and_handles_no_rate_and_yes()
    {
        var click = Make("Main Camera").AddComponent<AudioSource>();
        var events = Make("QuitPanelEvents").AddComponent<QuitPanelEvents>();
        events.MainMenuPanel = Make("MainMenuPanel").AddComponent<dfPanel>();
        events.MainMenuPanel.IsVisible = false;
        events.QuitPanel = Make("QuitPanel").AddComponent<dfPanel>();
        // Console output is captured so the lines that the AdMob and Application stubs print on
        // each click can be checked.
        var output = new StringWriter();
        System.Console.SetOut(output);
        string Click(string button)
        {
            // Cleared before each click, so the returned text holds only that click's output.
            output.GetStringBuilder().Clear();
            events.OnClick(Make(button).AddComponent<dfControl>(), new dfMouseEventArgs());
            return output.ToString();
        }
        // A button with any other name prints nothing, yet the click still plays and both panels
        // stay as they were.
        Assert.Equal("", Click("OtherButton"));
        Assert.True(click.isPlaying && events.QuitPanel.IsVisible && !events.MainMenuPanel.IsVisible);
        Assert.Contains("interstitial ad shown", Click("NoButton"));
        Assert.True(events.MainMenuPanel.IsVisible && !events.QuitPanel.IsVisible);
        Assert.Contains("play.google.com/store/apps/details?id=", Click("RateUsButton"));
        Assert.StartsWith("Application.Quit", Click("YesButton"));
    }

    [Fact]
    public void Level4_soldiers_walk_to_their_posts_on_their_cues_and_fire()
    {
        // The scene is played twice from a reset, so a second play, with the static values left by
        // the first, must give the same cues.
        for (int play = 0; play < 2; play++)
        {
            Engine.Reset();
            var soldiers = Enumerable.Range(0, 7).Select(n => Soldier(n, n * 10)).ToArray();
            // Each post is 3.5 straight ahead of its soldier, one second's walk at the default
            // agent speed.
            var posts = soldiers.Select(s => Make("SoldiersDest", s.transform.position.x, 3.5f).transform).ToArray();
            soldiers[2].AddComponent<Soldier2Lvl4>().SoldiersDest = posts[2];
            soldiers[3].AddComponent<Soldier3Lvl4>().SoldiersDest = posts[3];
            soldiers[4].AddComponent<Soldier4Lvl4>().SoldiersDest = posts[4];
            soldiers[5].AddComponent<Soldier5Lvl44>().SoldiersDest = posts[5];
            soldiers[6].AddComponent<Soldier6Lvl44>().SoldiersDest = posts[6];
            var departed = new float[7];
            // 220 frames run 22 s, past the last cue at 20 s.
            for (int frame = 0; frame < 220; frame++)
            {
                Engine.Frame(0.1f);
                for (int n = 2; n <= 6; n++)
                    if (departed[n] == 0 && soldiers[n].transform.position.z > 0) departed[n] = Time.time;
            }
            // Soldier 4 leaves at 10.5 s: soldier 3 reaches its post at 9 s, where the 12 s clock runs double.
            float[] cues = { 0, 0, 8, 8, 10.5f, 16, 20 };
            for (int n = 2; n <= 6; n++)
            {
                // Summed float frame times can land just after a cue, so a departure may come up
                // to 0.15 s, a frame and a half, after it.
                Assert.InRange(departed[n], cues[n], cues[n] + 0.15f);
                Assert.True(soldiers[n].GetComponent<Animation>().IsPlaying("StandingFire"));
            }
        }
    }

    [Fact]
    public void Soldiers_2_to_5_fire_only_once_the_soldier_before_is_killed()
    {
        for (int play = 0; play < 2; play++)
        {
            Engine.Reset();
            var player = Make("Player", 0, 10, "Player");
            // Soldier n stands at x n and the player at (0, 3, 10), so each soldier has its own
            // direction to turn to.
            var soldiers = Enumerable.Range(0, 6).Select(n => Soldier(n, n)).ToArray();
            soldiers[1].AddComponent<Soldier2Moves>();
            soldiers[2].AddComponent<Soldier3Moves>();
            soldiers[3].AddComponent<Soldier4Moves>();
            soldiers[4].AddComponent<Soldier5Moves>();
            soldiers[2].AddComponent<Soldier2Movement>();
            soldiers[3].AddComponent<Soldier3Movement>();
            soldiers[4].AddComponent<Soldier4Movement>();
            soldiers[5].AddComponent<Soldier5Movement>();
            // For each soldier: for 1 s with the one before it alive it must not fire; once that
            // one is destroyed, within 2 s it must fire and face the player.
            for (int n = 2; n <= 5; n++)
            {
                Play(1f);
                Assert.False(Fires(soldiers[n]));
                GameObject.Destroy(soldiers[n - 1]);
                Play(2f);
                Assert.True(Fires(soldiers[n]));
                Assert.InRange(AngleToPlayer(soldiers[n], player), 0f, 0.1f);
            }
        }
    }

    [Fact]
    public void Soldier6_runs_crouched_to_cover_then_fires_when_soldier5_is_killed()
    {
        var player = Make("Player", 20, 20, "Player");
        var soldier5 = Soldier(5, 0);
        soldier5.AddComponent<Soldier6Moves>();
        var soldier6 = Soldier(6, 5);
        // Sold6Origin lies 7 units straight ahead of soldier 6, and the last checks expect the
        // soldier to end up there, at z 7.
        soldier6.AddComponent<Soldier6Movement>().sold6Origin = Make("Sold6Origin", 5, 7).transform;
        Play(1f);
        Assert.False(soldier6.transform.position.z > 0 || Fires(soldier6));
        GameObject.Destroy(soldier5);
        Play(1f);
        Assert.True(soldier6.GetComponent<Animation>().IsPlaying("CrouchRun") && !Fires(soldier6));
        Play(4f);
        Assert.True(soldier6.transform.position.z == 7 && Fires(soldier6));
        Assert.InRange(AngleToPlayer(soldier6, player), 0f, 0.1f);
    }

    // The rules that the scenes above rest on.

    [Fact]
    public void Soldier4Lvl4_without_soldier3_waits_for_its_own_16_s_clock()
    {
        // reached3 is static and may be left true by an earlier test, so it is cleared to keep
        // soldier 3's arrival from cueing soldier 4.
        Soldier3Lvl4.reached3 = false;
        var soldier = Soldier(4, 0);
        soldier.AddComponent<Soldier4Lvl4>().SoldiersDest = Make("SoldiersDest", 0, 3.5f).transform;
        // 158 frames end at 15.8 s, before the 16 s clock runs out; 4 more end at 16.2 s, past it.
        Play(15.8f);
        Assert.Equal(0f, soldier.transform.position.z);
        Play(0.4f);
        Assert.True(soldier.transform.position.z > 0);
    }

    [Fact]
    public void Turn_toward_player_is_at_most_half_of_time_in_degrees_a_frame()
    {
        // The player lies 135 degrees of yaw away from the soldier's starting forward, +z, so the
        // turn cannot finish in a single frame.
        var player = Make("Player", -10, -10, "Player");
        var soldier2 = Soldier(2, 0);
        soldier2.AddComponent<Soldier2Movement>();
        Play(1f);
        float before = AngleToPlayer(soldier2, player);
        // This scene has no soldier 1, so the flag that its destruction would set is set directly.
        Soldier2Moves.soldierDead1 = true;
        Engine.Frame(0.1f);
        // The next frame ends at Time.time 1.1, so the angle must shrink by 0.55 degrees, to
        // within 0.01.
        Assert.Equal(Time.time * 0.5f, before - AngleToPlayer(soldier2, player), 0.01f);
    }
}
