/// <summary>
/// Marks an object that has a level and gains experience (Role, DeviceRole, Skill).
/// </summary>
public interface IExperience
{
}
