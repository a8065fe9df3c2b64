/*
 * Loads localized text from the Resources asset Data/OtherInfo, an XML spreadsheet, into a static
 * table keyed by ID and then by region label. getInfo looks entries up for the device's system
 * language. Awake loads only when the table is empty, so the asset is read once per run even with
 * several instances. Until then every lookup returns an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class otherInfo : MonoBehaviour {

    public static otherInfo instance;

    //游戏中交互引导
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
    void Awake()
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }


    public static string getInfo(int gameID)
    {
        // All three Chinese settings map to 中国, Japanese maps to 日本, and every other language maps
        // to USA. These labels must match the sheet's first column exactly.
        string contury = string.Empty ;
        switch(Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                contury = "中国";
                break;
            case SystemLanguage.Japanese:
                contury = "日本";
                break;
            default:
                contury = "USA";
                break;
        }

        // A missing ID or region logs a message and returns an empty string. For example,
        // getInfo(29) on an English device reads the entry under "29" and then "USA".
        if (!langhuageDire.ContainsKey(gameID + ""))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }
        else
        {
            if (!langhuageDire[gameID + ""].ContainsKey(contury))
            {
                print("当前EXCEl里没有该国家提示，请添加Contury--" + contury);
                return string.Empty;
            }
            else
            {
                return langhuageDire[gameID + ""][contury];
            }
        }
    }

    void newRead()
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser does not fetch external DTDs or entities.
        xmlDoc.XmlResolver = null;
        TextAsset textAsset = Resources.Load("Data/OtherInfo") as TextAsset;
        xmlDoc.LoadXml(textAsset.text);
        XmlNodeList topM = null;
        // Uses the worksheet whose first attribute is Sheet1 and takes rows from its first child.
        // If several match, the last one wins.
        foreach (XmlNode element in xmlDoc.LastChild.ChildNodes)
        {
            if (element.Attributes.Count > 0 && element.Attributes[0].Value == "Sheet1")
            {
                topM = element.FirstChild.ChildNodes;
            }
        }
        if (topM != null)
        {
            int index = 0;
            foreach (XmlNode element in topM)
            {
                if (element.Name == "Row")
                {
                    // The first Row is the header and is skipped.
                    index++;
                    if (index == 1)
                    {
                        continue;
                    }
                    // Columns are region, ID and text. A row whose first cell is empty is skipped,
                    // but one with fewer than three filled cells throws.
                    if (element.ChildNodes[0] != null && element.ChildNodes[0].ChildNodes[0] != null)
                    {
                        Dictionary<string, string> _dic = new Dictionary<string, string>();
                       string contury = element.ChildNodes[0].ChildNodes[0].InnerText;   
                       string gameID = element.ChildNodes[1].ChildNodes[0].InnerText;

                       string info = element.ChildNodes[2].ChildNodes[0].InnerText;

                        _dic.Add(contury, info);
                        // An empty region label ends the whole load, so later rows are ignored.
                        if (contury == string.Empty)
                            return;
                        // The first row for an ID creates its inner table. Later rows add regions,
                        // and a repeated region overwrites, so the last duplicate wins.
                        if (!langhuageDire.ContainsKey(gameID))
                        {
                            langhuageDire.Add(gameID, _dic);
                        }
                        else
                        {
                            if (!langhuageDire[gameID].ContainsKey(contury))
                            {
                                langhuageDire[gameID].Add(contury, info);
                            }
                            else
                            {
                                langhuageDire[gameID][contury] = info;
                            }
                        }
                    }

                }
            }
        }
    }
}
