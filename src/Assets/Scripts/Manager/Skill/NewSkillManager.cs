/*
 * Declares an internal class that has no members and no behavior.
 */
using Assets.Scripts.Utils;

namespace Assets.Scripts.Manager.Skill
{
    class NewSkillManager
    {
    }


}
