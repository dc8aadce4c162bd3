/*
 * Spawns a row of dancers at startup and then steers them, as a group, through a repeating
 * sequence of letter shapes laid along Bezier splines. Start spawns maxDancers and gives them the
 * first shape. Each dancer's movement script reports back through IncArrivedDancerCnt. When Update
 * sees the arrived count reach maxDancers, it advances the sequence index and calls
 * SetNextLetterStage, whose pattern method hands out new spline points and resets the count.
 * Separately, Update refills the floor with coins whenever the coin count, lowered through
 * DecCoinCount, falls to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CompleteProject
{
    public class DanceFloorManager : MonoBehaviour
    {
        public PlayerHealth playerHealth;

        public float spawnTime = 3f;

        public GameObject[] dancerPrefabs;

        public Transform[] spawnPoints;

        /// <summary>
        /// Both dictionaries are keyed by the id given to each dancer at spawn; ids start at 1
        /// because newDancerIdCnt is incremented before use.
        /// </summary>
        Dictionary<int, GameObject> dancersGO = new Dictionary<int, GameObject>();
        Dictionary<int, Transform> dancersTransform = new Dictionary<int, Transform>();
        /// <summary>
        /// Holds DancerMovement scripts in spawn order; the pattern methods assign spline points by
        /// position in this list, so dancers without that component are left out of every pattern.
        /// </summary>
        ArrayList dancerMovementScriptArray = new ArrayList();

        /// <summary>
        /// Also the arrival target checked in Update: the sequence only advances once this many
        /// arrival reports have come in since the last pattern was set.
        /// </summary>
        uint maxDancers = 30;

        int newDancerIdCnt = 0;

        public GameObject coinPrefab;
        public int maxCointOnFloor = 5;

        // P A T T E R N   S T U F F 

        public BezierSpline letter_F_Main_Spline;
        public BezierSpline letter_F_Bar_Spline;
        public int letterF_Frequency = 10;
        public bool letterF_LookForward = true;

        /// <summary>
        /// Counts arrival reports since the last pattern; every pattern method that gets past its
        /// guard sets it back to zero.
        /// </summary>
        int arrivedDancerCnt;

        /// <summary>
        /// Number of coins this manager counts as on the floor; raised by AddCoin and lowered by
        /// DecCoinCount.
        /// </summary>
        int coinOnFloor;

        void Start()
        {
            // Spawning must come first, since the pattern methods read the movement-script list
            // and the transform dictionary filled here, and return at once while the dictionary is
            // empty.
            Spawn(maxDancers);

            SetDancerPatternLetterF();
        }

        void Spawn(uint howMany)
        {
            // No dancers are spawned once the player's health is zero or below.
            if (playerHealth.currentHealth <= 0f)
            {
                return;
            }

            GameObject go = null;
            int spawnPointIndex = 0;

            float minX = -20;

            // Unsigned integer division, then converted to float: for howMany = 30, 40 / 30 gives
            // 1, so the x values handed out run -19, -18, ... up to 10.
            float incX = (40u / howMany);

            while (howMany > 0)
            {
                // Find a random index between zero and one less than the number of spawn points.
                spawnPointIndex = Random.Range(0, spawnPoints.Length);
                // Added before use, so the first dancer gets minX + incX rather than -20.
                minX = minX + incX;

                newDancerIdCnt++;
                // Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
                go = SpawnDancer(dancerPrefabs[0], spawnPoints[spawnPointIndex], new Vector3(minX, 0, 0), newDancerIdCnt);
                // Only dancers that were actually created are recorded, each under the id just
                // issued.
                if (go != null)
                {
                    dancersGO.Add(newDancerIdCnt, go);
                    dancersTransform.Add(newDancerIdCnt, go.transform);
                }

                howMany--;
            }
        }

        GameObject SpawnDancer(GameObject basePrefab, Transform spawnPoint, Vector3 destination, int id)
        {
            // The clone takes the spawn point's position and rotation; the Vector3 passed in is
            // not applied here.
            GameObject newDancer = Instantiate(basePrefab, spawnPoint.position, spawnPoint.rotation) as GameObject;
            if (newDancer != null)
            {
                DancerMovement dancerMovementScript = newDancer.GetComponent<DancerMovement>();
                // The id is set and the script recorded only when the prefab carries a
                // DancerMovement, so the list may be shorter than the dictionaries.
                if (dancerMovementScript != null)
                {
                    dancerMovementScript.SetId(id);
                    dancerMovementScriptArray.Add(dancerMovementScript);
                }
            }

            return newDancer;
        }

        /// <summary>
        /// Called by each dancer once per destination when it gets within range of its target.
        /// </summary>
        public void IncArrivedDancerCnt()
        {
            ++arrivedDancerCnt;
        }

        public void DecCoinCount()
        {
            // Keeps the count from going below zero if more coins are reported than were counted.
            if (coinOnFloor == 0) return;
            --coinOnFloor;
        }

        void AddCoin()
        {
            // Tops the floor up to maxCointOnFloor in one call, each coin at a random point of the
            // 40-by-40 square centred on the origin at height 0; with the default of 5 and an
            // empty floor, five coins are created.
            while (coinOnFloor < maxCointOnFloor)
            {
                float x = Random.Range(-20f, 20f);
                float z = Random.Range(-20f, 20f);
                Vector3 position = new Vector3(x, 0, z);
                Instantiate(coinPrefab, position, Quaternion.identity);

                ++coinOnFloor;
            }
        }

        void Update()
        {
            // Coins are only replaced once all counted coins are gone, not one by one.
            if (coinOnFloor == 0)
            {
                Debug.Log("Creating coins!");
                AddCoin();
            }

            // Compared against maxDancers, not the number actually spawned.
            if (arrivedDancerCnt >= maxDancers)
            {
                // Incremented before use: Start already applied the pattern at index 0, so the
                // first advance goes to index 1, and after the last entry it wraps to 0.
                spawnSeqIndex++;
                if (spawnSeqIndex >= facebookSequence.Length)
                {
                    spawnSeqIndex = 0;
                }

                SetNextLetterStage(facebookSequence[spawnSeqIndex]);
            }
        }

        /// <summary>
        /// Position in the sequence array used by Update; starts at 0.
        /// </summary>
        int spawnSeqIndex;

        public BezierSpline letter_a_HookSpline;
        public BezierSpline letter_a_BarSpline;
        public BezierSpline letter_b_HookSpline;
        public BezierSpline letter_b_BarSpline;
        public BezierSpline letter_c_HookSpline;
        public BezierSpline letter_e_HookSpline;
        public BezierSpline letter_o_LeftSpline;
        public BezierSpline letter_o_RightSpline;
        public BezierSpline letter_k_HookSpline;
        public BezierSpline letter_k_BarSpline;

        enum SpawnLetterEnum
        {
            Letter_a,
            Letter_b,
            Letter_c,
            Letter_e,
            Letter_f,
            Letter_o,
            Letter_k,
            Letter_G,
            Letter_J,
            Letter_VertBar,
            Letter_HorBar,
        }

        /// <summary>
        /// Order in which Update applies the letter patterns; repeated entries apply the same
        /// pattern twice in a row.
        /// </summary>
        SpawnLetterEnum[] facebookSequence = new SpawnLetterEnum[]
        {
            SpawnLetterEnum.Letter_f,
            SpawnLetterEnum.Letter_a,
            SpawnLetterEnum.Letter_c,
            SpawnLetterEnum.Letter_e,
            SpawnLetterEnum.Letter_b,
            SpawnLetterEnum.Letter_o,
            SpawnLetterEnum.Letter_o,
            SpawnLetterEnum.Letter_k,
            SpawnLetterEnum.Letter_G,
            SpawnLetterEnum.Letter_G,
            SpawnLetterEnum.Letter_J
        };

        SpawnLetterEnum[] ggjSequence = new SpawnLetterEnum[]
        {
            SpawnLetterEnum.Letter_G,
            SpawnLetterEnum.Letter_G,
            SpawnLetterEnum.Letter_J,
        };

        /// <summary>
        /// Maps a sequence entry onto its pattern method.
        /// </summary>
        void SetNextLetterStage(SpawnLetterEnum state)
        {

            Debug.Log("SetNextLetterStage() state: " + state);

            switch (state)
            {
                case SpawnLetterEnum.Letter_a:
                    SetDancerPatternLetter_a();
                    break;

                case SpawnLetterEnum.Letter_b:
                    SetDancerPatternLetter_b();
                    break;

                case SpawnLetterEnum.Letter_c:
                    SetDancerPatternLetter_c();
                    break;

                case SpawnLetterEnum.Letter_e:
                    SetDancerPatternLetter_e();
                    break;

                case SpawnLetterEnum.Letter_f:
                    SetDancerPatternLetterF();
                    break;

                case SpawnLetterEnum.Letter_o:
                    SetDancerPatternLetter_o();
                    break;

                case SpawnLetterEnum.Letter_k:
                    SetDancerPatternLetter_k();
                    break;

                // These cases set no pattern and leave arrivedDancerCnt as it is, so on the next
                // frame Update still finds the count at or above maxDancers and moves straight on
                // to the following entry.
                case SpawnLetterEnum.Letter_G:
                    break;

                case SpawnLetterEnum.Letter_J:
                    break;
            }
        }

        /// <summary>
        /// Splits the dancer list between two splines: the first 75 percent, rounded down, go to
        /// the main spline and the rest to the bar. With 30 dancers, 22 get points at t = 0, 1/22,
        /// ..., 21/22 and the remaining 8 get t = 0, 1/8, ..., 7/8, so each group is spaced evenly
        /// from the start of its spline without one landing on its end.
        /// </summary>
        void SetDancerPatternLetterF()
        {
            Debug.Log("SetDancerPatternLetterF()");
            int cnt = dancerMovementScriptArray.Count;
            int mainToothCnt = (int)(cnt * .75);
            int barToothCnt = cnt - mainToothCnt;
            // The check runs after the split is worked out; on return no destinations change and
            // arrivedDancerCnt keeps its value.
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / mainToothCnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < mainToothCnt)
            {
                newDestination = letter_F_Main_Spline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }

            normalizedIndex = 1f / barToothCnt;

            int barSplineIndex = 0;
            // i carries on from the first loop, so this loop covers exactly the dancers the main
            // spline did not.
            while(i < cnt)
            {
                Vector3 pos = letter_F_Bar_Spline.GetPoint(barSplineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(pos);

                ++i;
                ++barSplineIndex;
            }

            // Restarting the count makes Update wait for fresh arrival reports for these new
            // destinations.
            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// Same scheme as the F pattern, using this letter's hook and bar splines and the same 75
        /// percent split: 22 and 8 for 30 dancers.
        /// </summary>
        void SetDancerPatternLetter_a()
        {
            Debug.Log("SetDancerPatternLetter_a()");
            int cnt = dancerMovementScriptArray.Count;
            int mainToothCnt = (int)(cnt * .75);
            int barToothCnt = cnt - mainToothCnt;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / mainToothCnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < mainToothCnt)
            {
                newDestination = letter_a_HookSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }

            normalizedIndex = 1f / barToothCnt;

            int barSplineIndex = 0;
            while (i < cnt)
            {
                Vector3 pos = letter_a_BarSpline.GetPoint(barSplineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(pos);

                ++i;
                ++barSplineIndex;
            }

            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// Same two-spline scheme with a 45 percent split: for 30 dancers, 13.5 rounds down to 13
        /// on the hook and 17 on the bar.
        /// </summary>
        void SetDancerPatternLetter_b()
        {
            Debug.Log("SetDancerPatternLetter_b()");
            int cnt = dancerMovementScriptArray.Count;
            int mainToothCnt = (int)(cnt * .45);
            int barToothCnt = cnt - mainToothCnt;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / mainToothCnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < mainToothCnt)
            {
                newDestination = letter_b_HookSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }

            normalizedIndex = 1f / barToothCnt;

            int barSplineIndex = 0;
            while (i < cnt)
            {
                Vector3 pos = letter_b_BarSpline.GetPoint(barSplineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(pos);

                ++i;
                ++barSplineIndex;
            }

            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// All dancers go on one spline at t = i / cnt; for 30 dancers that is 0, 1/30, ..., 29/30.
        /// </summary>
        void SetDancerPatternLetter_c()
        {
            Debug.Log("SetDancerPatternLetter_c()");
            int cnt = dancerMovementScriptArray.Count;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / cnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < cnt)
            {
                newDestination = letter_c_HookSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }
            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// Same single-spline spacing as the c pattern, on the e hook spline.
        /// </summary>
        void SetDancerPatternLetter_e()
        {
            Debug.Log("SetDancerPatternLetter_e()");
            int cnt = dancerMovementScriptArray.Count;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / cnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < cnt)
            {
                newDestination = letter_e_HookSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }
            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// Halves the list between the left and right splines: 15 and 15 for 30 dancers; with an
        /// odd count the extra dancer goes to the right spline.
        /// </summary>
        void SetDancerPatternLetter_o()
        {
            Debug.Log("SetDancerPatternLetter_o()");
            int cnt = dancerMovementScriptArray.Count;
            int mainToothCnt = (int)(cnt * .5);
            int barToothCnt = cnt - mainToothCnt;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / mainToothCnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < mainToothCnt)
            {
                newDestination = letter_o_LeftSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }

            normalizedIndex = 1f / barToothCnt;

            int barSplineIndex = 0;
            while (i < cnt)
            {
                Vector3 pos = letter_o_RightSpline.GetPoint(barSplineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(pos);

                ++i;
                ++barSplineIndex;
            }

            arrivedDancerCnt = 0;
        }

        /// <summary>
        /// Two-spline scheme with a 40 percent split: 12 dancers on the hook and 18 on the bar for
        /// 30.
        /// </summary>
        void SetDancerPatternLetter_k()
        {
            Debug.Log("SetDancerPatternLetter_k()");
            int cnt = dancerMovementScriptArray.Count;
            int mainToothCnt = (int)(cnt * .4);
            int barToothCnt = cnt - mainToothCnt;
            if (letterF_Frequency <= 0 || dancersTransform == null || dancersTransform.Count == 0)
                return;

            float normalizedIndex = 1f / mainToothCnt;
            int i = 0;
            int splineIndex = 0;
            Vector3 newDestination;
            while (i < mainToothCnt)
            {
                newDestination = letter_k_HookSpline.GetPoint(splineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(newDestination);

                ++i;
                ++splineIndex;
            }

            normalizedIndex = 1f / barToothCnt;

            int barSplineIndex = 0;
            while (i < cnt)
            {
                Vector3 pos = letter_k_BarSpline.GetPoint(barSplineIndex * normalizedIndex);
                ((DancerMovement)dancerMovementScriptArray[i]).SetNextDestination(pos);

                ++i;
                ++barSplineIndex;
            }

            arrivedDancerCnt = 0;
        }
    }
}
