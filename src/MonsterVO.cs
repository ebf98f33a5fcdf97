/** 怪物数据 **/
[System.Serializable]
public class MonsterVO
{
    /** ID **/
    public string id;
    /** 名称 **/
    public string name;
    /** 速度 **/
    public float speed;
    /** 适应性 1轻 2中 3重 **/
    public int adapt;
    /** 类型 1通常 2精英 3稀有 4Boss **/
    public int type;
    /** 效果 1无 2矿 3雪 4炎 5雷 **/
    public int effect;
    /** 行为类型 0不动 1追着动 **/
    public int moveType;
    /**注释**/
    public string notes;
    /** 怪物资源 **/

    public UnityEngine.Object obj;
}
