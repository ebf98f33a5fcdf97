/*
 * Draws the connector between two talent nodes. It keeps the color set in the editor and starts
 * out white. UpdateData switches it to the saved color once some requirement from either node
 * names one of the two nodes and the player's skill with that id reaches the required level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TalentLine : MonoBehaviour
{
    Color color;
    Image image;

    public TalentImage talent;

    public TalentImage talent1;


    RectTransform rect;
    RectTransform rect1;
    RectTransform rect2;

    void Awake()
    {
        image = GetComponent<Image>();
        // The editor color is saved before white replaces it, and it is restored only when a
        // requirement is met.
        color = image.color;
        image.color = Color.white;
    }

    public void UpdateData()
    {

        List<TalentRequireData> idLevelList = new List<TalentRequireData>();

        foreach (var item in talent.require)
        {
            // Each entry lists alternatives separated by || and written as id:level. For example,
            // "A:2||B:1" yields (A,2) and (B,1). A missing colon or a non-integer level throws.
            var vs = item.Split(new string[] { "||" }, System.StringSplitOptions.None);
            foreach (var item1 in  vs)
            {
                var s = new TalentRequireData();
                s.id = item1.Split(':')[0];
                s.level = int.Parse(item1.Split(':')[1]);
                idLevelList.Add(s);
            }
        }

        foreach (var item in talent1.require)
        {
            var vs = item.Split(new string[] { "||" }, System.StringSplitOptions.None);
            foreach (var item1 in vs)
            {
                var s = new TalentRequireData();
                s.id = item1.Split(':')[0];
                s.level = int.Parse(item1.Split(':')[1]);
                idLevelList.Add(s);
            }
        }

        foreach (var item in idLevelList)
        {
            // Requirements that name talents outside this line are ignored.
            if(item.id == talent.id || item.id == talent1.id)
            {
                var skill = Singleton<PlayerManager>.Instance.GetSkill(item.id);
                // The first requirement that is met colors the line and ends the method.
                if (skill != null && skill.level >= item.level)
                {
                    image.color = color;
                    return;
                }
            }
        }
    

        image.color = Color.white;
    }

    /// <summary>
    /// Returns whichever endpoint has the id, or null when neither does.
    /// </summary>
    private TalentImage GetTalent(string id)
    {
        if (talent.id == id)
        {
            return talent;
        }
        if (talent1.id == id)
        {
            return talent1;
        }
        return null;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
