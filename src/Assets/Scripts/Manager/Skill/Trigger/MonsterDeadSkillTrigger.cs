/*
 * Declares an internal class that has no members and no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Manager.Skill.Trigger
{
    class MonsterDeadSkillTrigger
    {
    }


}
