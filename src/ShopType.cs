/// <summary>
/// What a shop sells: skills or pets.
/// </summary>
public enum ShopType
{
    SKILL,
    PET
}
