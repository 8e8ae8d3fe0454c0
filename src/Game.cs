/*
 * Runs one frame of the game: Process updates state from input and Draw paints the current screen.
 * Both dispatch first on the mode (menu or gameplay) and then, in gameplay, on GameState.view to
 * the matching cosmos, system or body class. Process also keeps music playback in step with
 * GameState.playMusic. It then records which one-shot keys were pressed, for the next frame's
 * keyLock, and clears the input.
 */
using System;
using WMPLib;

namespace Startron
{
    /// <summary>
    /// Game class.
    /// </summary>
    class Game
    {
        /// <summary>
        /// Created once and kept for the life of the game; ProcessGeneral starts and stops it.
        /// </summary>
        private readonly WindowsMediaPlayer music;

        /// <summary>
        /// Game constructor.
        /// <param name="screenWidth">screen width</param>
        /// <param name="screenHeight">screen height</param>
        /// </summary>
        public Game(short screenWidth, short screenHeight)
        {
            GameState.screenWidth = screenWidth;
            GameState.screenHeight = screenHeight;
            // Integer halves; e.g. a width of 81 gives a centre of 40.
            GameState.midScreenX = (short)(GameState.screenWidth / 2);
            GameState.midScreenY = (short)(GameState.screenHeight / 2);

            // lastPlayMusic is still false, so the first ProcessGeneral call sees a change and
            // starts playback.
            GameState.playMusic = true;

            music = new WindowsMediaPlayerClass
            {
                URL = "res/music.mp3"
            };
        }

        /// <summary>
        /// Processes the game state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        public short Process(short mode, Input input)
        {
            // Runs in every mode, so the music follows GameState.playMusic on the menu too.
            mode = ProcessGeneral(mode, input);

            switch (mode)
            {
                case Constant.MODE_MENU:
                    mode = MenuProcessing.Process(mode, input);
                    break;
                case Constant.MODE_GAMEPLAY:
                    // Runs before the view handler. If it returns the menu mode, the view handler
                    // still runs this frame and passes that mode through.
                    mode = ProcessGeneralGameplay(mode, input);
                    switch (GameState.view)
                    {
                        case Constant.VIEW_COSMOS:
                            mode = CosmosProcessing.Process(mode, input);
                            break;
                        case Constant.VIEW_SYSTEM:
                            mode = SystemProcessing.Process(mode, input);
                            break;
                        case Constant.VIEW_BODY:
                            mode = BodyProcessing.Process(mode, input);
                            break;
                    }
                    break;
            }

            GameState.keyLock = input.mKey || input.iKey || input.oKey || input.qKey || input.enterKey || input.escapeKey;

            // Clears the flags the input task set, so each press is handled in one frame only.
            input.Reset();

            return mode;
        }

        /// <summary>
        /// Draws the game.
        /// <param name="mode">game mode</param>
        /// </summary>
        public void Draw(short mode)
        {
            switch (mode)
            {
                case Constant.MODE_MENU:
                    MenuRendering.Draw();
                    break;
                case Constant.MODE_GAMEPLAY:
                    switch (GameState.view)
                    {
                        case Constant.VIEW_COSMOS:
                            CosmosRendering.Draw();
                            break;
                        case Constant.VIEW_SYSTEM:
                            SystemRendering.Draw();
                            break;
                        case Constant.VIEW_BODY:
                            BodyRendering.Draw();
                            break;
                    }
                    break;
            }
            
            
            // Drawn after the view so the note in the top-right corner stays on top.
            if (GameState.playMusic)
            {
                DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, '♫', GameState.screenWidth - 1, 0);
            }
        }

        /// <summary>
        /// Processes general parts of game state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        private short ProcessGeneral(short mode, Input input)
        {
            // Acts only when the wanted state differs from the last one applied, so play and stop
            // are called once per toggle rather than every frame.
            if (GameState.playMusic != GameState.lastPlayMusic)
            {
                // Player errors are swallowed and lastPlayMusic is still updated, so a failed
                // start is not retried; the note icon still follows playMusic.
                try
                {
                    if (GameState.playMusic)
                    {
                        music.settings.setMode("loop", true);
                        music.controls.play();
                    }
                    else
                    {
                        music.controls.stop();
                    }
                }
                catch (Exception)
                {
                }

                GameState.lastPlayMusic = GameState.playMusic;
            }

            return mode;
        }

        /// <summary>
        /// Processes general gameplay parts of game state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        private short ProcessGeneralGameplay(short mode, Input input)
        {
            // keyLock makes M and Escape/Q act once per press, so a held M does not flip the music
            // on and off every frame.
            if (!GameState.keyLock)
            {
                if (input.mKey)
                {
                    GameState.playMusic = !GameState.playMusic;
                }

                if (input.escapeKey || input.qKey)
                {
                    mode = Constant.MODE_MENU;
                }
            }

            return mode;
        }
    }
}
