using Assets.Scripts.Scene.Body.Monster;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Manager.Skill.Trigger
{
    /// <summary>
    /// Empty placeholder class.
    /// </summary>
    class MonsterDeadSkillTrigger
    {
    }


}
