/*
 * Plays the girl's scripted behaviour through the Dino_Jungle_patch3 scene and reads it back from
 * the girl's Animator integers, her waypoint component and which sounds are playing. Each test
 * first runs the clock until she is walking, then moves her or banda by hand and steps whole
 * frames across each timing threshold. Walk reads 1 while she walks and 2 while she stands, and
 * Sit, Typing and Yawn step up as each phase ends. WaypointTests instead builds its own two-point
 * path on an empty engine.
 */
using UnityEngine;
using Xunit;

public class GirlTests : SceneTest
{
    [Fact]
    public void J8_the_girl_sits_walks_greets_the_visitor_and_types_at_the_desk()
    {
        Run(10.1f);
        Assert.Equal(2, Anim("Sit"));
        float chair = At("chair").x;
        Run(3.1f);
        Assert.True(At("chair").x < chair);
        Assert.Equal(1, Anim("Walk"));
        Assert.True(Playing("girl") && Get<waypoint>("girl").enabled);
        Vector3 girl = At("girl");
        // One unit away is inside the 1.1 stop range, so a single frame stops her and turns her to
        // yaw 90, toward +x where banda now stands.
        Place("banda", girl.x + 1, girl.z);
        Run(0);
        Assert.Equal(2, Anim("Walk"));
        Assert.False(Get<waypoint>("girl").enabled);
        Assert.Equal(90, Find("girl").transform.eulerAngles.y, 0.1f);
        Run(0.95f);
        Assert.False(Playing("pillow"));
        Run(0.1f);
        Assert.True(Playing("pillow"));
        Get<AudioSource>("pillow").Stop();
        // The pillow sound plays once per stop, so after being stopped by hand it stays silent for
        // the rest of the stay.
        Run(3);
        Assert.False(Playing("pillow"));
        Place("banda", 0, 0);
        Run(3.1f);
        Assert.Equal(1, Anim("Walk"));
        Assert.True(Get<waypoint>("girl").enabled);

        // (8, -4) lies in the desk zone, which within 0.6 s snaps her to (1.32, -1.1) and starts
        // the typing phase.
        Place("girl", 8, -4);
        Run(0.6f);
        Assert.Equal((1.32f, -1.1f), (At("girl").x, At("girl").z));
        Assert.Equal(2, Anim("Walk"));
        Run(2.5f);
        float bedchair = At("bedchair").x;
        Assert.True(bedchair < 1.32f);
        Assert.Equal(2, Anim("Typing"));
        Assert.True(Playing("write"));
        Run(40);
        Assert.Equal(3, Anim("Typing"));
        Assert.False(Playing("write"));
        Assert.True(At("bedchair").x > bedchair);
        Run(3.6f);
        Assert.Equal(1, Anim("Walk"));
        Assert.True(Get<waypoint>("girl").enabled);
    }

    [Fact]
    public void She_stops_within_1_1_and_walks_on_only_past_1_15()
    {
        Run(13.2f);
        Vector3 girl = At("girl");
        // Stopping at 1.1 but resuming only past 1.15 leaves a band between them: at 1.11 she
        // keeps walking, and at 1.14 she keeps standing.
        Place("banda", girl.x + 1.11f, girl.z);
        Run(0);
        Assert.Equal(1, Anim("Walk"));
        girl = At("girl");
        Place("banda", girl.x + 1.09f, girl.z);
        Run(0);
        Assert.Equal(2, Anim("Walk"));
        Place("banda", girl.x + 1.14f, girl.z);
        Run(3.1f);
        Assert.Equal(2, Anim("Walk"));
        Place("banda", girl.x + 1.16f, girl.z);
        Run(3.1f);
        Assert.Equal(1, Anim("Walk"));
    }

    [Fact]
    public void Near_for_30_s_she_plays_the_take_clip_out()
    {
        Run(13.2f);
        Vector3 girl = At("girl");
        Place("banda", girl.x + 1, girl.z);
        Run(31);
        Assert.True(Playing("girl"));
        Assert.Same(Get<GirlAnim>("girl").take, Get<AudioSource>("girl").clip);
    }

    [Fact]
    public void J9_the_switcher_picks_manual_mode_so_the_girl_cues_banda()
    {
        Run(11.2f);
        Assert.True(Find("banda").activeSelf);
        Assert.False(Find("rider").activeSelf);
        Escape();
        Escape();
        Assert.True(Playing("girl"));
    }

    [Fact]
    public void In_auto_mode_the_girl_sends_no_cue()
    {
        Run(0);
        Find("girl").SendMessage("Auto_bol");
        Run(11.2f);
        Escape();
        Escape();
        Assert.False(Playing("girl"));
    }

    [Fact]
    public void At_the_think_zone_she_waits_40_s_yawns_with_the_sound_and_walks_on()
    {
        Run(13.2f);
        Place("girl", -14, -12);
        Run(0.1f);
        Assert.Equal(2, Anim("Walk"));
        Assert.False(Get<waypoint>("girl").enabled);
        Run(40);
        Assert.Equal(1, Anim("Yawn"));
        Run(0.5f);
        Assert.True(Playing("think"));
        Run(2.5f);
        Assert.Equal(2, Anim("Yawn"));
        Assert.False(Playing("think"));
        Run(3.1f);
        Assert.Equal(1, Anim("Walk"));
    }

    [Fact]
    public void At_the_cartoons_zone_she_faces_the_screen_for_40_s()
    {
        Run(13.2f);
        Place("girl", -9, 24);
        Run(0.1f);
        Assert.Equal(2, Anim("Walk"));
        Assert.Equal(14.04f, Find("girl").transform.eulerAngles.y, 0.1f);
        Run(42.9f);
        Assert.Equal(2, Anim("Walk"));
        Run(0.3f);
        Assert.Equal(1, Anim("Walk"));
    }
}

public class WaypointTests : SceneTest
{
    /// <summary>
    /// Passing null loads no scene, so the engine holds only the objects this test makes.
    /// </summary>
    public WaypointTests() : base(null) { }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J10_the_follower_heads_for_each_point_in_turn_then_loops_or_stops(bool loop)
    {
        GameObject path = new GameObject("path");
        foreach (float x in new[] { 0f, 30f })
        {
            GameObject point = new GameObject("point");
            point.transform.SetParent(path.transform);
            point.transform.position = new Vector3(x, 0, 30);
        }
        waypoint follower = new GameObject("follower").AddComponent<waypoint>();
        (follower.waypoint_parent, follower.speed, follower.loop) = (path, 5, loop);
        // At 5 units per second from the origin toward (0, 0, 30), 3 s (180 frames) covers 15.
        Run(3);
        Assert.Equal(0, At("follower").x, 0.01f);
        Assert.Equal(15, At("follower").z, 0.1f);
        Run(3);
        Assert.True(At("follower").x > 5);
        // By 16 s both points are reached, 30 units apart at 5 per second; a looping follower is
        // heading back and moves about 5 in the next second, while a non-looping one stands still.
        Run(10);
        Vector3 before = At("follower");
        Run(1);
        Assert.Equal(loop, Vector3.Distance(before, At("follower")) > 4);
    }
}
