namespace Startron
{
    /// <summary>
    /// BodyProcessing class.
    /// </summary>
    class BodyProcessing
    {
        /// <summary>
        /// Processes the body state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        public static short Process(short mode, Input input)
        {
            // Gated by keyLock, so one O press steps back only to the system view and not on to
            // the cosmos view, which also uses O.
            if (!GameState.keyLock)
            {
                if (input.oKey)
                {
                    GameState.view = Constant.VIEW_SYSTEM;
                }
            }

            return mode;
        }
    }
}
