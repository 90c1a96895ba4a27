/*
 * Main saves any level numbers given, registers the two scene builders with EngineHost, loads
 * Loading and steps until the loaded level is Home, then reads back the banner and the ten level
 * buttons. The builders run only when EngineHost calls them. BuildHome fills the static
 * levelButtons array that the final report reads, so that report works only once Home has been
 * built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: builds the Loading and Home scenes in code as the scenes hold them,
/// loads Loading and runs frames until Terms has loaded Home, then prints what the player sees.
/// Level numbers given as arguments are saved first, as finished levels would have saved them.
/// </summary>
public static class Program
{
    /// <summary>
    /// Set by BuildHome and read by Main; stays null until Home is built.
    /// </summary>
    static GameObject[] levelButtons;

    public static void Main(string[] args)
    {
        EngineHost.Reset(Environment.TickCount);
        foreach (string arg in args)
        {
            // int.Parse throws on an argument that is not a whole number; an argument of 3 stores
            // key Level3 with value 3.
            int level = int.Parse(arg);
            PlayerPrefs.SetInt("Level" + level, level);
        }
        EngineHost.Register("Loading", BuildLoading);
        EngineHost.Register("Home", BuildHome);

        Application.LoadLevel("Loading");
        EngineHost.Step();
        // Has no limit, so it keeps stepping for as long as Home never becomes the loaded level.
        while (Application.loadedLevelName != "Home")
        {
            EngineHost.Step();
        }
        // One more step after Home loads, so the values printed below are those left after that
        // step.
        EngineHost.Step();

        Console.WriteLine("Scene: " + Application.loadedLevelName);
        Console.WriteLine("Banner: " + (GameManager.bannerView.IsVisible ? "shown" : "hidden"));
        for (int i = 0; i < levelButtons.Length; i++)
        {
            Transform button = levelButtons[i].transform;
            string state = button.GetComponent<Button>().interactable ? "open" : "locked";
            // Child 0 is Icon, because BuildHome parents it before Lock.
            if (button.GetChild(0).GetComponent<Animator>().enabled)
            {
                state += ", marked";
            }
            Console.WriteLine("Level " + (i + 1) + ": " + state);
        }
    }

    static void BuildLoading()
    {
        var manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<MainStatic>();
        AudioManager audio = manager.AddComponent<AudioManager>();
        // The three sources on one object are told apart only by these fields, since
        // GetComponent<AudioSource> gives just the first.
        audio.bgSource = manager.AddComponent<AudioSource>();
        audio.effectSource = manager.AddComponent<AudioSource>();
        audio.musicSource = manager.AddComponent<AudioSource>();
        new GameObject("Terms").AddComponent<Terms>();
        new GameObject("ManagerBanner").AddComponent<ManagerBanner>().status = 0;
    }

    static void BuildHome()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<FullScreen>();
        new GameObject("ManagerBanner").AddComponent<ManagerBanner>().status = 1;
        // 441000 samples at 44100 Hz make a clip 10 seconds long.
        new GameObject("Music").AddComponent<PlayMusic>().audioClip = AudioClip.Create("NhacNen", 441000, 1, 44100, false);

        levelButtons = new GameObject[10];
        for (int i = 0; i < levelButtons.Length; i++)
        {
            var button = new GameObject("Level" + (i + 1));
            // Only the first level (i == 0) starts open, on both the button and its icon.
            button.AddComponent<Button>().interactable = i == 0;
            var icon = new GameObject("Icon");
            icon.transform.SetParent(button.transform);
            icon.AddComponent<Button>().interactable = i == 0;
            icon.AddComponent<Animator>().enabled = false;
            var mark = new GameObject("Lock");
            mark.transform.SetParent(button.transform);
            levelButtons[i] = button;
        }
        new GameObject("ManagerChooseLevel").AddComponent<ManagerChooseLevel>().btnChooseLevel = levelButtons;
    }
}
