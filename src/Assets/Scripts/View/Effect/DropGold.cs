/*
 * Declares an internal class that has no members and no behavior.
 */
using UnityEngine;

namespace Assets.Scripts.View.Effect
{
    class DropGold
    {

    }
}
