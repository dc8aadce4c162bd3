using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// The player's health. DanceFloorManager spawns no dancers and DancerMovement stops every
    /// dancer once it is 0.
    /// </summary>
    public class PlayerHealth : MonoBehaviour
    {
        public int currentHealth = 100;
    }
}
