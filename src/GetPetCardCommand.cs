/*
 * Card effect that, each time it is enabled, gives the player the given number of pets drawn at
 * random from one grade's pet list.
 */
using System.Collections.Generic;

public class GetPetCardCommand : CardCommand
{
    private int m_Grade;
    private int m_Count;
    public GetPetCardCommand(int grade,int count)
    {
        m_Grade = grade;
        m_Count = count;
    }
    
    private bool _enabled;
    public override bool enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            this._enabled = value;
            if (this._enabled)
            {
                List<string> idList = PetManager.GetPetList(m_Grade);
                for (int i = 0; i < m_Count; i++)
                {
                    // The index runs from 0 to Count-1 because int Range excludes its maximum;
                    // each draw is independent, so one pet can come up twice.
                    Singleton<PlayerManager>.Instance.AddPet(idList[UnityEngine.Random.Range(0, idList.Count)], 1);
                }
            }
        }
    }
}
