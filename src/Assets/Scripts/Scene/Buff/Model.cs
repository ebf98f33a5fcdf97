/*
 * Declares an internal class that has no members and no behavior.
 */
using Assets.Scripts.View.Effect;

namespace Assets.Scripts.Scene.Buff
{
    class Model
    {
    }
}
