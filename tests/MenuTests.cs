/*
 * Taps fixed screen points on the Menu scene. The play point hides the AdBanner and shows a
 * loading screen, which loads Dino_Jungle_patch3 on a tap or after 10 s. Another point records an
 * OpenURL event.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    public MenuTests() : base("Menu") { }

    [Fact]
    public void J1_play_hides_the_banner_and_a_tap_on_the_loading_screen_loads_the_game()
    {
        Tap(778, 751);
        Assert.False(Get<AdBanner>("Menu").shown);
        Run(1);
        Assert.Null(Host.level);
        Tap(100, 100);
        Assert.Equal("Dino_Jungle_patch3", Host.level);
    }

    [Fact]
    public void Without_a_tap_the_game_loads_once_10_s_have_passed()
    {
        Tap(778, 751);
        Run(9.9f);
        Assert.Null(Host.level);
        Run(0.2f);
        Assert.Equal("Dino_Jungle_patch3", Host.level);
    }

    [Fact]
    public void More_games_opens_the_store_and_escape_quits()
    {
        Tap(442, 751);
        Assert.Equal(new[] { "OpenURL market://search?q=pub:App Syridex" }, Host.events);
        Host.Press(KeyCode.Escape);
        Run(0);
        Assert.Contains("Quit", Host.events);
    }

    [Fact]
    public void At_1920x1200_the_buttons_answer_at_1_5_times_the_coordinates()
    {
        // 1167 and 1126 are 778 and about 751 scaled by 1.5, and the unscaled play point no longer
        // hits the button.
        Screen.width = 1920;
        Screen.height = 1200;
        Tap(778, 751);
        Assert.True(Get<AdBanner>("Menu").shown);
        Tap(1167, 1126);
        Assert.False(Get<AdBanner>("Menu").shown);
    }
}
