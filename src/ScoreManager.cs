/*
 * Keeps a static score shared across instances, reset to zero in Awake, shown in the attached Text
 * every frame, and raised by scorePerCoin (10 by default) through AddScoreForCoin.
 */
using UnityEngine;
using UnityEngine.UI;


namespace CompleteProject
{
    public class ScoreManager : MonoBehaviour
    {
        public static int score;

        public static int scorePerCoin = 10;

        Text text;

        void Awake()
        {
            text = GetComponent<Text>();
            score = 0;
        }


        void Update()
        {
            text.text = "Score: " + score;
        }

        public static void AddScoreForCoin()
        {
            score += scorePerCoin;
        }
    }
}
