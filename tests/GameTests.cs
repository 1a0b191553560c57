/*
 * Drives the whole game through Game.Do script lines (waits in seconds, clicks that name an object
 * and a handler, and device tilt), then checks the scene by finding objects by name and reading
 * their positions, labels and components, and by reading the console log. The constructor clears
 * Host and points the console at a fresh StringWriter, so each test's log holds only the lines
 * written during that test. Tests also set PlayerPrefs and LevelManager fields directly to reach
 * states such as low fuel, a bought car or a high score. Parallel runs are turned off because
 * Host, PlayerPrefs and the other statics are shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game from the start (example/) in a cleared world, with frames and taps.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Everything written to the console during one test, including Debug.Log output and the stub
    /// services' sound, music, ad and leaderboard lines, so tests can assert on it as text.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // xUnit creates a new instance of the class for each test, so the clear runs before every
        // test.
        Host.Clear();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        // xUnit calls Dispose after each test, so a logged line containing error: fails the test
        // even when all its own asserts passed.
        Assert.DoesNotContain("error:", log.ToString());
    }

    static void Do(params string[] lines)
    {
        // Lines run in the order given, so one call can chain clicks and waits.
        foreach (string line in lines)
            Game.Do(line);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static LevelManager Level => LevelManager.Instance;
    /// <summary>
    /// The running player's transform, which exists only once Next has started a run.
    /// </summary>
    static Transform Car => Level.currentplayer.transform;
    /// <summary>
    /// Local x is the value the picker's slide tweens move.
    /// </summary>
    static float X(string name) => Find(name).transform.localPosition.x;
    static string Text(string name) => Find(name).GetComponent<UILabel>().text;

    /// <summary>
    /// Three seconds is past the startup delay: the first theory shows the main menu is absent at
    /// two seconds and present at three.
    /// </summary>
    static void Boot()
    {
        Game.Start();
        Do("wait 3");
    }

    /// <summary>
    /// Play then Next without moving the picker, which starts a run with the first car.
    /// </summary>
    static void Drive()
    {
        Boot();
        Do("click MainMenu OnPlayButtonClick", "click CharacterSelect OnNextButtonClicked");
    }

    static void AssertShowing(string panel)
    {
        // The expected side has one element, so any second panel found, or the wanted one missing,
        // fails the equality.
        Assert.Equal(new[] { panel }, new[] { "MainMenu", "CharacterSelect", "Tutorial", "GamePlay", "GameOver" }.Where(p => Find(p) != null));
    }

    /// <summary>
    /// An empty saved name loads BG0; each saved name BG1 to BG3 loads the texture of that name.
    /// </summary>
    [Theory]
    [InlineData("", "BG0")]
    [InlineData("BG1", "BG1")]
    [InlineData("BG2", "BG2")]
    [InlineData("BG3", "BG3")]
    public void StartLoadsTheMainMenuWithTheSavedBackground(string saved, string texture)
    {
        PlayerPrefs.SetString("CurrrentAppliedBG", saved);
        Game.Start();
        Do("wait 2");
        Assert.Null(Find("MainMenu"));
        Do("wait 1");
        AssertShowing("MainMenu");
        Assert.Equal(texture, Find("Background").GetComponent<UITexture>().mainTexture.name);
        // With IsAdsPurchased unset the remove-ads button is shown; the next test sets it to 1 and
        // expects it gone.
        Assert.NotNull(Find("RemoveAds"));
    }

    [Fact]
    public void RemoveAdsIsHiddenOnceBought()
    {
        PlayerPrefs.SetInt("IsAdsPurchased", 1);
        Boot();
        Assert.Null(Find("RemoveAds"));
    }

    [Fact]
    public void SoundAndMusicTogglesFlipAndStayFlipped()
    {
        Boot();
        // Play and then Home from the picker check that both flags survive leaving and re-entering
        // the menu.
        Do("click MainMenu OnSoundOnButtonClick", "click MainMenu OnMusicOnButtonClick", "click MainMenu OnPlayButtonClick", "click CharacterSelect OnHomeButtonClicked");
        // Both flags read 1 after one press each, so 1 marks the muted state, matching the
        // SoundOff and MusicOff buttons shown.
        Assert.Equal(new[] { 1, 1 }, new[] { GameManager.Instance.IsSoundOn, GameManager.Instance.IsMusicOn });
        Assert.Equal(new[] { "SoundOff", "MusicOff" }, new[] { "SoundOn", "SoundOff", "MusicOn", "MusicOff" }.Where(b => Find(b) != null));
        // Exactly one Click over the four presses: the later presses are silent because the stub
        // SoundManager drops effects while they are muted.
        Assert.Equal(1, log.ToString().Split("sound: Click").Length - 1);
        Assert.Contains("music: off", log.ToString());
        Do("click MainMenu OnSoundOffButtonClick", "click MainMenu OnMusicOffButtonClick");
        Assert.Equal(new[] { "SoundOn", "MusicOn" }, new[] { "SoundOn", "SoundOff", "MusicOn", "MusicOff" }.Where(b => Find(b) != null));
        // The log ends with a Click and then music: on, so the music button's click sound comes
        // before the music is turned back on.
        Assert.EndsWith("sound: Click\nmusic: on\n", log.ToString());
    }

    [Fact]
    public void SavedSoundAndMusicFlagsOneStartMuted()
    {
        // Saved flags of 1 mean muted, so the menu starts with the off buttons showing.
        PlayerPrefs.SetInt("IsSoundOn", 1);
        PlayerPrefs.SetInt("IsMusicOn", 1);
        Boot();
        Assert.NotNull(Find("SoundOff"));
        Assert.NotNull(Find("MusicOff"));
        Do("click MainMenu OnHelpButtonClicked");
        // The whole log is this one line: the muted start logs music: off, and the Help press adds
        // no Click because effects start muted.
        Assert.Equal("music: off\n", log.ToString());
    }

    [Fact]
    public void MenusMoveBetweenTheScreens()
    {
        Boot();
        // Restore on the tutorial leaves the tutorial showing.
        Do("click MainMenu OnHelpButtonClicked", "click Tutorial OnRestoreButtonClicked");
        AssertShowing("Tutorial");
        Do("click Tutorial OnHomeButtonClicked", "click MainMenu OnPlayButtonClick");
        AssertShowing("CharacterSelect");
        Do("click CharacterSelect OnHomeButtonClicked");
        AssertShowing("MainMenu");
    }

    [Fact]
    public void LeaderboardMoreGamesAndRemoveAdsAnswerTheirClicks()
    {
        Boot();
        Do("click MainMenu OnLeaderBoadButtonClick", "click MainMenu MoreGames", "click MainMenu OnRemoveAds");
        // Three Click sounds, one per press, with the leaderboard and full-screen ad lines between
        // them; the menu stays up throughout.
        Assert.EndsWith("sound: Click\nleaderboard: shown (stand-in, nothing sent)\nsound: Click\nads: full-screen ad (stand-in, nothing shown)\nsound: Click\n", log.ToString());
        AssertShowing("MainMenu");
    }

    [Fact]
    public void CarPickerSlidesTheCarsAndNextStartsARunWithTheFreeCar()
    {
        Boot();
        Do("click MainMenu OnPlayButtonClick", "click CharacterSelect OnLeftArrowButtonClicked", "wait 1");
        // The cars start at 0, 3000, 3000 (as a right press at the start leaves them); one left
        // press moves the shown car to -3000 and the next one to 0.
        Assert.Equal(new[] { -3000f, 0, 3000 }, new[] { X("Car1"), X("Car2"), X("Car3") });
        Assert.NotNull(Find("RightArrow"));
        Assert.InRange(Find("DisplayCar").transform.eulerAngles.y, 19, 22);
        Do("click CharacterSelect OnRightArrowButtonClicked", "wait 1");
        Assert.Equal(new[] { 0f, 3000, 3000 }, new[] { X("Car1"), X("Car2"), X("Car3") });
        // On the first car the right arrow is hidden; on the last, the left arrow is.
        Assert.Null(Find("RightArrow"));
        Do("click CharacterSelect OnNextButtonClicked");
        AssertShowing("GamePlay");
        Assert.Equal(GameManager.State.GAME_PLAY, GameManager.Instance.activeState);
        // Starting a run places the car at z between -5 and -4 and fills the fuel timer to 30.
        Assert.InRange(Car.position.z, -5, -4);
        Assert.InRange(Level.checktime, 29.9f, 30);
    }

    [Fact]
    public void PickerArrowsStopAtBothEnds()
    {
        Boot();
        Do("click MainMenu OnPlayButtonClick", "click CharacterSelect OnRightArrowButtonClicked", "wait 1");
        Assert.Equal(new[] { 0f, 3000, 3000 }, new[] { X("Car1"), X("Car2"), X("Car3") });
        // The third left press finds no further car, so the positions stop at -3000, -3000, 0.
        Do("click CharacterSelect OnLeftArrowButtonClicked", "click CharacterSelect OnLeftArrowButtonClicked", "click CharacterSelect OnLeftArrowButtonClicked", "wait 1");
        Assert.Equal(new[] { -3000f, -3000, 0 }, new[] { X("Car1"), X("Car2"), X("Car3") });
        Assert.Null(Find("LeftArrow"));
    }

    [Fact]
    public void LockedCarsStayLockedAndABoughtOneIsTaken()
    {
        Boot();
        Do("click MainMenu OnPlayButtonClick", "click CharacterSelect OnLeftArrowButtonClicked", "click CharacterSelect OnNextButtonClicked");
        // The second car is locked on a fresh save, so Next keeps the picker; the third car is
        // locked too.
        AssertShowing("CharacterSelect");
        Do("click CharacterSelect OnLeftArrowButtonClicked", "click CharacterSelect OnNextButtonClicked");
        AssertShowing("CharacterSelect");
        // With the third car shown, setting IsCar2Purchased is what lets Next start the run.
        PlayerPrefs.SetInt("IsCar2Purchased", 1);
        Do("click CharacterSelect OnNextButtonClicked");
        AssertShowing("GamePlay");
        Assert.InRange(Car.position.z, -5, -4);
    }

    [Fact]
    public void TheCarDrivesSteersWithinTheLimitAndTheHudFollows()
    {
        Drive();
        Do("tilt 0.5", "wait 1");
        // One second at tilt 0.5 carries the car from about -4.5 to about 15 in z.
        Assert.InRange(Car.position.z, 14, 16);
        Assert.InRange(Car.position.x, 4.5f, 4.8f);
        float x = Car.position.x;
        Do("wait 0.5", "tilt -0.5", "wait 0.01");
        // x did not grow during the extra half second at tilt 0.5, so the car sat at its steering
        // limit; the short wait at -0.5 then moves it back by 32 × 0.5 / 60, about 0.267.
        Assert.Equal(x, Car.position.x + 32 * 0.5f / 60, 3);
        Do("tilt 0", "click InputManager RightButtonPress", "wait 1");
        x = Car.position.x;
        Assert.InRange(x, -7.1f, -4.5f);
        Do("wait 0.5");
        // Holding right drives x negative until it stops changing, which the unchanged x over the
        // next half second shows.
        Assert.Equal(x, Car.position.x);
        Do("click InputManager RightButtonReleased", "click InputManager LeftButtonPress", "click InputManager LeftButtonReleased");
        // A left press and release with no wait between them leaves x greater by 32/60 + 2, about
        // 2.53.
        Assert.Equal(x + 32f / 60 + 2, Car.position.x, 3);

        Assert.InRange(Find("WheelLeft").transform.eulerAngles.x, 1000, 5000);
        Assert.Equal(Car.position.z - 6, Find("Main Camera").transform.position.z);
        // About three seconds of the thirty in the tank are used, so the fill is close to 27/30 =
        // 0.9.
        Assert.InRange(Find("Fuel").GetComponent<UISprite>().fillAmount, 0.88f, 0.9f);
        Assert.Equal(Level.coin_count.ToString(), Text("Score"));
        float z = Car.position.z;
        // Every road piece lies between 20 behind and 120 ahead of the car.
        Assert.All(RoadController.Instance.roads, road => Assert.InRange(road.transform.position.z, z - 20, z + 120));
        // At least one active pooled element lies ahead of the car.
        Assert.Contains(RoadController.Instance.pool, element => element.isActive && element.transform.position.z > z);
    }

    /// <summary>
    /// Activates the named pool element at the car's position, waits a few frames for the hit,
    /// requires the element to end at x -120, and returns the text of every GUIText object joined
    /// by spaces, which is where the popups appear.
    /// </summary>
    static string Hit(string name)
    {
        GameElement element = RoadController.Instance.pool.First(e => e.gameObject.name == name);
        element.Activate(Car.position);
        Do("wait 0.05");
        Assert.Equal(-120, element.transform.position.x);
        return string.Join(" ", Host.objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null).Select(t => t.text));
    }

    [Fact]
    public void PickupsAndCrashesScoreTimeAndShowTheirTexts()
    {
        Drive();
        // Fuel starts below full so the gas pickup's refill back to 30 can be seen.
        Level.checktime = 25;
        Assert.Equal("+25p", Hit("Coin"));
        Assert.Equal(25, Level.coin_count);
        // The pause lets the coin's popup go, so Hit returns the sack's text alone.
        Do("wait 0.3");
        Assert.Equal("+100p", Hit("Sack"));
        Assert.Equal(125, Level.coin_count);
        // Only the last word is checked, as earlier popups may still be showing.
        Assert.Equal("+GAS", Hit("Gas").Split(' ').Last());
        Assert.InRange(Level.checktime, 29.9f, 30);
        Assert.Equal("CRASH!", Hit("Obstacle").Split(' ').Last());
        // A crash takes 4 from the refilled 30, leaving about 26.
        Assert.InRange(Level.checktime, 25.9f, 26);
        Assert.Contains("sound: explosion", log.ToString());
        Do("wait 1");
        Assert.Equal("125", Text("Score"));

        Transform trigger = Find("CoinTrigger").transform;
        trigger.gameObject.tag = "Other";
        // With the trigger's tag changed, the element is not collected: no points and it stays
        // active.
        trigger.parent.GetComponent<GameElement>().Activate(Car.position);
        Do("wait 0.05");
        Assert.Equal(125, Level.coin_count);
        Assert.True(trigger.parent.GetComponent<GameElement>().isActive);
    }

    [Fact]
    public void FuelOutEndsTheRunAndOnlyABetterRunRaisesTheHighScore()
    {
        Drive();
        Do("wait 1");
        // One second of driving uses one unit of fuel.
        Assert.InRange(Level.checktime, 28.9f, 29.1f);
        Level.checktime = 0.5f;
        Level.coin_count = 300;
        // With 0.5 left the run is still on after 0.45 s and over after a further 0.1 s.
        Do("wait 0.45");
        AssertShowing("GamePlay");
        Do("wait 0.1");
        AssertShowing("GameOver");
        // The first finished run sets the high score to its own 300.
        Assert.Equal(new[] { "300", "300" }, new[] { Text("CurrentScore"), Text("HighScore") });

        Do("click GameOver OnRetryButtonClicked");
        AssertShowing("GamePlay");
        Assert.Equal(0, Level.coin_count);
        Assert.InRange(Level.checktime, 29.9f, 30);
        Level.coin_count = 200;
        // Fuel of exactly one frame ends the run within Host.Run(1), and the lower score of 200
        // leaves the high score at 300.
        Level.checktime = Time.deltaTime;
        Host.Run(1);
        AssertShowing("GameOver");
        Assert.Equal(new[] { "200", "300" }, new[] { Text("CurrentScore"), Text("HighScore") });
        Do("click GameOver OnHomeButtonClicked");
        AssertShowing("MainMenu");
    }

    [Fact]
    public void PauseStopsTheRunUntilResumeAndHomeLeavesIt()
    {
        Drive();
        Do("click GamePlay OnPauseButton", "wait 1");
        // The pause panel slides to local y 0 within a second and the pause button is hidden.
        Assert.Equal(0, Find("PausePanel").transform.localPosition.y);
        Assert.Null(Find("PauseButton"));
        float z = Car.position.z, fuel = Level.checktime;
        Do("wait 1");
        // While paused neither the car's z nor the fuel changes.
        Assert.Equal(new[] { z, fuel }, new[] { Car.position.z, Level.checktime });
        Do("click PausePanel OnResumeButtonClicked", "wait 1");
        Assert.Null(Find("PausePanel"));
        Assert.NotNull(Find("PauseButton"));
        // A second after resume the car has gone more than 15 units forward and used at least 0.9
        // fuel.
        Assert.True(Car.position.z > z + 15 && Level.checktime < fuel - 0.9f);
        // Home from pause switches to the main menu between 0.4 and 0.6 seconds after the press.
        Do("click GamePlay OnPauseButton", "click PausePanel OnHomeButtonClicked", "wait 0.4");
        AssertShowing("GamePlay");
        Do("wait 0.2");
        AssertShowing("MainMenu");
        Assert.Null(Find("PausePanel"));
    }

    [Fact]
    public void TheGunFiresWhileHeld()
    {
        Drive();
        Do("click GamePlay GunButtonPress", "wait 0.5");
        GameObject[] bullets = Host.objects.Where(o => o.name == "Bullet(Clone)").ToArray();
        // Half a second of holding fire leaves three bullets, the first already more than 10 ahead
        // of the car.
        Assert.Equal(3, bullets.Length);
        Assert.True(bullets[0].transform.position.z > Car.position.z + 10);
        Do("click GamePlay GunButtonReleased", "wait 1");
        // A second after release no bullet is left in the scene.
        Assert.DoesNotContain(Host.objects, o => o.name == "Bullet(Clone)");
    }

    [Fact]
    public void EachFlagScoresOnce()
    {
        Drive();
        Do("wait 3");
        // After three seconds of driving the flag score reads 30 and the Flag object is gone.
        Assert.Equal("30", Text("FlagScore"));
        Assert.Null(Find("Flag"));
    }

    [Theory]
    [InlineData("selection_ball_1", "Green Ball")]
    [InlineData("selection_ball_2", "Blue Ball")]
    [InlineData("selection_ball_3", "Red Ball")]
    [InlineData("selection_ball_4", "Yellow Ball")]
    [InlineData("Purple", "Purple")]
    public void ColourLabelNamesTheSelection(string key, string shown)
    {
        Boot();
        GameManager.Instance.FindingText = key;
        Do("click ColorLabel DisplayCOlorToSelect");
        Assert.Equal(shown, Text("ColorLabel"));
    }

    [Fact]
    public void DialogOkHidesTheDialog()
    {
        Boot();
        Do("click Dialog OnOKButtonClicked");
        // OK on the dialog removes it from the scene.
        Assert.Null(Find("Dialog"));
    }

    [Fact]
    public void GoButtonShowsTheGamePlayScreen()
    {
        Drive();
        Do("click GamePlay OnGoButton");
        // Go leaves the gameplay screen showing.
        AssertShowing("GamePlay");
    }
}
