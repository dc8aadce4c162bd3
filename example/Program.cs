using UnityEngine;

namespace Example
{
    /// <summary>
    /// Builds the scene and runs frames: enough for the letters to go round once and come back to
    /// f, with the player collecting the coins on the floor now and then.
    /// </summary>
    public static class Program
    {
        const int Frames = 600;
        const int FramesBetweenCoinRounds = 300;

        static void Main()
        {
            DanceScene.Build();
            for (int frame = 1; frame <= Frames; frame++)
            {
                Scene.RunFrame(DanceScene.DeltaTime);
                if (frame % FramesBetweenCoinRounds == 0)
                {
                    DanceScene.CollectCoins();
                }
            }
            Debug.Log(DanceScene.scoreText.text);
        }
    }
}
