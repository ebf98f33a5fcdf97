/*
 * Lays out a prize board: each point object contributes its anchored position as a PrizeVO slot.
 * At start it loads the prize prefab and spawns the monster grid and luck draw objects as
 * children, then UpdatePrize clears every slot and places those two objects on randomly chosen
 * free slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizeBox : MonoBehaviour
{
    public List<GameObject> points = new List<GameObject>();

    public List<PrizeVO> vos = new List<PrizeVO>();

    public List<Object> rewards = new List<Object>();

    private GameObject monsterObject;
    private GameObject luckDrawObject;

    public string monster;

    private void Start()
    {
        rewards.Add(Resources.Load("Stage/Prize/PrizePreb"));

        monsterObject = Instantiate(Resources.Load("Stage/Prize/MonsterGrid"), transform) as GameObject;
        luckDrawObject = Instantiate(Resources.Load("Stage/Prize/LuckDraw"), transform) as GameObject;

        foreach (var item in points)
        {
            var vo = new PrizeVO()
            {
                point = item.GetComponent<RectTransform>().anchoredPosition
            };
            vos.Add(vo);
        }

        UpdatePrize();
    }

    public void UpdatePrize()
    {
        foreach (var item in vos)
        {
            item.type = PrizeType.NULL;
        }
        // GetVO marks its slot, so the STAR pick for the luck draw lands on a different point from
        // the monster; with two or more points both picks find a free slot.
        monsterObject.GetComponent<RectTransform>().anchoredPosition = GetVO(PrizeType.MONSTER).point;

        luckDrawObject.GetComponent<RectTransform>().anchoredPosition = GetVO(PrizeType.STAR).point;
    }

    public PrizeVO GetVO(PrizeType type)
    {
        // Random.Range with ints excludes the upper bound, so indexes run from 0 to Count-1; draws
        // repeat until a NULL slot comes up.
        PrizeVO vo = vos[Random.Range(0, vos.Count)];
        while (vo.type != PrizeType.NULL)
        {
            vo = vos[Random.Range(0, vos.Count)];
        }

        vo.type = type;

        return vo;
    }

    //奖励方式
    public void AddPrize()
    {
    }

    void Update()
    {
    }

}
