// The host's part of one level scene, as the engine would load it: builds the objects the game's
// scripts look up, then reads commands from standard input: `click PATH` clicks that object,
// `wait SECONDS` runs frames. After each it prints the active Texts with their paths.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        BuildScene();
        EngineHost.Run(0);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "click" && words.Length == 2)
                Click(words[1]);
            else if (words[0] == "wait" && words.Length == 2)
                EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else
                Console.WriteLine("commands: click PATH, wait SECONDS");
            Print();
        }
    }

    public static void BuildScene()
    {
        GameManager.GetInstance();
        Make("Data", typeof(homeTalk), typeof(otherInfo), typeof(readItemData), typeof(biaobaiTalk));
        Make("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text", typeof(Text));
        foreach (string item in new[] { "L1_hongse", "L2_baobao", "meiguihua999", "L2_lianaiglzhi" })
            Make("Canvas_ui/Root/uiPanel/items/" + item);
        Make("Canvas_ui/Root/uiPanel", typeof(gameSceneManager));
        Make("Canvas_scene/PanelRoot/scene1", typeof(scenePanel_common));
        for (int type = 1; type <= 2; type++)
        {
            string avatar = "Canvas_scene/PanelRoot/scene1/avatar" + type;
            foreach (string text in new[] { "/biaobai/Text", "/talk/info", "/chose/1/biaoti", "/chose/1/1/Text", "/chose/1/2/Text", "/hgd/Text" })
                Make(avatar + text, typeof(Text));
            Make(avatar + "/talk", typeof(Image)).SetActive(false);
            Make(avatar + "/chose").SetActive(false);
            ((AvatarContrl)Make(avatar).AddComponent(typeof(AvatarContrl))).avatarType = type;
        }
    }

    /// <summary> The object at that path, made with its parents where missing, given those components. </summary>
    public static GameObject Make(string path, params Type[] types)
    {
        Transform at = null;
        foreach (string part in path.Split('/'))
        {
            Transform next = at == null ? GameObject.Find(part)?.transform : at.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                if (at != null)
                    next.SetParent(at, false);
            }
            at = next;
        }
        foreach (Type type in types)
            at.gameObject.AddComponent(type);
        return at.gameObject;
    }

    public static void Click(string path)
    {
        IPointerClickHandler handler = GameObject.Find(path)?.GetComponent<IPointerClickHandler>();
        if (handler == null)
            Console.WriteLine("nothing to click at " + path);
        else
            handler.OnPointerClick(new PointerEventData());
    }

    static void Print()
    {
        foreach (string root in new[] { "Canvas_ui", "Canvas_scene" })
            Print(GameObject.Find(root).transform, root);
        Console.WriteLine("--");
    }

    static void Print(Transform t, string path)
    {
        if (!t.gameObject.activeSelf)
            return;
        Text text = t.GetComponent<Text>();
        if (text != null && text.text != "")
            Console.WriteLine(path + ": " + text.text);
        foreach (Transform child in t)
            Print(child, path + "/" + child.name);
    }
}
