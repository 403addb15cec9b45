/*
 * Checks the main-menu, settings, scene-loading and frame-cap scripts by handing each test's
 * command script to a Runner and comparing the printed lines, in order, with expected values. Some
 * tests also read the PlayerPrefs file the run leaves behind, whose lines are expected as key,
 * type letter and value separated by tabs. Each test builds its own Runner in a using, so it
 * starts from an empty prefs directory. The graphics-settings test runs two scripts on one Runner,
 * so the second start reads what the first one saved.
 */
namespace Game.Tests;

// The main menu: first-start language, language toggles, new game, options and quit, settings, loading the main scene.
public class MenuTests
{
    /// <summary>
    /// In the first row the Steam language schinese is saved as chinese and turns on the Chinese
    /// toggle; in the second, a language the menu has no entry for falls back to english.
    /// </summary>
    [Theory]
    [InlineData("schinese", "chinese", "chineseToggle")]
    [InlineData("klingon", "english", "englishToggle")]
    public void FirstStartTakesTheLanguageFromSteam(string steam, string saved, string toggle)
    {
        using var r = new Runner();
        // Env entries are copied into the child process's environment, so this variable is the
        // only input that differs between the two rows.
        r.Env["STEAM_LANGUAGE"] = steam;
        // One frame lets the manager's start-up run before anything is read; o[0] is the toggle
        // state and o[1] is the dump of every stored pref.
        var o = r.Lines($"add MenuGameManager\nframes 1\nprint MenuGameManager.{toggle}.isOn\nprint PlayerPrefs.All\n");
        Assert.Equal("True", o[0]);
        Assert.Contains($"language: {saved}", o[1]);
        // Checking the file as well as the in-memory dump shows the language is written to disk as
        // a string entry (type letter s).
        Assert.Contains($"language\ts\t{saved}", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void LanguageTogglesSaveTheLanguageAndRetextTheMenu()
    {
        using var r = new Runner();
        // No language is saved, so the first print shows the English text; after the German toggle
        // is on, ToggleChanged retexts both kinds of text entry. The Italian switch at the end has
        // no Italian text filled in.
        var o = r.Lines(@"add MenuGameManager
fill MenuGameManager.allLanguage 1 LanguageText
fill MenuGameManager.allLanguage2 1 LanguageTextMeshPro
set MenuGameManager.allLanguage[0].english Start
set MenuGameManager.allLanguage[0].german Spiel starten
set MenuGameManager.allLanguage2[0].german STANDARD
add LanguageTextItemInfo Info
set Info.LanguageTextItemInfo.german Tastatur
frames 1
print MenuGameManager.allLanguage[0].txt.text
set MenuGameManager.englishToggle.isOn false
set MenuGameManager.germanToggle.isOn true
call MenuGameManager.ToggleChanged()
print MenuGameManager.allLanguage[0].txt.text
print MenuGameManager.allLanguage2[0].txt.text
call Info.LanguageTextItemInfo.SetLanguage()
print Info.LanguageTextItemInfo.txt.showedName
call PlayerPrefs.SetString(language, italian)
call MenuGameManager.ToggleChanged(italian)
print MenuGameManager.allLanguage[0].txt.text
");
        // The German text survives the Italian switch, so with no Italian text the entry keeps
        // what it last showed instead of being cleared.
        Assert.Equal(new[] { "Start", "Spiel starten", "STANDARD", "Tastatur", "Spiel starten" }, o);
    }

    [Fact]
    public void NewGameAsksBeforeWipingASaveAndKeepsTheSettings()
    {
        using var r = new Runner();
        // Load is disabled with no save (False) and enabled once savedgamestatus is gameissaved
        // (True). With a save present, StartGame only opens the confirmation panel, and money is
        // still 500 until AreYouSureNewGame is called.
        var o = r.Lines(@"add MenuGameManager
frames 1
print MenuGameManager.loadGameBtn.interactable
call PlayerPrefs.SetString(savedgamestatus, gameissaved)
call PlayerPrefs.SetFloat(money, 500)
frames 1
print MenuGameManager.loadGameBtn.interactable
call MenuGameManager.StartGame()
print MenuGameManager.areYouSureNewGamePanel.parameters
call PlayerPrefs.GetFloat(money)
call MenuGameManager.AreYouSureNewGame()
frames 1
print MenuGameManager.loadGameBtn.interactable
print MenuGameManager.editCharacterCanvas.activeSelf
print PlayerPrefs.All
");
        // The first six lines are the prints before the prefs dump; o[6] is the dump taken after
        // the new game was confirmed.
        Assert.Equal(new[] { "False", "True", "{open: True}", "500", "False", "True" }, o[..6]);
        // Confirming a new game removes progress such as money but keeps settings. resolutionIndex
        // 1 is present although this script never set it.
        Assert.DoesNotContain("money", o[6]);
        Assert.Contains("language: english", o[6]);
        Assert.Contains("resolutionIndex: 1", o[6]);
    }

    [Fact]
    public void OptionsVolumeGenderAndQuitWithConfirmation()
    {
        using var r = new Runner();
        // Set Woman is checked twice: the Girl animator has no parameters 1.4 s after the call and
        // has setidle by 1.6 s. The quit panel opens before QuitComplete is called.
        var o = r.Lines(@"add MenuGameManager
add Animator Girl
add MenuCharacterSetter Girl
call MenuGameManager.OpenOptionsPanel()
print MenuGameManager.optionsPanelAnim.parameters
set MenuGameManager.mainMenuVolumeSlider.value 0.4
call MenuGameManager.MainMenuSoundSlider()
print MenuGameManager.mySource.volume
call MenuGameManager.SetWoman()
wait 1.4
print Girl.Animator.parameters
wait 0.2
print Girl.Animator.parameters
call MenuGameManager.QuitButton()
print MenuGameManager.areYouSureQuitPanel.parameters
call MenuGameManager.QuitComplete()
print MenuGameManager.language
");
        // Six prints run but the last line is Application.Quit, not the language: QuitComplete
        // ends the run, so the final print never executes.
        Assert.Equal(new[] { "{open: True}", "0.4", "{}", "{setidle: True}", "{open: True}", "Application.Quit" }, o);
        string prefs = File.ReadAllText(r.Prefs);
        // The slider value is saved as a float (type f) as well as applied to the menu's audio
        // source.
        Assert.Contains("mainmenuvolume\tf\t0.4", prefs);
        Assert.Contains("playergender\ts\twoman", prefs);
    }

    /// <summary>
    /// A main-menu Settings object with a terrain wired to TerrainOptimizer. Both runs of the
    /// restore test build this same scene, so the second run is a fresh start.
    /// </summary>
    const string SettingsScene = "add Settings\nset Settings.isMainMenu true\nadd Terrain Land\nadd TerrainOptimizer\nset TerrainOptimizer.myTerrain Land\n";

    [Fact]
    public void GraphicsSettingsAreRestoredAtTheNextStart()
    {
        using var r = new Runner();
        // The first run only changes settings and its output is discarded; what carries over is
        // the prefs file in the shared directory.
        r.Run(SettingsScene + @"frames 1
call Settings.SetQuality(2)
call Settings.SetFullscreen(false)
call Settings.SetResolution(0)
call Settings.RemoveAllGrass(true)
call Settings.SetAntiAlising(true)
call Settings.InvertVertical(true)
");
        // The second run changes nothing and prints what the start-up restored.
        var o = r.Lines(SettingsScene + @"frames 1
print QualitySettings.level
print Screen.fullScreen
print Screen.currentResolution.width
print Settings.removeGrassToggle.isOn
print Settings.antialisingToggle.isOn
print Land.Terrain.treeDistance
call PlayerPrefs.GetInt(invertvertical)
");
        // The expected lines are: quality 2, windowed, resolution index 0 gives width 1280, grass
        // removed, antialiasing on, tree distance 300, and the invert flag stored as the int 10
        // for true.
        Assert.Equal(new[] { "2", "False", "1280", "True", "True", "300", "10" }, o);
    }

    [Fact]
    public void ASavedResolutionOutOfRangeIsIgnored()
    {
        using var r = new Runner();
        // A saved index of 7 is written before the scene starts. The screen then reports 1920 and
        // the stored index becomes 1.
        var o = r.Lines("call PlayerPrefs.SetInt(resolutionIndex, 7)\n" + SettingsScene + "frames 1\nprint Screen.currentResolution.width\ncall PlayerPrefs.GetInt(resolutionIndex)\n");
        Assert.Equal(new[] { "1920", "1" }, o);
    }

    [Fact]
    public void InGameSettingsApplyAndSave()
    {
        using var r = new Runner();
        // Each component list gets one entry so that PostProcess and Antialising have something to
        // switch off.
        var o = r.Lines(@"add InGameMenuSettings
fill InGameMenuSettings.ctaaAntiAllising 1
fill InGameMenuSettings.ampliyfOcclusions 1
call InGameMenuSettings.SetSensivity(2.5)
print InGameMenuSettings.cameraController.sensSettings
call InGameMenuSettings.SetVolume(-20)
print InGameMenuSettings.myMixer.values
call InGameMenuSettings.MotionBlur(true)
call InGameMenuSettings.Bloom(false)
print InGameMenuSettings.lightingBox.motionBlurEnabled
print InGameMenuSettings.pppVolume.Bloom_Enabled
call InGameMenuSettings.PostProcess(false)
print InGameMenuSettings.ampliyfOcclusions[0].enabled
call InGameMenuSettings.Antialising(false)
print InGameMenuSettings.ctaaAntiAllising[0].enabled
call InGameMenuSettings.VSYNCSET(1)
print Application.targetFrameRate
call InGameMenuSettings.RemoveAllGrass(true)
print InGameMenuSettings.terrainOptimizer.myTerrain.detailObjectDistance
call InGameMenuSettings.MainMenuBtn()
print InGameMenuSettings.areYouSurePanel.activeSelf
call InGameMenuSettings.ConfirmMainMenu()
");
        // VSYNCSET(1) gives a target frame rate of 60, and RemoveAllGrass(true) gives a detail
        // distance of 20. The main-menu button only shows the confirmation panel; ConfirmMainMenu
        // then loads CharacterCustomization.
        Assert.Equal(new[] { "2.5", "{volume: -20}", "True", "False", "False", "False", "60", "20", "True", "Scene loaded: CharacterCustomization" }, o);
        string prefs = File.ReadAllText(r.Prefs);
        // Booleans are stored as ints (motion blur on is 10, bloom off is 0), while the grass
        // state is a string.
        foreach (string kv in new[] { "ingamesens\tf\t2.5", "generalmixervolume\tf\t-20", "motionblur\ti\t10", "bloom\ti\t0", "postprocess\ti\t0", "antialiasing\ti\t0", "vsyncrate\ti\t60", "grassStatus\ts\tremovegrass" })
            Assert.Contains(kv, prefs);
    }

    [Fact]
    public void LoadingTheMainSceneWaitsForTheSpaceBar()
    {
        using var r = new Runner();
        // There are six lines for four prints: the two lines before the progress text appear right
        // after LoadButton. Progress shows 25% after two frames, the prompt shows by frame five
        // and is still there at frame ten, and the scene only becomes Main after Space.
        var o = r.Lines(@"add SceneLoaderExample
call SceneLoaderExample.LoadButton()
frames 2
print SceneLoaderExample.m_Text.text
frames 3
print SceneLoaderExample.m_Text.text
frames 5
print SceneLoaderExample.m_Text.text
key Space
frames 2
print SceneManager.loadedScene
");
        Assert.Equal(new[] { "Scene loaded: Main", "Pro :0", "Loading progress: 25%", "Press the space bar to continue", "Press the space bar to continue", "Main" }, o);
    }

    [Fact]
    public void FpsIsCappedInTheMenuAndUncappedInTheGame()
    {
        using var r = new Runner();
        // Setting menuFps applies before any frame runs (30). One frame of FpsLimiter uncaps the
        // rate (-1), and SetFps applies its targetFps (75).
        var o = r.Lines(@"add MenuManager
set MenuManager.menuFps 30
print Application.targetFrameRate
add FpsLimiter
set FpsLimiter.targetFps 75
frames 1
print Application.targetFrameRate
call FpsLimiter.SetFps()
print Application.targetFrameRate
");
        Assert.Equal(new[] { "30", "-1", "75" }, o);
    }
}
