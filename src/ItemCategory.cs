/// <summary>
/// Sorts items into four categories, valued 0 to 3 in declaration order.
/// </summary>
public enum ItemCategory
{
    Weapon,
    Resource,
    Сlothing,
    Common
}
