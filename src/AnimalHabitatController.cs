using UnityEngine;

/// <summary>
/// Its transform is the area an animal wanders in: the position is the centre, the x and z scale
/// the size.
/// </summary>
public class AnimalHabitatController : MonoBehaviour
{
}
