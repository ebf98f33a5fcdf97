/// <summary>
/// Monster movement, numbered as the config's move type: 1 horizontal, 2 vertical, 3 both.
/// </summary>
public enum MonsterMoveType
{
    HORIZONTAL = 1,
    VERTICAL = 2,
    HORIZONTALVERTICAL = 3
}
