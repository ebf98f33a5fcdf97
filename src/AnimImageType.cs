/// <summary>
/// What an AnimeImage clip does when it reaches its last frame. The default, 0, names none of
/// these: the clip loops.
/// </summary>
public enum AnimImageType
{
    DELETION = 1,
    HIDDEN = 2,
    STOP = 3,
    ONEC = 4
}
