/*
 * Checks scene flow against the engine's level state: a timed loader with a transition, a timed
 * switch to the Menu level, an exit that saves progress and loads the next level once no trunks
 * remain open, the menu lock that saved progress removes, and an object kept across a load.
 * Timings are bracketed by two runs, one just before and one just after the expected switch.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void J7_LoadScene()
    {
        LoadScene loader = Make<LoadScene>("Loader");
        loader.nextSceneNumber = 3;
        loader.transition = Make("Transition");
        UnityEngine.Object.DontDestroyOnLoad(loader.gameObject);
        // At 0.7 s the transition shows and level 0 is still loaded; by 0.8 s level 3 is loaded
        // and the transition is hidden again.
        Engine.Run(0.7f);
        Assert.True(loader.transition.activeSelf);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.1f);
        Assert.False(loader.transition.activeSelf);
        Assert.Equal(3, Application.loadedLevel);
        // A second load would clear what the new scene holds.
        GameObject inNewScene = Make("Marker");
        Engine.Run(1f);
        Assert.True(inNewScene != null);
    }

    [Fact]
    public void J8_EndScene()
    {
        Make<EndScene>("End").time = 2f;
        // Time 2 keeps the level name unchanged at 1.9 s and switches it to Menu by 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void J9_NextScene()
    {
        Player player = MakePlayer(-5f);
        GameManager gameManager = MakeGameManager();
        // One open trunk blocks the exit: a full second inside it shows no saving image and stores
        // nothing under scene2.
        gameManager.numberOfOpenTrunks = 1;
        NextScene exit = Trigger("Exit", 0f).gameObject.AddComponent<NextScene>();
        exit.nextSceneNumber = 4;
        exit.saveScene = "scene2";
        exit.savingImage = Make("Saving");
        exit.savingImage.SetActive(false);
        player.transform.position = new Vector3(0f, 0f, 0f);
        Engine.Run(1f);
        gameManager.numberOfOpenTrunks = 0;
        player.transform.position = new Vector3(-5f, 0f, 0f);
        Engine.Run(1f);
        Assert.False(exit.savingImage.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("scene2"));

        // With no open trunks, entering stores open under scene2 and shows the saving image at
        // once; level 4 follows between 0.4 and 0.5 s later.
        player.transform.position = new Vector3(0f, 0f, 0f);
        Engine.Step();
        Assert.True(exit.savingImage.activeSelf);
        Assert.Equal("open", PlayerPrefs.GetString("scene2"));
        Engine.Run(0.4f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.1f);
        Assert.Equal(4, Application.loadedLevel);

        // Back in the menu, the level that the exit led to is unlocked.
        SavedGames saved = Make<SavedGames>("SavedGames");
        saved.lookedScene2 = Make("Lock");
        Engine.Step();
        Assert.False(saved.lookedScene2.activeSelf);
    }

    [Fact]
    public void J10_DonDestroyOnLoad()
    {
        GameObject kept = Make<DonDestroyOnLoad>("Kept").gameObject;
        GameObject other = Make("Other");
        Engine.Step();
        // Loading level 2 removes the plain object but not the one carrying DonDestroyOnLoad.
        Application.LoadLevel(2);
        Engine.Step();
        Assert.True(kept != null);
        Assert.True(other == null);
    }
}
