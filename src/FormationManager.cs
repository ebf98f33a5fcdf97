/*
 * Holds the formation definitions, here only Formation_1000, in a singleton list.
 */
using System.Collections.Generic;

public class FormationManager : Singleton<FormationManager>{
    public List<FormationData> formationDataList{get;private set;}
    public FormationManager(){
        formationDataList = new List<FormationData>();
        formationDataList.Add(new Formation_1000());
    }
}
public class FormationData{
    public string id;
    public string name;
    public string skill;
    public virtual List<int> formation{get{return new List<int>();}}
}
public class Formation_1000:FormationData{
    /// <summary>
    /// Each read builds a new list, so callers can change it freely; the 15 flags are added five
    /// per line, and read that way the 1s form a cross.
    /// </summary>
    public override List<int> formation
    {get{
        List<int> list = new List<int>();
        list.Add(0);list.Add(0);list.Add(1);list.Add(0);list.Add(0);
        list.Add(0);list.Add(1);list.Add(1);list.Add(1);list.Add(0);
        list.Add(0);list.Add(0);list.Add(1);list.Add(0);list.Add(0);
        return list;
    }}
    public Formation_1000(){
        id = "1000";
        name = "十字阵";
        skill = "F1000";
    }
}
