using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Each test starts with no objects, no saved settings and the default platform. </summary>
public abstract class GameTest
{
    protected const string Scene1 = "Canvas_scene/PanelRoot/scene1";
    protected const string Avatar1 = Scene1 + "/avatar1";
    protected const string Items = "Canvas_ui/Root/uiPanel/items/";
    protected const string TalkPanel = "Canvas_scene/PanelRoot/talkPanel(Clone)";
    protected const string TipPanel = "Canvas_ui/Root/tipPanel(Clone)";

    protected GameTest()
    {
        EngineHost.Clear();
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.systemLanguage = SystemLanguage.English;
        Application.loadedLevelName = null;
        GameManager.cur_level = 122;
    }

    /// <summary> The example's level scene, started. </summary>
    protected static void Level()
    {
        Program.BuildScene();
        EngineHost.Run(0);
    }

    /// <summary> scene1 with hidden children bg, btn_10 and btn_6 and those event scripts, started. </summary>
    protected static GameObject Scene1With(params Type[] events)
    {
        foreach (string child in new[] { "bg", "btn_10", "btn_6" })
            Program.Make(Scene1 + "/" + child).SetActive(false);
        GameObject scene = Program.Make(Scene1, events);
        EngineHost.Run(0);
        return scene;
    }

    protected static string TextAt(string path) => GameObject.Find(path)?.GetComponent<Text>().text;

    /// <summary> What the game and the stand-ins log while act runs. </summary>
    protected static string Log(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
