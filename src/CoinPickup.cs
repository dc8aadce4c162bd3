using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Sits on the coin prefab. When the player reaches the coin it adds to the score, tells
    /// DanceFloorManager that one coin less is on the floor, and leaves the floor.
    /// </summary>
    public class CoinPickup : MonoBehaviour
    {
        Transform player;              // Reference to the player's position.

        DanceFloorManager danceFloorManagerScript;

        void Awake()
        {
            // Set up the references.
            player = GameObject.FindGameObjectWithTag("Player").transform;

            GameObject go = GameObject.Find("DanceFloorManager");
            if (go != null)
            {
                danceFloorManagerScript = go.GetComponent<DanceFloorManager>();
            }
            else
            {
                Debug.LogError("CoinPickup.Awake() Couldn't find DanceFloorManager");
            }
        }

        void Update()
        {
            // Reached the way a dancer arrives: x and z each within 0.6, height left out.
            float distX = Mathf.Abs(player.position.x - transform.position.x);
            float distZ = Mathf.Abs(player.position.z - transform.position.z);
            if (distX <= .6 && distZ <= .6)
            {
                ScoreManager.AddScoreForCoin();
                if (danceFloorManagerScript != null)
                {
                    danceFloorManagerScript.DecCoinCount();
                }
                Destroy(gameObject);
            }
        }
    }
}
