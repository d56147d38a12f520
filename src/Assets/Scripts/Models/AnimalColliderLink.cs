using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// Sits on an animal's child collider and names the animal a hit on it reaches.
    /// </summary>
    public class AnimalColliderLink : MonoBehaviour
    {
        public Animal Animal;
    }
}
