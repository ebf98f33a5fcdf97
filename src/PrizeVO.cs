/*
 * Holds one prize slot: anchored position, assigned type and a time.
 */
using UnityEngine;

public class PrizeVO
{
    public Vector2 point;

    public PrizeType type;

    public float time;

}
