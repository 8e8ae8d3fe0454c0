/*
 * Handles the title menu: G builds a new cosmos, P starts play once a cosmos exists, and Escape or
 * Q quits. A timer advances GameState.menuStarsX, which MenuRendering uses to scroll the stars.
 */
namespace Startron
{
    /// <summary>
    /// Menu Processing class.
    /// </summary>
    class MenuProcessing
    {
        // State
        private static long lastUpdate;

        /// <summary>
        /// Processes the menu state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        public static short Process(short mode, Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.gKey)
                {
                    // Each press replaces any earlier cosmos.
                    CosmosGenerator.Generate();
                }

                if (input.pKey)
                {
                    // Play stays blocked until a cosmos exists; MenuRendering greys out the button
                    // using the same test.
                    if (GameState.systems != null)
                    {
                        mode = Constant.MODE_GAMEPLAY;
                    }
                }

                if (input.escapeKey || input.qKey)
                {
                    mode = Constant.MODE_QUIT;
                }
            }

            // time processing
            long now = SystemUtil.GetMillis();
            // One scroll step per MENU_STAR_SPEED milliseconds, however fast frames run.
            if (now >= lastUpdate + Constant.MENU_STAR_SPEED)
            {
                GameState.menuStarsX++;
                lastUpdate = now;
            }
            
            return mode;
        }
    }
}
