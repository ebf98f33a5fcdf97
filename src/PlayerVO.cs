/*
 * Static gold, hp and mp values held for the whole process, starting at 0, 5 and 5.
 */
using UnityEngine;

public class PlayerVO
{
    static public int gold = 0;

    static public int hp = 5;

    static public int mp = 5;
}
