/*
 * Runs the example as a separate dotnet process for each case, writes its typed lines to standard
 * input and checks the printed transcript with substring and regular expression assertions. Each
 * test instance owns a temporary working folder, so the PlayerPrefs.txt that the example writes on
 * exit carries over only between calls to Run within one test, which is how restarts are checked.
 * All lines are written at once and input is then closed, so each run ends at the end of input or
 * when the game quits. Timings come from the waits, each command also being followed by at least
 * one 0.02 s frame.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One test a job of the game, each running the example as a player would, in a fresh folder, and
/// reading what it prints; then the rules and error paths that the jobs rest on.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// A regular expression with its dots escaped; assertions that use plain Contains spell the
    /// same prefix unescaped.
    /// </summary>
    const string Activity = @"android com\.game\.common\.UnityMainActivity\.";
    /// <summary>
    /// One string holding two lines, since Run joins lines with newlines: Play on the main menu,
    /// then the level 1 button, which ends in the Flight scene.
    /// </summary>
    const string ToFlight = "send MainMenu OnPlay\nsend Levels ButtonClick 1";
    // Prints "==more==", to tell what happened before and after that moment.
    const string Clock = "send ADManager more";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder and saved
    /// preferences never leak between tests.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

    /// <summary>
    /// Runs the example with the ad type and typed lines in this test's folder; a second call is a
    /// restart.
    /// </summary>
    string Run(int adType, params string[] lines)
    {
        // The first argument is the ad type, which the example hands to the activity stub as its
        // getGGtype answer.
        var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), adType.ToString() })
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var game = Process.Start(start);
        // If the example quits before reading every line, the pipe is closed and writing throws
        // IOException, which is ignored so the transcript can still be read.
        try
        {
            game.StandardInput.Write(string.Join("\n", lines) + "\n");
            game.StandardInput.Close();
        }
        catch (IOException)
        {
        }
        // The transcript is read to the end before waiting, so a full output pipe cannot block the
        // child while the test waits for it to exit.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    public void Dispose() => Directory.Delete(folder, true);

    /// <summary>
    /// The pattern is a regular expression, so dots and parentheses in it must be escaped.
    /// </summary>
    static int Count(string output, string pattern) => Regex.Matches(output, pattern).Count;

    [Fact]
    public void J1_AdBridgeStartsWithTheActivitysTypeLogoAndBanners()
    {
        string output = Run(2, "wait 2.9", Clock, "wait 58");
        Assert.Equal(1, Count(output, "===awake=="));
        Assert.Contains("==ggtype==2", output);
        Assert.Contains("MoreButton shown", output);
        // Image must be shown before the marker at about 2.9 s and hidden only after it.
        Assert.Matches("(?s)Image shown\n.*==more==\n.*Image hidden", output);
        Assert.Equal(2, Count(output, Activity + @"showBanner\(\)"));
    }

    [Fact]
    public void J1_AdType0ShowsNoBannerAndTheMenuKeepsTheFirstBridge()
    {
        // Type 0 runs first; the second Run in the same folder is a restart of the game.
        Assert.DoesNotContain("showBanner()", Run(0, "wait 1"));
        // MainMenu is loaded twice here, at start and on the way back, yet the awake line may
        // appear only once.
        string output = Run(1, "send MainMenu OnPlay", "send Levels bckbtnlvl", "send MainMenu more");
        Assert.Equal(2, Count(output, "scene MainMenu loaded"));
        Assert.Equal(1, Count(output, "===awake=="));
        Assert.Contains("android com.game.common.UnityMainActivity.more()", output);
    }

    [Theory]
    [InlineData(1, 60)]
    [InlineData(2, 20)]
    [InlineData(3, 1)]
    public void J2_InterstitialCooldownFollowsTheAdType(int adType, double cooldown)
    {
        string ask = "send ADManager showInsert";
        // For type 2: the first ask at about 0 s passes, the second after the 19.5 s wait falls
        // inside the 20 s cooldown and is refused, and the third, about 1 s later, lands past 20 s
        // and passes.
        string output = Run(adType, ask, "wait " + (cooldown - 0.5), ask, "wait 1", ask);
        // Only the two outcomes are kept, in order: the activity call or the game's refusal text.
        string[] asks = Regex.Matches(output, @"showInsert\(\)|插屏间隔未到").Select(m => m.Value).ToArray();
        Assert.Equal(new[] { "showInsert()", "插屏间隔未到", "showInsert()" }, asks);
    }

    [Fact]
    public void J2_EnableCountAndExitAskForInterstitials()
    {
        string output = Run(3, "key Escape", "key Escape", "key Escape", "key Escape", "wait 2", "send ADManager exitGame");
        // Without (?s) a dot stops at a newline, so [^=]* is what spans the lines between the two
        // enables.
        Assert.Matches("QuitPanel==onenable1\n[^=]*QuitPanel==onenable2\n==showInsert==", output);
        // $ anchors the match at the end, so showInsert followed by exitGame must be the last
        // output.
        Assert.Matches(Activity + @"showInsert\(\)\n" + Activity + @"exitGame\(\)\n$", output);
        // A second run in the same folder after two Escapes and a 2 s wait, then on to the Flight
        // scene.
        output = Run(3, "key Escape", "key Escape", "wait 2", ToFlight);
        Assert.Matches(@"(?s)Light4 intensity 0\.6.*Loading==onenable2\n==插屏间隔未到==", output);
    }

    [Fact]
    public void J2_AdType0AndPaidNoAdsSkipInterstitials()
    {
        Assert.DoesNotContain("showInsert()", Run(0, "send ADManager showInsert"));
        // A purchase saved beforehand, in the stub's tab-separated key, type, value form.
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "pay_noad\tint\t1\n");
        string output = Run(1, "send ADManager showInsert");
        Assert.Contains("==haspaynoad==", output);
        Assert.DoesNotContain("showInsert()", output);
    }

    [Fact]
    public void J3_RewardedVideoUnlocksTheLevel()
    {
        // Unlock 5 asks for a video, then complete, failed and close replies arrive in turn, the
        // close after 1.1 s.
        string output = Run(1, "send MainMenu OnPlay", "send Levels Unlock 5", "send ADManager onVideoComplete",
            "send ADManager onVideoFailed", "wait 1.1", "send ADManager onVideoClose");
        Assert.Matches(@"(?s)" + Activity + @"showVideo\(\).*Lock5 hidden\n" + Activity + @"androidToast\(成功获得奖励\)", output);
        Assert.Matches(@"(?s)VideoTip shown\n.*VideoTip hidden\n.*" + Activity + @"androidToast\(未观看完整视频无法获得奖励\)", output);
        // A restart must keep level 5 unlocked, which proves the unlock was saved on exit.
        Assert.Contains("Lock5 hidden", Run(1, "send MainMenu OnPlay"));
    }

    [Fact]
    public void J3_AdType0UnlocksAtOnceWithoutVideoButton()
    {
        string output = Run(0, "send MainMenu OnPlay", "send Levels Unlock 7");
        Assert.Contains("VideoButton hidden", output);
        Assert.Contains("Lock7 hidden", output);
        Assert.DoesNotContain("showVideo()", output);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void J4_AdOnlyObjectsHideForAdType0(int adType, bool hidden)
    {
        // A tenth of a second is enough for the main menu's first frames to run.
        Assert.Equal(hidden, Run(adType, "wait 0.1").Contains("GameOneAdd hidden"));
    }

    [Fact]
    public void J5_MainMenuPlaysAndReachesTheActivity()
    {
        string output = Run(1, "send MainMenu yszc", "send MainMenu more", "send MainMenu OnPlay", "wait 30");
        Assert.Contains("android com.game.common.UnityMainActivity.yszc()", output);
        Assert.Contains("android com.game.common.UnityMainActivity.more()", output);
        Assert.Matches(@"(?s)showInsert\(\).*showBanner\(\)\nscene LevelsMenu loaded", output);
        // Three banners in about 30 s of menus, the third just before LevelsMenu loads.
        Assert.Equal(3, Count(output, Activity + @"showBanner\(\)"));
    }

    [Fact]
    public void J5_QuitPromptPausesClosesAndQuits()
    {
        string output = Run(1, "key Escape", "key Escape", "key Escape", "send MainMenu onno", "send MainMenu onyes", "send MainMenu more");
        // The first Escape shows the panel; onno must undo the pause, mute and hidden ad object.
        Assert.Matches("QuitPanel shown\n.*\nGameOneAdd hidden\ntime scale 0\nvolume 0\nQuitPanel hidden\nGameOneAdd shown\ntime scale 1\nvolume 1\n", output);
        // onyes undoes the same in another order and quits, so the final send is never read.
        Assert.Matches("QuitPanel hidden\ntime scale 1\nGameOneAdd shown\nvolume 1\nApplication.Quit\n$", output);
    }

    [Fact]
    public void J6_SoundChoiceIsSavedAndAppliedAfterRestart()
    {
        // The first run mutes; the second starts muted from the saved choice and the click
        // unmutes.
        Assert.Contains("MuteButton shown\nEnableButton hidden\nvolume 0", Run(1, "send Sound onClick"));
        string output = Run(1, "send Sound onClick");
        Assert.Matches("volume 0\nMuteButton shown\nEnableButton hidden\n", output);
        Assert.Contains("MuteButton hidden\nEnableButton shown\nvolume 1", output);
    }

    [Fact]
    public void J7_LevelSelectLoadsTheFlightSceneAndGoesBack()
    {
        // Level 3's label is printed before the Flight scene loads.
        Assert.Matches(@"(?s)Lock2 hidden\n.*\n3\n.*scene Flight loaded", Run(1, "send MainMenu OnPlay", "send Levels ButtonClick 3"));
        string output = Run(1, "key Escape", "send MainMenu OnPlay", "send Levels bckbtnlvl", "wait 65");
        Assert.Contains("time scale 1\nscene MainMenu loaded", output);
        Assert.Equal(4, Count(output, Activity + @"showBanner\(\)"));
    }

    [Fact]
    public void J7_LabelsOutsideTheLevelsLoadNothing()
    {
        // 25 is only printed, abc fails to parse and the exception is printed while the game goes
        // on, and 20 loads the one Flight scene.
        string output = Run(1, "send MainMenu OnPlay", "send Levels ButtonClick 25", "send Levels ButtonClick abc", "send Levels ButtonClick 20");
        Assert.Matches(@"\n25\n", output);
        Assert.Contains("FormatException: ", output);
        Assert.Equal(1, Count(output, "scene Flight loaded"));
        // The last chosen level is saved as an int when the run ends.
        Assert.Contains("now\tint\t20", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void J8_FlightZonesGiveHints()
    {
        string output = Run(1, ToFlight, "enter Player StartZone", "enter Player PopupZone", "enter Player SlowZone",
            "exit Player SlowZone", "enter Player WaypointZone", "exit Player WaypointZone", "enter Player CheckZone",
            "enter Player TestZone", "exit Player TestZone");
        // (?s) lets .* span lines; the hints must follow in exactly this order between the jumps.
        Assert.Matches(@"(?s)Green hidden\nCheckZone color RGBA\(1, 0, 0, 1\).*"
            + "ThrottleSpeedUpHint hidden\nParticles shown\nPlayer plays airportnear\n"
            + "TiltBackHint hidden\nThrottleUpHint hidden\nParticles hidden\n"
            + ".*SpeedSlowHint shown\nParticles shown\n.*SpeedSlowHint hidden\n"
            + "WaypointHint shown\nWaypointHint hidden\n"
            + ".*Player plays airportnear\n.*CheckZone color RGBA\\(0, 1, 0, 1\\)\n"
            + "Player enter in trigger\nPlayer exit\n", output);
    }

    [Fact]
    public void J8_OtherCollidersChangeNoTaggedHint()
    {
        string output = Run(1, ToFlight, "enter Enemy StartZone", "enter Enemy PopupZone", "enter Enemy SlowZone",
            "enter Enemy WaypointZone", "exit Enemy WaypointZone", "enter Enemy CheckZone", "enter Enemy TestZone",
            "enter Enemy LowAltitudeZone", "wait 6");
        // None of the Player's reactions may show, though one untagged sound still plays.
        Assert.DoesNotMatch("ThrottleSpeedUpHint hidden|TiltBackHint hidden|SpeedSlowHint shown|WaypointHint|RGBA\\(0, 1|Player enter|LowAltitudeWarning shown", output);
        Assert.Equal(1, Count(output, "Player plays airportnear"));
    }

    [Fact]
    public void J9_LowAltitudeWarnsThenFails()
    {
        // Warned, left and warned again; the failure follows while the Player stays in the zone.
        string output = Run(1, ToFlight, "enter Player LowAltitudeZone", "wait 6", "exit Player LowAltitudeZone",
            "enter Player LowAltitudeZone", "wait 25");
        Assert.Matches("(?s)LowAltitudeWarning shown\n.*LowAltitudeWarning hidden\n.*LowAltitudeWarning shown\n"
            + ".*level fail alitude\nLevelFailPanel shown\n.*LowAltitudeWarning hidden\ntime scale 0\n", output);
    }

    [Fact]
    public void J10_LevelCompleteUnlocksTheNextLevel()
    {
        string output = Run(1, "send MainMenu OnPlay", "send Levels ButtonClick 3", "enter Player FinishZone", "wait 36");
        Assert.Matches("(?s)LevelCompletePanel shown\n.*time scale 0\n", output);
        // Completing level 3 sets the unlock for level 4, whose lock hides after a restart.
        Assert.Contains("Lock4 hidden", Run(1, "send MainMenu OnPlay"));
    }

    [Fact]
    public void J11_CrashFailsTheLevelOnce()
    {
        string output = Run(1, ToFlight, "enter Player Enemy", "exit Player Enemy", "enter Player Enemy");
        // Only the first contact fails the level; the later enter adds no panel and no sound.
        Assert.Matches("(?s)LevelFailPanel shown\n.*\ntime scale 0\nPlayer plays airportnear\n", output);
        Assert.Equal(1, Count(output, "LevelFailPanel shown"));
        Assert.Equal(1, Count(output, "Player plays"));
    }

    [Fact]
    public void J12_RunwayLightsBlink()
    {
        // The markers fall at about 0.9 s and 1.9 s, splitting the lights' 0.6 and 3 phases.
        string output = Run(1, ToFlight, "wait 0.9", Clock, "wait 1", Clock, "wait 0.2");
        Assert.Matches(@"(?s)(Light\d intensity 0\.6\n){4}.*==more==\n.*\n(Light\d intensity 3\n){4}==more==\n.*\n(Light\d intensity 0\.6\n){4}", output);
    }

    [Fact]
    public void J13_LoadingScreenHidesAfterTwoSeconds()
    {
        // Loading must still be on at about 1.9 s and hidden by about 2.1 s.
        Assert.Matches("(?s)==more==\n.*Loading hidden", Run(1, ToFlight, "wait 1.9", Clock, "wait 0.2"));
    }
}
