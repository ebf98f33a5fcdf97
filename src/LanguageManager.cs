/*
 * Loads localized strings from an XML resource into one dictionary per language and serves lookups
 * for the current language. Init must run before E returns anything but empty strings. It ends by
 * selecting type 0, which raises onChange so listeners can refresh their text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
public class LanguageManager
{
    public static LanguageManagerEvent onChange { get; set; } = new LanguageManagerEvent();
    private static Dictionary<string, string> ChineseSimplifiedDictionary = new Dictionary<string, string>();
    private static Dictionary<string, string> EnglishDictionary = new Dictionary<string, string>();
    private static XmlNodeList nodeList;

    public static void Init() 
    {
        TextAsset textAsset = (TextAsset)Resources.Load("Config/Language/LanguageConfig");
        
        XmlDocument xmlDocument = new XmlDocument(); 
        // A null resolver keeps the parser from fetching external entities or DTDs referenced by
        // the XML.
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(textAsset.text);  

        nodeList = xmlDocument.SelectSingleNode("Language").ChildNodes;

        foreach (var item in nodeList)
        {
            if (item is XmlComment) continue;
            XmlElement xmlElement = item as XmlElement;
            XmlNodeList nodeList2 = xmlElement.SelectNodes("Country");
            foreach (var item2 in nodeList2)
            {
                XmlElement xmlElement2 = item2 as XmlElement;
                switch (xmlElement2.GetAttribute("type"))
                {
                    case "0":
                        // Country type "0" fills the simplified Chinese table and "1" fills the
                        // English one; other types are ignored, and Add throws if an id repeats
                        // within one language.
                        ChineseSimplifiedDictionary.Add(xmlElement.GetAttribute("id"), xmlElement2.GetAttribute("text"));
                        break;
                    case "1":
                        EnglishDictionary.Add(xmlElement.GetAttribute("id"), xmlElement2.GetAttribute("text"));
                        break;
                    default:
                        break;
                }
            }
        }

        type = 0;
    }

    private static int m_type;
    public static int type
    {
        set
        {
            // onChange fires on every assignment, even when the value is unchanged.
            m_type = value;
            onChange.Invoke();
        }
        get
        {
            return m_type;
        }
    }
    public static string E(string value)
    {
        if (type == 0 && ChineseSimplifiedDictionary.ContainsKey(value))
        {
            return ChineseSimplifiedDictionary[value];
        }
        if (type == 1 && EnglishDictionary.ContainsKey(value))
        {
            return EnglishDictionary[value];
        }
        return "";
    }

    public static string T(string str, params string[] values) 
    {
        for (int i = 0; i < values.Length; i++)
        {
            // Replaces indexed placeholders one by one: T("Lv {0}/{1}", "3", "10") gives "Lv
            // 3/10", and braces without a matching index stay as written.
            str = str.Replace("{" + i + "}", values[i]);
        }
        return str;
    }

    public class LanguageManagerEvent : UnityEngine.Events.UnityEvent { }
}
