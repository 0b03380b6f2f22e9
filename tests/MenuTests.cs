/*
 * Tests the main menu and its settings: panel switching through ClickButton, scene loading, saved
 * volumes, screen mode, key bindings and locked saved games. MakeMenu fills every GameObject field
 * of Menu with a hidden object named after the field, so Shown can name the visible panels by
 * their field names, and PlayerPrefs entries set before the first Step act as saved settings.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    // The Menu scene: each panel and transition an object named after its field, hidden at first.
    static Menu MakeMenu()
    {
        Menu menu = Make<Menu>("Menu");
        foreach (FieldInfo field in typeof(Menu).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(menu, Make(field.Name));
            ((GameObject)field.GetValue(menu)).SetActive(false);
        }
        menu.musicsVolume = Make<Slider>("Slider");
        menu.soundsVolume = Make<Slider>("Slider");
        menu.resolutionScreen = new[] { Make<Toggle>("Toggle"), Make<Toggle>("Toggle") };
        menu.fullScreen = Make<Toggle>("Toggle");
        // Toggle i stands for screenWidth[i] × screeHeight[i]: 800×600 and 1024×768.
        menu.screenWidth = new[] { 800, 1024 };
        menu.screeHeight = new[] { 600, 768 };
        return menu;
    }

    /// <summary>
    /// Names come in the order GetFields returns Menu's fields, so the expected strings follow that
    /// order, not the click order.
    /// </summary>
    static string Shown(Menu menu) => string.Join(" ", typeof(Menu).GetFields()
        .Select(f => f.GetValue(menu)).OfType<GameObject>().Where(o => o.activeSelf).Select(o => o.name));

    static string ScreenMode() => Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full" : " windowed");

    [Fact]
    public void J1_MenuPanels()
    {
        Menu menu = MakeMenu();
        Engine.Step();
        menu.ClickButton("saveGame");
        Assert.Equal("saveGame transition backButton", Shown(menu));
        menu.ClickButton("back");
        Assert.Equal("transition2", Shown(menu));
        menu.ClickButton("settings");
        Assert.Equal("settings transition2 transition3 backButtonSettings", Shown(menu));
        menu.ClickButton("videoSettings");
        Assert.Equal("settings vidioSettings transition2 transition3 backButtonSettings", Shown(menu));
        menu.ClickButton("audioSettings");
        Assert.Equal("settings audioSettings transition2 transition3 backButtonSettings", Shown(menu));
        menu.ClickButton("control");
        menu.ClickButton("backSettings");
        menu.ClickButton("unknown");
        // After control, backSettings and an unknown name, only controlSettings and the
        // transitions show; the transitions then stay up past 0.4 s and are hidden by 0.6 s.
        Assert.Equal("controlSettings transition2 transition3", Shown(menu));
        Engine.Run(0.4f);
        Assert.Equal("controlSettings transition2 transition3", Shown(menu));
        Engine.Run(0.2f);
        Assert.Equal("controlSettings", Shown(menu));
    }

    [Fact]
    public void J2_MenuSceneChanges()
    {
        Menu menu = MakeMenu();
        Engine.Step();
        menu.ClickButton("LoadingScene1");
        Engine.Step();
        Assert.Equal("LoadingScene1", Application.loadedLevelName);
        string[] loading = { "LoadingScene1", "LoadingScene2", "LoadingScene2to3", "LoadingScene3", "LoadingSceneWithDragon" };
        // openScene maps scene1 to scene5 onto the loading scene at the same index of loading.
        for (int i = 0; i < 5; i++)
        {
            menu.openScene("scene" + (i + 1));
            Engine.Step();
            Assert.Equal(loading[i], Application.loadedLevelName);
        }
        menu.ClickButton("URL");
        Assert.Contains("Application.OpenURL: http", Output.ToString());
        Assert.False(Engine.hasQuit);
        menu.ClickButton("exit");
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void J3_Volumes()
    {
        PlayerPrefs.SetFloat("Music Volume", 0.3f);
        PlayerPrefs.SetFloat("Sounds Volume", 0.6f);
        AudioSource music = Make<AudioSource>("Music");
        AudioSource sound = Make<AudioSource>("Sound");
        Menu menu = MakeMenu();
        Engine.Step();
        // Saved volumes reach the music slider and the Sound source on the first Step; moving the
        // slider sets the Music source and saves the value.
        Assert.Equal(0.3f, menu.musicsVolume.value);
        Assert.Equal(0.6f, sound.volume);
        menu.musicsVolume.value = 0.8f;
        Engine.Step();
        Assert.Equal(0.8f, music.volume);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Music Volume"));

        // Engine.Reset clears the scene but not PlayerPrefs, so Settings in a new level applies
        // the saved 0.8 and 0.6 to the music and to the GameManager's source.
        Engine.Reset();
        AudioSource levelMusic = Make<AudioSource>("Music");
        GameManager gameManager = MakeGameManager();
        Make<Settings>("Settings");
        Engine.Step();
        Assert.Equal(0.8f, levelMusic.volume);
        Assert.Equal(0.6f, gameManager.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void J4_Screen()
    {
        Menu menu = MakeMenu();
        menu.fullScreen.isOn = true;
        Engine.Step();
        // Full screen uses 1920×1080 and locks the resolution toggles, so choosing a resolution
        // changes nothing.
        Assert.Equal("1920x1080 full", ScreenMode());
        Assert.All(menu.resolutionScreen, t => Assert.False(t.interactable));
        menu.resolutionScreen[0].isOn = true;
        menu.SetScreenResolution(0);
        Engine.Step();
        Assert.Equal("1920x1080 full", ScreenMode());

        menu.fullScreen.isOn = false;
        Engine.Step();
        // Leaving full screen applies the toggled entry, 800×600 from toggle 0;
        // SetScreenResolution(1) has no effect until toggle 1 is on.
        Assert.Equal("800x600 windowed", ScreenMode());
        Assert.All(menu.resolutionScreen, t => Assert.True(t.interactable));
        menu.SetScreenResolution(1);
        Assert.Equal("800x600 windowed", ScreenMode());
        menu.resolutionScreen[1].isOn = true;
        menu.SetScreenResolution(1);
        // After the screen is set to 1×1 full, SetFullScreen gives 1024×768 windowed, taken from
        // toggle 1 and the fullScreen toggle, which is off.
        Screen.SetResolution(1, 1, true);
        menu.SetFullScreen();
        Assert.Equal("1024x768 windowed", ScreenMode());
    }

    ToggleControl KeyToggle(string typeFight, string letter, int index)
    {
        ToggleControl toggle = Make<Toggle>("Key").gameObject.AddComponent<ToggleControl>();
        toggle.typeFight = typeFight;
        toggle.letter = letter;
        toggle.index = index;
        return toggle;
    }

    [Fact]
    public void J5_KeyBindings()
    {
        PlayerPrefs.SetString("BowAttack", "Z");
        Menu menu = MakeMenu();
        Toggle p = KeyToggle("SwordFight1", "P", 0).GetComponent<Toggle>();
        Toggle q = KeyToggle("SwordFight1", "Q", 0).GetComponent<Toggle>();
        Toggle o = KeyToggle("SwordFight1", "O", 0).GetComponent<Toggle>();
        Engine.Step();
        // Bindings with no saved entry get their defaults and are saved, while BowAttack keeps its
        // saved Z; occupiedKeys holds one key per fight type.
        Assert.Equal(new[] { "P", "O", "Z", "K", "J", "H", "M" }, menu.occupiedKeys);
        Assert.Equal("Z", PlayerPrefs.GetString("BowAttack"));
        Assert.Equal("M", PlayerPrefs.GetString("StuffAttack"));
        // A toggle for the fight type's own key is on and locked; a free letter is off and
        // selectable.
        Assert.True(p.isOn && !p.interactable);
        Assert.True(!q.isOn && q.interactable);
        // O is SwordFight2's key: off for SwordFight1, and not to be chosen.
        Assert.True(!o.isOn && !o.interactable);

        p.isOn = false;
        q.isOn = true;
        // OnChangeToggle saves the newly chosen Q within 0.1 s, frees P and locks Q;
        // detectChangeKey turns true and is false again by 0.3 s.
        menu.OnChangeToggle();
        Engine.Run(0.1f);
        Assert.Equal("Q", PlayerPrefs.GetString("SwordFight1"));
        Assert.Equal("Q", menu.occupiedKeys[0]);
        Assert.True(p.interactable && !q.interactable);
        Assert.True(menu.detectChangeKey);
        Engine.Run(0.2f);
        Assert.False(menu.detectChangeKey);
    }

    [Fact]
    public void J6_SavedGames()
    {
        PlayerPrefs.SetString("scene1", "open");
        PlayerPrefs.SetString("scene3", "open");
        PlayerPrefs.SetString("scene5", "open");
        PlayerPrefs.SetString("scene4", "closed");
        SavedGames saved = Make<SavedGames>("SavedGames");
        GameObject[] locks = { saved.lookedScene1 = Make("Lock"), saved.lookedScene2 = Make("Lock"), saved.loockedScene3 = Make("Lock"), saved.lookedScene4 = Make("Lock"), saved.lookedScene5 = Make("Lock") };
        Engine.Step();
        // Only scenes saved as "open" unlock: scene2 has no entry and scene4 holds "closed", so
        // their locks stay shown.
        Assert.Equal(new[] { false, true, false, true, false }, locks.Select(l => l.activeSelf));
    }
}
