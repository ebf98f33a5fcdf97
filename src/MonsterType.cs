/// <summary>
/// Monster grade, numbered as the config's grade: 1 common, 2 rare, 3 elite, 4 boss.
/// </summary>
public enum MonsterType
{
    COMMON = 1,
    RARE = 2,
    ELITE = 3,
    BOSS = 4
}
