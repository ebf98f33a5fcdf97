/// <summary>
/// Something whose actions can be limited (Role, Body): buff effects add a limit and remove it
/// again when they end.
/// </summary>
public interface ILimit
{
    void AddLimit(RoleLimit value);

    void RemoveLimit(RoleLimit value, bool all = false);
}
