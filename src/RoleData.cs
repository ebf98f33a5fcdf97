/// <summary>
/// Declares RoleData, a class with no fields and only an empty parameterless constructor.
/// </summary>
public class RoleData
{
	public RoleData()
	{
	}
}
