/*
 * Plain data holder for five stuff counts and a gold amount.
 */
using UnityEngine;

public class StuffData
{
    public int stuff1;
    public int stuff2;
    public int stuff3;
    public int stuff4;
    public int stuff5;
    public int gold;
}
