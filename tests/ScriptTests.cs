// What needs no scene, through the game's own classes on objects made with the engine
// stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the sound, screen and preference classes directly on GameObjects built in code, and
/// asserts on component state rather than on anything rendered. Each test builds its own objects
/// and hands them to the manager, using reflection where the list is private. It then makes one
/// fixed sequence of calls and checks the resulting playing, active or stored values.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// The SoundClass component carries the name the manager matches on; the AudioSource returned
    /// is what the asserts inspect.
    /// </summary>
    static AudioSource Sound(SoundName name)
    {
        GameObject go = new GameObject(name + "Sound");
        go.AddComponent<SoundClass>().name = name;
        return go.AddComponent<AudioSource>();
    }

    [Fact]
    public void SoundsArePlayedLoopedAndStoppedByName()
    {
        SoundName[] names = { SoundName.Button, SoundName.MainMenu, SoundName.GamePlay, SoundName.LevelFail };
        List<AudioSource> sources = names.Select(Sound).ToList();
        SoundManager manager = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Sounds is a non-public instance field, so the list is set by reflection, and its index
        // order matches names.
        typeof(SoundManager).GetField("Sounds", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, sources);

        manager.Play(SoundName.MainMenu, true);
        Assert.True(sources[1].isPlaying && sources[1].loop);
        manager.Play(names);
        // All four were started just before, so only index 0 stays playing.
        manager.StopExcept(SoundName.Button);
        Assert.Equal(new[] { true, false, false, false }, sources.Select(s => s.isPlaying));
        // Passing false turns off the looping that MainMenu got from the first Play call.
        manager.Play(names, false);
        Assert.False(sources[1].loop);
        manager.StopExcept(new[] { SoundName.MainMenu, SoundName.LevelFail });
        Assert.Equal(new[] { false, true, false, true }, sources.Select(s => s.isPlaying));
        manager.Stop(SoundName.LevelFail);
        Assert.False(manager.GetSound(SoundName.LevelFail).isPlaying);
    }

    [Fact]
    public void ScreensAreShownAndHiddenByName()
    {
        UIManager manager = new GameObject("Canvas").AddComponent<UIManager>();
        UIElementName[] names = { UIElementName.mainMenu, UIElementName.exit, UIElementName.helpScreen };
        manager.UIElementList = names.Select(name =>
        {
            GameObject go = new GameObject(name.ToString());
            // Screens start inactive, so every true from shown() comes from ShowUIElement.
            go.SetActive(false);
            UIElement screen = go.AddComponent<UIElement>();
            screen.UIName = name;
            return screen;
        }).ToList();
        Func<bool[]> shown = () => manager.UIElementList.Select(e => e.gameObject.activeSelf).ToArray();

        manager.ShowUIElement(UIElementName.mainMenu);
        manager.ShowUIElement(UIElementName.exit);
        Assert.Equal(new[] { true, true, false }, shown());
        manager.HideUIElement(UIElementName.exit);
        Assert.Equal(new[] { true, false, false }, shown());
        manager.ShowUIElement(UIElementName.helpScreen);
        // helpScreen was shown first, so this call must keep it active while hiding mainMenu.
        manager.HideAllUIElementExcept(UIElementName.helpScreen);
        Assert.Equal(new[] { false, false, true }, shown());
        manager.HideAllUIElement();
        Assert.Equal(new[] { false, false, false }, shown());
    }

    [Fact]
    public void PreferencesAreKeptInPlayerPrefsAndResetToOne()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid()));
        Preferences.Instance.Level = 3;
        Preferences.Instance.RateUs = 5;
        Preferences.Instance.LevelUnlock = 4;
        // trackcounter is written straight to PlayerPrefs rather than through Preferences, and
        // after Reset it reads 0, not 1.
        PlayerPrefs.SetInt("trackcounter", 6);
        // The Preferences setters store their values in PlayerPrefs under these keys.
        Assert.Equal(new[] { 3, 5, 4 }, new[] { "level", "rateUs", "levelUnlock" }.Select(k => PlayerPrefs.GetInt(k)));

        Preferences.Instance.Reset();
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Preferences.Instance.Level, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock });
        Assert.Equal(0, PlayerPrefs.GetInt("trackcounter"));
    }
}
