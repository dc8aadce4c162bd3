using UnityEngine;
using UnityEngine.UI;
using CompleteProject;

namespace Example
{
    /// <summary>
    /// The engine's part: builds in code the scene that the editor would hold, and plays the
    /// player, whom no script moves.
    /// </summary>
    public static class DanceScene
    {
        public const float DeltaTime = 0.1f;

        public static GameObject player;
        public static Text scoreText;

        public static DanceFloorManager Build()
        {
            Scene.Clear();

            // Off the floor, so that it picks up no coin before CollectCoins walks it there.
            player = new GameObject("Player");
            player.tag = "Player";
            player.transform.position = new Vector3(0, 0, -25);
            player.AddComponent<PlayerHealth>();

            // Prefabs: only their instantiated copies take part in the scene.
            GameObject dancer = new GameObject("Dancer", false);
            dancer.AddComponent<DancerMovement>();
            dancer.AddComponent<EnemyHealth>();
            dancer.AddComponent<NavMeshAgent>();
            GameObject coin = new GameObject("Coin", false);
            coin.AddComponent<CoinPickup>();

            DanceFloorManager manager = new GameObject("DanceFloorManager").AddComponent<DanceFloorManager>();
            manager.playerHealth = player.GetComponent<PlayerHealth>();
            manager.dancerPrefabs = new GameObject[] { dancer };
            manager.coinPrefab = coin;
            manager.spawnPoints = new Transform[] { SpawnPoint(-20, -20), SpawnPoint(20, -20), SpawnPoint(-20, 20), SpawnPoint(20, 20) };

            // Each stroke as x, z pairs on the floor; +z is the top of the letter.
            manager.letter_F_Main_Spline = Spline(-6, -15, -6, -5, -6, 5, -6, 15, -1, 15, 4, 15, 8, 15);
            manager.letter_F_Bar_Spline = Spline(-6, 2, -2, 2, 2, 2, 6, 2);
            manager.letter_a_HookSpline = Spline(-5, 8, 0, 12, 6, 10, 6, 4, -10, 6, -10, -12, 6, -6);
            manager.letter_a_BarSpline = Spline(6, 4, 6, -1, 6, -5, 6, -10);
            manager.letter_b_HookSpline = Spline(-6, 4, 10, 10, 10, -16, -6, -10);
            manager.letter_b_BarSpline = Spline(-6, 16, -6, 6, -6, -4, -6, -14);
            manager.letter_c_HookSpline = Spline(8, 8, -12, 16, -12, -16, 8, -8);
            manager.letter_e_HookSpline = Spline(-8, 0, -3, 0, 3, 0, 8, 0, 8, 10, -8, 10, -8, 0, -8, -10, 4, -12, 8, -6);
            manager.letter_o_LeftSpline = Spline(0, 10, -13, 10, -13, -10, 0, -10);
            manager.letter_o_RightSpline = Spline(0, 10, 13, 10, 13, -10, 0, -10);
            manager.letter_k_HookSpline = Spline(8, 8, 4, 4, 0, 0, -6, -2, 0, -6, 4, -10, 8, -14);
            manager.letter_k_BarSpline = Spline(-6, 16, -6, 6, -6, -4, -6, -14);

            GameObject score = new GameObject("ScoreText");
            scoreText = score.AddComponent<Text>();
            score.AddComponent<ScoreManager>();

            return manager;
        }

        /// <summary>
        /// Puts the player on each coin on the floor in turn and logs the score text after each.
        /// </summary>
        public static void CollectCoins()
        {
            foreach (CoinPickup coin in Object.FindObjectsOfType<CoinPickup>())
            {
                player.transform.position = coin.transform.position;
                Scene.RunFrame(DeltaTime);  // the coin is picked up
                Scene.RunFrame(DeltaTime);  // ScoreManager shows it
                Debug.Log(scoreText.text);
            }
        }

        static Transform SpawnPoint(float x, float z)
        {
            Transform point = new GameObject("SpawnPoint").transform;
            point.position = new Vector3(x, 0, z);
            return point;
        }

        static BezierSpline Spline(params float[] xz)
        {
            BezierSpline spline = new GameObject("Spline").AddComponent<BezierSpline>();
            spline.points = new Vector3[xz.Length / 2];
            for (int i = 0; i < spline.points.Length; i++)
            {
                spline.points[i] = new Vector3(xz[2 * i], 0, xz[2 * i + 1]);
            }
            return spline;
        }
    }
}
