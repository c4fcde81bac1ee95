/*
 * Tests the menu and HUD scripts on the host: the start button's scene load, the quit button, the
 * timer's text, and the two up-key test scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void StartButtonLoadsLevelToLoad()
    {
        string built = null;
        // Build records the scene name instead of building objects.
        Host.Build = scene => built = scene;
        var button = Make().AddComponent<StartTheGame>();
        button.levelToLoad = "Game";
        button.LoadMainScene();
        // The load happens at the end of this frame: every object is removed, the button included,
        // so it tests false, and then Build gets "Game".
        Run(1);
        Assert.Equal("Game", built);
        Assert.False(button);
    }

    [Fact]
    public void QuitButtonPrintsAndQuits()
    {
        Assert.Contains("pls stahp", Stderr(() => Make().AddComponent<StartTheGame>().outtaHere()));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        var timer = Make().AddComponent<Timer>();
        timer.timerText = Make().AddComponent<Text>();
        // One frame of 65.5 s is shown as minutes, seconds and hundredths: "01:05.50".
        Run(1, 65.5f);
        Assert.Equal("01:05.50", timer.timerText.text);
    }

    [Fact]
    public void UpKeyAddsTenToTheTestScore()
    {
        var counter = Make().AddComponent<SheepCounter>();
        counter.sheeps = Make().AddComponent<Text>();
        Run(1);
        Assert.Equal("Sheep : 0", counter.sheeps.text);
        // Released keys are cleared at the end of each Step, so this press counts in the next
        // frame only.
        Input.keysUp.Add(KeyCode.UpArrow);
        Run(1);
        Assert.Equal("Sheep : 10", counter.sheeps.text);
    }

    [Fact]
    public void UpKeyHidesTheFirstHealthIcon()
    {
        var icons = Make().AddComponent<health>();
        icons.healthZ = new[] { Make().AddComponent<Image>(), Make().AddComponent<Image>() };
        // Only the first icon is hidden; the second stays enabled.
        Input.keysUp.Add(KeyCode.UpArrow);
        Run(1);
        Assert.False(icons.healthZ[0].enabled);
        Assert.True(icons.healthZ[1].enabled);
    }
}
