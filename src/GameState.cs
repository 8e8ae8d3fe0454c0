namespace Startron
{
    /// <summary>
    /// GameState class.
    /// </summary>
    class GameState
    {
        /// <summary>
        /// Locks any key used to let it be single use until unpressed.
        /// </summary>
        public static bool keyLock;
        /// <summary>
        /// Whether or not to play music (for processing).
        /// </summary>
        public static bool lastPlayMusic;
        /// <summary>
        /// Whether or not to play music (for rendering).
        /// </summary>
        public static bool playMusic;
        /// <summary>
        /// Width of the screen.
        /// </summary>
        public static short screenWidth;
        /// <summary>
        /// Height of the screen.
        /// </summary>
        public static short screenHeight;
        /// <summary>
        /// Centre x of the screen.
        /// </summary>
        public static short midScreenX;
        /// <summary>
        /// Centre y of the screen.
        /// </summary>
        public static short midScreenY;

        /// <summary>
        /// Time for scrolling stars on the menu screen.
        /// </summary>
        public static int menuStarsX;

        /// <summary>
        /// Available bodys.
        /// </summary>
        public static bool bodyAvailable;

        /// <summary>
        /// System count.
        /// </summary>
        public static int systemCount;

        /// <summary>
        /// Cosmos x position.
        /// </summary>
        public static int cosmosPosX;
        /// <summary>
        /// Cosmos y position.
        /// </summary>
        public static int cosmosPosY;

        /// <summary>
        /// System x position.
        /// </summary>
        public static int systemPosX;
        /// <summary>
        /// System y position.
        /// </summary>
        public static int systemPosY;

        /// <summary>
        /// Body x position.
        /// </summary>
        public static int bodyPosX;
        /// <summary>
        /// Body y position.
        /// </summary>
        public static int bodyPosY;

        /// <summary>
        /// Current system.
        /// </summary>
        public static int inSystem;
        /// <summary>
        /// Current entity.
        /// </summary>
        public static int inEntity;

        /// <summary>
        /// Current view.
        /// </summary>
        public static short view;

        /// <summary>
        /// Cosmos / array of Systems.
        /// </summary>
        public static System[] systems;
    }
}
