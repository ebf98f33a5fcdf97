/// <summary>
/// Plain data holder: an int level and five float fields, with no behavior.
/// </summary>
public class EquipSpoilsChance
{
    public int level;
    public float g1;
    public float g2;
    public float g3;
    public float g4;
    public float g5;
}
