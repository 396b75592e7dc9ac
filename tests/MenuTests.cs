/*
 * Exercises the menu scripts. PauseMenu and PauseMenuController toggle a pause on Escape by
 * setting the time scale to 0, and the controller also pauses and resumes its audio. Escape on a
 * controls screen returns to the menu rather than resuming. Reset, exit and index loads load their
 * scene at time scale 1. The remaining tests cover the main menu, the controls page and the ducky
 * image shown while the pointer is over it. Scene loads are seen through a sceneLoaded handler
 * that records the last scene name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    private string loaded;

    public MenuTests()
    {
        // Records each loaded scene's name so asserts can check which scene a button loaded.
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;
    }

    private static GameObject Hidden(string name)
    {
        // Starts inactive, as a menu panel is before it opens.
        GameObject obj = Make(name);
        obj.SetActive(false);
        return obj;
    }

    [Fact]
    public void PauseMenuPausesShowsControlsAndLeaves()
    {
        GameObject canvas = Make("MechCanvas"), menu = Hidden("Menu"), controls = Hidden("Controls");
        var pause = Make<PauseMenu>("PauseMenu");
        Engine.SetField(pause, "pauseMenu", menu);
        Engine.SetField(pause, "controllScreen", controls);
        Engine.Frame();

        Engine.Press("escape");
        Assert.True(menu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Pausing also hides the MechCanvas object, although the test never assigns it to the
        // pause menu.
        Assert.False(canvas.activeSelf);
        Engine.Press("escape");
        Assert.False(menu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(canvas.activeSelf);

        Engine.Press("escape");
        pause.ShowControls();
        Assert.True(controls.activeSelf);
        Assert.False(menu.activeSelf);
        // Escape on the controls screen goes back to the menu, and time stays frozen at 0.
        Engine.Press("escape");
        Assert.False(controls.activeSelf);
        Assert.True(menu.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        pause.ResetLevel();
        // ResetLevel loads "Level" and restores a time scale of 1.
        Assert.Equal(("Level", 1f), (loaded, Time.timeScale));
        // Freezing time again lets ExitGame be seen to restore the time scale too.
        Time.timeScale = 0f;
        pause.ExitGame();
        Assert.Equal(("MainMenu", 1f), (loaded, Time.timeScale));
    }

    [Fact]
    public void PauseMenuControllerPausesTheAudioToo()
    {
        var pause = Make<PauseMenuController>("PauseMenu");
        (pause.pauseMenu, pause.controllScreen) = (Hidden("Menu"), Hidden("Controls"));
        pause.source = pause.gameObject.AddComponent<AudioSource>();
        pause.source.Play();
        Engine.Frame();

        Engine.Press("escape");
        Assert.True(pause.pauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Pausing stops the audio, and resuming plays it again.
        Assert.False(pause.source.isPlaying);
        Engine.Press("escape");
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(pause.source.isPlaying);

        Engine.Press("escape");
        pause.controllScreen.SetActive(true);
        // ResumeLevel closes the controls screen as well as the menu.
        pause.ResumeLevel();
        Assert.False(pause.controllScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(pause.source.isPlaying);

        Time.timeScale = 0f;
        pause.ResetLevel();
        Assert.Equal(("Level", 1f), (loaded, Time.timeScale));
    }

    [Fact]
    public void MainMenuStartsShowsControlsAndQuits()
    {
        var mainMenu = Make<MainMenu>("MainMenu");
        GameObject controls = Hidden("Controls");
        Engine.SetField(mainMenu, "controllsScreen", controls);
        Engine.Frame();

        mainMenu.ShowControls();
        Assert.True(controls.activeSelf);
        Engine.Press("escape");
        Assert.False(controls.activeSelf);

        mainMenu.StartGame();
        Assert.Equal("Comic", loaded);

        bool quit = false;
        Action onQuit = () => quit = true;
        // QuitGame is observed through the quitting event; the handler is removed afterwards so it
        // does not outlive this test.
        Application.quitting += onQuit;
        mainMenu.QuitGame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void LoadByIndexLoadsThatSceneAtNormalSpeed()
    {
        Time.timeScale = 0f;
        Make<LoadSceneOnClick>("Loader").LoadByIndex(2);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ControlsPageOpensAndCloses()
    {
        var script = Make<ControlsMenuScript>("Controls");
        GameObject page = Hidden("Page");
        Engine.SetField(script, "controlsPage", page);
        script.openControls();
        Assert.True(page.activeSelf);
        script.closeControls();
        Assert.False(page.activeSelf);
    }

    [Fact]
    public void DuckiesShowWhileThePointerIsOver()
    {
        var ducky = Make<DisplayDucky>("Ducky");
        GameObject duckies = Hidden("Duckies");
        Engine.SetField(ducky, "duckies", duckies.AddComponent<Image>());
        // The test passes null event data to both handlers.
        ducky.OnPointerEnter(null);
        Assert.True(duckies.activeSelf);
        ducky.OnPointerExit(null);
        Assert.False(duckies.activeSelf);
    }
}
