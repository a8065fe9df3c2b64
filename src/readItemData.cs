/*
 * Loads per-item values for the two characters from the Resources asset Data/itemPro, an XML
 * spreadsheet, into a static table. Start loads only when the table is empty. getInfo returns 0
 * for unknown items, the first value for type 1, and the second for any other type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;

public class readItemData : MonoBehaviour {

    /// <summary>
    /// key 物品名 索引一般从1开始  L1_hongse=红色  0 代表1模特  1代表 2模特
    /// </summary>
    public static  Dictionary<string, int[]> itemValues = new Dictionary<string, int[]>();

    public static  readItemData instance;
    public Text readData;

	void Start () {
        instance = this;
        if (itemValues.Count == 0)
        {
            newRead();
        }
    }
    public static int getInfo(string itemID, int avatarType)
    {
        if (!itemValues.ContainsKey(itemID))
        {
            return 0;
        }
        if (avatarType == 1)
            return itemValues[itemID][0];
        else
            return itemValues[itemID][1];
    }

    void newRead()
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        TextAsset textAsset = Resources.Load(@"Data/itemPro") as TextAsset;
        xmlDoc.LoadXml(textAsset.text);
        XmlNodeList topM = null;
        foreach (XmlNode element in xmlDoc.LastChild.ChildNodes)
        {
            // Rows come from the worksheet whose first attribute is Sheet1; if several match, the
            // last wins.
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
                    index++;
                    // The first Row is the header.
                    if (index == 1)
                    {
                        continue;
                    }
                    if (element.ChildNodes[0] != null && element.ChildNodes[0].ChildNodes[0] != null)
                    {
                        string key = element.ChildNodes[0].ChildNodes[0].InnerText;
                        string value1 = element.ChildNodes[1].ChildNodes[0].InnerText;
                        string value2 = element.ChildNodes[2].ChildNodes[0].InnerText;

                        // An empty item name ends the whole load, so later rows are ignored.
                        if (key == string.Empty)
                            return;
                        // For a repeated item name the first row is kept.
                        if (!itemValues.ContainsKey(key))
                        {
                            // int.Parse throws on a non-integer cell, which ends the load at that
                            // row.
                            int[] farr = new int[] { int.Parse(value1), int.Parse(value2) };
                            itemValues.Add(key, farr);
                        }
                        else
                        {
                            continue;
                        }
                    }

                }
            }
        }
    }
}
