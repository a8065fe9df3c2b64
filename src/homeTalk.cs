/*
 * Loads per-level hint text from a spreadsheet-style XML resource into a static table keyed by
 * level ID and then by a country key, and looks entries up by the device language. The table is
 * shared by all instances and filled only once, by the first Start that finds it empty, so getInfo
 * returns an empty string until some instance has started.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// 提示，首页方块说的话
/// </summary>
public class homeTalk : MonoBehaviour {
    public static homeTalk instance;
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
    void Start () {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }

    /// <summary>
    /// 根据关卡获取当前语言下的提示文字
    /// </summary>
    public static string getInfo(int gameID)
    {
        // The Chinese variants map to one country key, Japanese maps to another, and every other
        // language falls back to a third.
        string contury = string.Empty;
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
        {
            contury = "中国";
        }
        else if (language == SystemLanguage.Japanese)
        {
            contury = "日本";
        }
        else
        {
            contury = "美国";
        }
        // A missing level or country entry prints a message and returns an empty string instead of
        // throwing.
        if (!langhuageDire.ContainsKey(string.Empty + gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }

        if (!langhuageDire[string.Empty + gameID].ContainsKey(contury))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + contury);
            return string.Empty;
        }
        return langhuageDire[string.Empty + gameID][contury];
    }

	private void newRead()
	{
		XmlDocument xmlDoc = new XmlDocument();
		// Turns off resolving external resources referenced by the XML.
		xmlDoc.XmlResolver = null;
		TextAsset load = Resources.Load("Data/homeTalk") as TextAsset;
		xmlDoc.LoadXml(load.text);
		XmlNodeList xmlNodeList = null;

		foreach (XmlNode xmlNode in xmlDoc.LastChild.ChildNodes)
		{
			// Picks the child whose first attribute is Sheet1; if several match, the last one
			// wins.
			if (xmlNode.Attributes.Count > 0 && xmlNode.Attributes[0].Value == "Sheet1")
			{
				xmlNodeList = xmlNode.FirstChild.ChildNodes;
			}
		}
		if (xmlNodeList != null)
		{
			int increase = 0;
			foreach (XmlNode xn in xmlNodeList)
			{
				if (xn.Name == "Row")
				{
					increase += 1;
					// The first Row is skipped as the header.
					if (increase == 1)
						continue;

					if (xn.ChildNodes[0] != null && xn.ChildNodes[0].ChildNodes[0] != null)
					{
						Dictionary<string, string> everyLanguage = new Dictionary<string, string>();

						// Cells are read by position: country, then level ID, then the text.
						string contury = xn.ChildNodes[0].ChildNodes[0].InnerText;
						string gameID = xn.ChildNodes[1].ChildNodes[0].InnerText;
						string outPut = xn.ChildNodes[2].ChildNodes[0].InnerText;
						everyLanguage.Add(contury, outPut);
						if (contury == string.Empty)
						{
							// An empty country cell ends the whole load, so no rows after it are
							// read.
							return;
						}
						if (!langhuageDire.ContainsKey(gameID))
						{
							langhuageDire.Add(gameID, everyLanguage);
						}
						else
						{
							if (!langhuageDire[gameID].ContainsKey(contury))
							{
								langhuageDire[gameID].Add(contury, outPut);
							}
							else
							{
								// A repeated level and country pair keeps the text of the later
								// row.
								langhuageDire[gameID][contury] = outPut;
							}
						}
					}


				}
			}
		}
	}
}
