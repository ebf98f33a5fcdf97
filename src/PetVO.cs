/*
 * Serializable pet snapshot with JSON helpers: GetVO copies a Pet's fields, and the Parse
 * overloads convert to and from JSON through JsonUtility.
 */
using UnityEngine;

/** 宠物数据 **/
[System.Serializable]
public class PetVO
{
    public string id;
    public string petId;
    public string exp;
    public int level;
    public int isLock;
    public string skill;
    public Vector2 position;
    /// <summary>
    /// isLock becomes 1 or 0, exp is stored as text, and skill is left null.
    /// </summary>
    public static PetVO GetVO(Pet pet)
    {
        return new PetVO()
        {
            id = pet.id,
            petId = pet.modelId,
            exp = pet.exp.ToString(),
            level = pet.level,
            isLock = pet.isLock ? 1 : 0,
            position = pet.battlePosition
        };
    }

    public static string Parse(Pet pet)
    {
        return JsonUtility.ToJson(GetVO(pet));

    }
    public static string Parse(PetVO vo)
    {
        return JsonUtility.ToJson(vo);

    }

    public static PetVO Parse(string code)
    {
        return JsonUtility.FromJson<PetVO>(code);
    }
}
