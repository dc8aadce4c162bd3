using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CompleteProject;
using Example;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class DanceFloorTests
    {
        readonly StringWriter log = new StringWriter();
        readonly DanceFloorManager manager;

        /// <summary>
        /// xUnit creates a new instance for each test, so each test has its own log and a newly
        /// built scene, because Build clears the shared scene first.
        /// </summary>
        public DanceFloorTests()
        {
            Console.SetOut(log);
            manager = DanceScene.Build();
        }

        static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Scene.RunFrame(DanceScene.DeltaTime);
            }
        }

        /// <summary>
        /// Scene objects are kept in the order they were added, so index i is the i-th dancer
        /// spawned.
        /// </summary>
        static DancerMovement[] Dancers()
        {
            return UnityEngine.Object.FindObjectsOfType<DancerMovement>();
        }

        static int CoinsOnFloor()
        {
            return UnityEngine.Object.FindObjectsOfType<CoinPickup>().Length;
        }

        static Vector3 Target(DancerMovement dancer)
        {
            return dancer.GetComponent<NavMeshAgent>().destination;
        }

        /// <summary>
        /// The letters that SetNextLetterStage has logged so far.
        /// </summary>
        string[] Stages()
        {
            // Each line is trimmed after the split on '\n', so a trailing '\r' does not stay on
            // the letter name.
            return log.ToString().Split('\n')
                .Where(line => line.StartsWith("SetNextLetterStage() state: Letter_"))
                .Select(line => line.Trim().Substring("SetNextLetterStage() state: Letter_".Length))
                .ToArray();
        }

        [Fact]
        public void SpawnsThirtyDancersWithIdsOneToThirty()
        {
            // A single frame must already have spawned all 30 dancers.
            RunFrames(1);

            FieldInfo id = typeof(DancerMovement).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal(Enumerable.Range(1, 30), Dancers().Select(dancer => (int)id.GetValue(dancer)));
        }

        [Fact]
        public void SpawnsNoDancersOnceThePlayerHasNoHealth()
        {
            manager.playerHealth.currentHealth = 0;
            RunFrames(1);

            Assert.Empty(Dancers());
        }

        [Fact]
        public void LetterFPutsTwentyTwoDancersOnTheMainSplineAndEightOnTheBar()
        {
            // After two frames every dancer must already have its target on F.
            RunFrames(2);

            DancerMovement[] dancers = Dancers();
            for (int i = 0; i < 30; i++)
            {
                // For example, dancer 21 aims at t = 21/22 along the main stroke, and dancer 22 at
                // t = 0, the start of the bar.
                Vector3 expected = i < 22
                    ? manager.letter_F_Main_Spline.GetPoint(i / 22f)
                    : manager.letter_F_Bar_Spline.GetPoint((i - 22) / 8f);
                // The tolerance only absorbs float rounding between the two GetPoint evaluations.
                Assert.True((Target(dancers[i]) - expected).magnitude < 1e-4f, "dancer " + i);
            }
        }

        [Fact]
        public void LettersAdvanceThroughTheSequenceAndWrapToF()
        {
            // The loop stops at the f stage or after 2000 frames, so a sequence that never wraps
            // fails the assertion instead of hanging.
            for (int frame = 0; frame < 2000 && !Stages().Contains("f"); frame++)
            {
                RunFrames(1);
            }

            Assert.Equal(new[] { "a", "c", "e", "b", "o", "o", "k", "G", "G", "J", "f" }, Stages());
        }

        [Fact]
        public void AnArrivalIsCountedOncePerDestination()
        {
            RunFrames(2);
            DancerMovement[] dancers = Dancers();
            foreach (DancerMovement dancer in dancers)
            {
                dancer.GetComponent<NavMeshAgent>().speed = 0;
            }

            // 29 dancers standing on their spots for many frames stay 29 arrivals.
            for (int i = 0; i < 29; i++)
            {
                dancers[i].transform.position = Target(dancers[i]);
            }
            RunFrames(50);
            Assert.Empty(Stages());

            // The 30th arrival completes F, so exactly one stage, a, must follow.
            dancers[29].transform.position = Target(dancers[29]);
            RunFrames(2);
            Assert.Equal(new[] { "a" }, Stages());
        }

        [Fact]
        public void ADancerWithNoHealthStops()
        {
            RunFrames(2);
            DancerMovement[] dancers = Dancers();
            dancers[0].GetComponent<EnemyHealth>().currentHealth = 0;
            RunFrames(1);

            Assert.False(dancers[0].GetComponent<NavMeshAgent>().enabled);
            // The stop applies to one dancer only, and its neighbour keeps moving.
            Assert.True(dancers[1].GetComponent<NavMeshAgent>().enabled);
        }

        [Fact]
        public void CollectingEveryCoinScoresEachAndRefillsTheFloor()
        {
            RunFrames(1);
            // The count is taken before collecting because the floor refills as coins are taken.
            int coins = CoinsOnFloor();

            DanceScene.CollectCoins();

            Assert.Equal("Score: " + ScoreManager.scorePerCoin * coins, DanceScene.scoreText.text);
            Assert.Equal(manager.maxCointOnFloor, CoinsOnFloor());
        }

        [Fact]
        public void AnExtraDecCoinCountAtZeroDoesNotStopTheRefill()
        {
            // An extra decrement before any coin exists must not keep the first frame from filling
            // the floor to maxCointOnFloor.
            manager.DecCoinCount();
            RunFrames(1);

            Assert.Equal(manager.maxCointOnFloor, CoinsOnFloor());
        }
    }
}
