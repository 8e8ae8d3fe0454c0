namespace Startron
{
    /// <summary>
    /// CosmosProcessing class.
    /// </summary>
    class CosmosProcessing
    {
        /// <summary>
        /// Milliseconds between camera steps.
        /// </summary>
        private const int MOVEMENT_PROCESS_SPEED = 30;

        // State
        private static long lastMovementUpdate;

        /// <summary>
        /// Processes the cosmos state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        public static short Process(short mode, Input input)
        {
            // Arrow keys are not part of keyLock, so a held key keeps moving the selection on
            // every frame that reports it. A link of -1 means no neighbour, and the selection
            // stays put.
            if (input.upKey)
            {
                if (GameState.systems[GameState.inSystem].n > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].n;
                }
            }

            if (input.downKey)
            {
                if (GameState.systems[GameState.inSystem].s > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].s;
                }
            }

            if (input.leftKey)
            {
                if (GameState.systems[GameState.inSystem].w > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].w;
                }
            }

            if (input.rightKey)
            {
                if (GameState.systems[GameState.inSystem].e > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].e;
                }
            }

            if (!GameState.keyLock)
            {
                if (input.iKey)
                {
                    // The entity index is reset because the new system may have fewer entities
                    // than the old selection.
                    GameState.inEntity = 0;
                    GameState.view = Constant.VIEW_SYSTEM;
                }
            }

            // time processing
            long now = SystemUtil.GetMillis();
            // lastMovementUpdate starts at 0, so the first call always steps.
            if (now >= lastMovementUpdate + MOVEMENT_PROCESS_SPEED)
            {
                // The else-if chain moves along one axis per step, x first; e.g. from (0, 0) to a
                // system at (2, 1) the camera goes to (1, 0), then (2, 0), then (2, 1).
                if (GameState.cosmosPosX < GameState.systems[GameState.inSystem].x)
                {
                    GameState.cosmosPosX++;
                }
                else if (GameState.cosmosPosX > GameState.systems[GameState.inSystem].x)
                {
                    GameState.cosmosPosX--;
                }
                else if (GameState.cosmosPosY < GameState.systems[GameState.inSystem].y)
                {
                    GameState.cosmosPosY++;
                }
                else if (GameState.cosmosPosY > GameState.systems[GameState.inSystem].y)
                {
                    GameState.cosmosPosY--;
                }

                lastMovementUpdate = now;
            }

            return mode;
        }
    }
}
