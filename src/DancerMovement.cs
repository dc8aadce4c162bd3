/*
 * Moves one dancer toward the destination set by the manager through its NavMeshAgent, and reports
 * its first arrival at each destination back to the manager. Awake finds the player by tag and the
 * manager by object name; SetNextDestination clears the arrival flag so the next arrival is
 * reported again.
 */
using UnityEngine;

namespace CompleteProject
{
    public class DancerMovement : MonoBehaviour
    {
        Transform player;              // Reference to the player's position.
        PlayerHealth playerHealth;      // Reference to the player's health.
        EnemyHealth enemyHealth;        // Reference to this enemy's health.
        NavMeshAgent nav;               // Reference to the nav mesh agent.

        Vector3 destination;

        DanceFloorManager danceFloorManagerScript;
        bool hasArrived;

        int id = -1;

        void Awake()
        {
            // Set up the references.
            player = GameObject.FindGameObjectWithTag("Player").transform;
            playerHealth = player.GetComponent<PlayerHealth>();
            enemyHealth = GetComponent<EnemyHealth>();
            nav = GetComponent<NavMeshAgent>();

            GameObject go = GameObject.Find("DanceFloorManager");
            if (go != null)
            {
                danceFloorManagerScript = go.GetComponent<DanceFloorManager>();
            }
            else
            {
                Debug.LogError("DancerMovement.Awake() Couldn't find DanceFloorManager");

            }
        }

        public void SetNextDestination(Vector3 newDestination)
        {
            destination = newDestination;
            hasArrived = false;
        }

        public void SetId(int id)
        {
            this.id = id;
        }

        void Update()
        {
            if (enemyHealth.currentHealth > 0 && playerHealth.currentHealth > 0)
            {
                float distX = Mathf.Abs(destination.x - transform.position.x);
                float distZ = Mathf.Abs(destination.z - transform.position.z);
                // Arrival means within 0.6 units on both x and z, ignoring height; hasArrived
                // limits the report to one per destination.
                if (distX <= .6 && distZ <= .6 && !hasArrived)
                {
                    if(danceFloorManagerScript != null)
                    {
                        // The flag is only set when a manager was found in Awake.
                        hasArrived = true;
                     danceFloorManagerScript.IncArrivedDancerCnt();
                    }
                   
                }

                // The destination is reissued every frame while both this dancer and the player
                // are alive.
                nav.SetDestination(destination);
            }
            else
            {
                // Once either health reaches zero, the agent is switched off and the dancer stops
                // steering.
                nav.enabled = false;
            }
        }
    }
}
