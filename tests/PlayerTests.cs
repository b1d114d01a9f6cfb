/*
 * Tests the player side of the Dino_Jungle_patch3 scene: pausing, gaze through the Head transform,
 * walking, doors and the smaller scripted objects. Look sets the gaze as yaw and pitch, and state
 * is read back from the texture name on banda's walk material and from AudioSource flags. Each
 * timing is checked by running the frame clock to just before and just after its threshold.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void J2_escape_pauses_and_resume_escape_and_menu_answer()
    {
        Run(0.1f);
        Find("banda").SendMessage("start_stop");
        Find("girl").SendMessage("Start_Sound");
        Escape();
        Assert.Equal(0, Time.timeScale);
        Assert.False(Playing("tom") || Playing("girl") || Playing("banda") || Input.gyro.enabled);
        Assert.Equal("red", Indicator());
        // The resume point restarts tom and banda but not the girl, whose sound here came from
        // Start_Sound; the next test shows girl_sound does bring it back.
        Tap(722, 465);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Playing("tom") && Playing("banda") && Input.gyro.enabled);
        Assert.False(Playing("girl"));
        Assert.Equal("green", Indicator());
        Escape();
        Escape();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Playing("tom") && Playing("banda") && Input.gyro.enabled);
        Escape();
        Tap(558, 465);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Input.gyro.enabled);
        Assert.Equal("Menu", Host.level);
    }

    [Fact]
    public void After_girl_sound_the_resume_plays_the_girl_too()
    {
        Run(0.1f);
        Find("banda").SendMessage("girl_sound");
        Escape();
        Tap(722, 465);
        Assert.True(Playing("girl"));
    }

    [Fact]
    public void J3_gazing_down_at_Paon_for_0_2_s_starts_walking()
    {
        // Pitch 90 looks straight down. The 0.2 s gaze threshold leaves 0.15 s (9 frames) still
        // red and 0.25 s (15 frames) switched.
        Look(0, 90);
        Run(0.15f);
        Assert.Equal("red", Indicator());
        Run(0.1f);
        Assert.Equal("green", Indicator());
        Assert.True(Playing("banda"));
    }

    [Fact]
    public void Walking_toggles_at_most_once_in_2_s_of_gaze()
    {
        // The first toggle comes at 0.2 s, and the next waits for 2 s of gaze, so 2.1 s still
        // reads green and 2.3 s reads red.
        Look(0, 90);
        Run(2.1f);
        Assert.Equal("green", Indicator());
        Run(0.2f);
        Assert.Equal("red", Indicator());
        Assert.False(Playing("banda"));
    }

    [Fact]
    public void Chinese_system_languages_use_the_CH_textures_and_prompts()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("zh-TW");
        Look(180, 0);
        Run(0.5f);
        Assert.Equal("red_CH", Indicator());
        Assert.True(Find("sprate1_ch").activeSelf);
        Assert.False(Find("sprate1").activeSelf);
        Look(0, 90);
        Run(0.3f);
        Assert.Equal("green_CH", Indicator());
    }

    [Fact]
    public void J4_walking_follows_the_head_flattened_to_the_ground_times_speed()
    {
        Run(0.1f);
        Assert.Equal(-1, Screen.sleepTimeout);
        Find("banda").SendMessage("start_stop");
        // Yaw 90 with pitch 45 points along +x and halfway down. Flattening drops the downward
        // part and leaves cos 45° ≈ 0.7071, so at speed 1.5 one second moves about 1.06 in x.
        Look(90, 45);
        Run(1);
        Assert.Equal(1.5f * 0.7071f, At("banda").x, 0.03f);
        Assert.Equal(0, At("banda").z, 0.001f);
    }

    [Theory]
    [InlineData(180, "DoorD", "sprate1")]
    [InlineData(90, "Door2", "sprate2")]
    [InlineData(270, "Door3", "sprate3")]
    public void J5_a_gaze_of_1_s_opens_the_door_then_not_again_for_10_s(float yaw, string door, string prompt)
    {
        Look(yaw, 0);
        Run(0.9f);
        Assert.True(Find(prompt).activeSelf);
        Assert.False(Playing(door));
        Run(0.2f);
        Assert.False(Find(prompt).activeSelf);
        Assert.True(Playing(door));
        Get<AudioSource>(door).Stop();
        // The gaze is held all along, and the door opened at about 1 s: about 9.6 s later is too
        // soon, and about 11.1 s later it opens again.
        Run(9.5f);
        Assert.False(Playing(door));
        Run(1.5f);
        Assert.True(Playing(door));
    }

    [Theory]
    [InlineData(90)]
    [InlineData(45)]
    public void Looking_away_or_at_nothing_hides_the_prompt_and_restarts_the_gaze(float away)
    {
        Look(180, 0);
        Run(0.8f);
        Look(away, 0);
        Run(0.1f);
        Assert.False(Find("sprate1").activeSelf);
        Look(180, 0);
        Run(0.8f);
        Assert.False(Playing("DoorD"));
        Run(0.3f);
        Assert.True(Playing("DoorD"));
    }

    [Theory]
    [InlineData("DoorD", "Sound Trigger 1")]
    [InlineData("Door2", "Sound Trigger 2")]
    public void J6_an_opened_door_swings_to_90_and_closes_back_10_s_later(string door, string trigger)
    {
        // The local yaw turns from 180 to 90 at about 45° per second and holds for about 10 s.
        // Then the trigger's sound plays and the door swings back to 180.
        Find(door).SendMessage("open");
        Assert.True(Playing(door));
        Run(1);
        Assert.Equal(135, Find(door).transform.localEulerAngles.y, 1f);
        Run(1.1f);
        Assert.Equal(90, Find(door).transform.localEulerAngles.y, 1f);
        Run(7.7f);
        Assert.Equal(90, Find(door).transform.localEulerAngles.y, 1f);
        Assert.False(Playing(trigger));
        Run(0.3f);
        Assert.True(Playing(trigger));
        Run(2.1f);
        Assert.Equal(180, Find(door).transform.localEulerAngles.y, 1f);
    }

    [Fact]
    public void A_second_open_keeps_its_own_timer()
    {
        Find("DoorD").SendMessage("open");
        Run(5);
        // The first open's timer plays the close sound at about 10 s, and the second still plays
        // its own about 10 s after it, near 15 s.
        Find("DoorD").SendMessage("open");
        Run(5.2f);
        Assert.True(Playing("Sound Trigger 1"));
        Get<AudioSource>("Sound Trigger 1").Stop();
        Run(5);
        Assert.True(Playing("Sound Trigger 1"));
    }

    [Theory]
    [InlineData(0, -3, "DoorD")]
    [InlineData(3, 0, "Door2")]
    [InlineData(-3, 0, "Door3")]
    [InlineData(0, 3, "Door2")]
    public void J7_only_the_player_entering_a_trigger_opens_its_door(float x, float z, string door)
    {
        Place("girl", x, z);
        Run(0.1f);
        Assert.False(Playing(door));
        Place("banda", x, z);
        Run(0);
        Assert.True(Playing(door));
    }

    [Fact]
    public void J11_the_dino_moves_0_05_along_minus_z_each_frame()
    {
        // The move is per frame, not per second: steps of 0.1 s and 0.01 s each take 0.05, so z
        // goes from 100 to 99.9.
        Host.Step(0.1f);
        Host.Step(0.01f);
        Assert.Equal(99.9f, At("dino").z, 0.001f);
    }

    [Fact]
    public void J12_the_body_stays_under_banda_facing_away_from_the_camera()
    {
        Place("banda", 3, -4);
        // The body takes banda's x and z at height -0.75 and faces the head's yaw plus 180, here
        // 30 + 180 = 210.
        Look(30, 0);
        Run(0);
        Assert.Equal((3f, -0.75f, -4f), (At("body").x, At("body").y, At("body").z));
        Assert.Equal(210, Find("body").transform.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void J13_the_intro_is_destroyed_once_its_time_runs_out()
    {
        Run(2.9f);
        Assert.NotNull(Find("intro"));
        Run(0.2f);
        Assert.Null(Find("intro"));
        Assert.Contains("Destroy intro", Host.events);
    }

    [Fact]
    public void J14_the_fade_lerps_toward_clear_at_each_OnGUI()
    {
        Run(0);
        // Each OnGUI lerps the colour toward clear by 1.5 × 1/60 of the way, so one frame leaves
        // 0.975 and two leave 0.975².
        Assert.Equal(1 - 1.5f / 60, Get<GUITexture>("fade").color.a, 0.0001f);
        Run(0);
        Assert.Equal((1 - 1.5f / 60) * (1 - 1.5f / 60), Get<GUITexture>("fade").color.r, 0.0001f);
    }

    [Fact]
    public void J15_tom_think_and_type_relay_their_sounds()
    {
        Find("tom").SendMessage("Pause_Sound");
        Assert.False(Playing("tom"));
        Find("tom").SendMessage("Start_Sound");
        Find("think").SendMessage("Sound_En");
        Find("write").SendMessage("T_En");
        Run(0.45f);
        Assert.False(Playing("think") || Playing("write"));
        Run(0.1f);
        Assert.True(Playing("tom") && Playing("think") && Playing("write"));
        Find("think").SendMessage("Sound_Di");
        Find("write").SendMessage("T_Di");
        Assert.False(Playing("think") || Playing("write"));
    }
}
