/*
 * Card effect that, each time it is enabled, makes the given number of equipment items of one
 * grade for the player.
 */
using UnityEngine;

public class GetEquipCardCommand : CardCommand
{
    private int m_Grade;
    private int m_Count;
    public GetEquipCardCommand(int grade, int count)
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
                for (int i = 0; i < m_Count; i++)
                {
                    // The second argument is 1, 2 or 3, because Unity's int Random.Range excludes
                    // its upper bound.
                    Singleton<PlayerManager>.Instance.MakeEquip(m_Grade, Random.Range(1,4));
                }
            }
        }
    }
}
