using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// One dancer's health. DancerMovement stops the dancer once it is 0.
    /// </summary>
    public class EnemyHealth : MonoBehaviour
    {
        public int currentHealth = 100;
    }
}
