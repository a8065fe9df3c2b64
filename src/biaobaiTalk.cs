using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Confession texts from Resources "Data/biaobaiTalk": rows 1-3 the questions, 4-9 the answers.
/// read and find serve readMessagePanel's table too.
/// </summary>
public class biaobaiTalk : MonoBehaviour
{
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();

    void Start()
    {
        if (langhuageDire.Count == 0)
        {
            langhuageDire = read("Data/biaobaiTalk");
        }
    }

    public static string getInfo(int id)
    {
        return find(langhuageDire, id);
    }

    /// <summary> The text of id in the system language: "中国" for Chinese, else "美国". </summary>
    public static string find(Dictionary<string, Dictionary<string, string>> table, int id)
    {
        SystemLanguage lang = Application.systemLanguage;
        string contury = lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional ? "中国" : "美国";
        Dictionary<string, string> texts;
        string text;
        if (table.TryGetValue(id + "", out texts) && texts.TryGetValue(contury, out text))
        {
            return text;
        }
        print("当前EXCEl里没有该提示，请添加GameID--" + id);
        return string.Empty;
    }

    /// <summary> Reads the worksheet "Sheet1": rows of country, id, text after a header row. </summary>
    public static Dictionary<string, Dictionary<string, string>> read(string path)
    {
        Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>>();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml((Resources.Load(path) as TextAsset).text);
        foreach (XmlNode sheet in xmlDoc.LastChild.ChildNodes)
        {
            if (sheet.Attributes.Count == 0 || sheet.Attributes[0].Value != "Sheet1")
                continue;
            XmlNodeList rows = sheet.FirstChild.ChildNodes;
            for (int i = 1; i < rows.Count; i++)
            {
                string id = rows[i].ChildNodes[1].InnerText;
                if (!table.ContainsKey(id))
                {
                    table.Add(id, new Dictionary<string, string>());
                }
                table[id][rows[i].ChildNodes[0].InnerText] = rows[i].ChildNodes[2].InnerText;
            }
        }
        return table;
    }
}
