/*
 * Holds persisted settings and progress: ten arcade and ten survival high scores, twelve task
 * flags, two volumes and difficulty.
 */
namespace MelsaRo
{
    class saveData
    {
        public saveData() { }

        /// <summary>
        /// Zeroes all scores and tasks and sets difficulty to 2; volumes keep their initial 100.
        /// </summary>
        public void init()
        {
            difficulty = 2;
            int i;
            for (i = 0; i < 10; i++)
            {
                arcadeHighScores[i] = 0;
                survivalHighScores[i] = 0;
            }

            for (i = 0; i < 12; i++)
            {
                tasks[i] = false;
            }
        }

        public int[] arcadeHighScores = new int[10];
        public int[] survivalHighScores = new int[10];
        public bool[] tasks = new bool[12];
        public int musicVolume = 100;
        public int sfxVolume = 100;
        public int difficulty = 10;
    }
}
