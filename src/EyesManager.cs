/*
 * The constructor reads the Config/Eyes XML into eyesDataList: each Event under the Code root
 * becomes an EyesData and each Option inside it an EyesOption. The list is static and only
 * appended to, so a second construction duplicates every event, and GetEyesData, which returns the
 * first id match or null, keeps finding the earlier copy.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EyesManager{
    public static List<EyesData> eyesDataList = new List<EyesData>();
    public EyesManager(){
        TextAsset textAsset = (TextAsset)Resources.Load("Config/Eyes");
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(textAsset.text);
        XmlNode events = xmlDocument.SelectSingleNode("Code");
        foreach (XmlElement item in events.SelectNodes("Event")){
            EyesData eyesData = new EyesData();
            eyesDataList.Add(eyesData);
            eyesData.id = item.GetAttribute("id");
            eyesData.explain = item.GetAttribute("explain");
            eyesData.ending = item.GetAttribute("ending");
            foreach (XmlElement item1 in item.SelectNodes("Option")){
                EyesOption eyesOption = new EyesOption();
                eyesData.list.Add(eyesOption);
                eyesOption.explain = item1.GetAttribute("explain");
                eyesOption.skill = item1.GetAttribute("skill");
                // A missing attribute reads as an empty string. pay is split on commas, so "a,3"
                // gives type "a" and count "3", while a value without a comma throws.
                if(string.IsNullOrEmpty(item1.GetAttribute("pay"))){
                    eyesOption.payType = "";
                    eyesOption.payCount = "";
                }else{
                    eyesOption.payType = item1.GetAttribute("pay").Split(',')[0];
                    eyesOption.payCount = item1.GetAttribute("pay").Split(',')[1];
                }
            }
        }
    }

    public static EyesData GetEyesData(string id){
        foreach (var item in eyesDataList){
            if(item.id == id){
                return item;
            }
        }
        return null;
    }
}
public class EyesData{
    public string id;
    public string explain;
    public string ending;
    public List<EyesOption> list = new List<EyesOption>();
}
public class EyesOption{
    public string explain;
    public string skill;
    public string payType;
    public string payCount;
}
