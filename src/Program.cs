/*
 * Starts the game: sets up the console, creates the Game and the Input, and starts the input task.
 * It then runs process, wipe, draw and render in a loop until the mode becomes quit.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Startron
{
    /// <summary>
    /// Program class.
    /// </summary>
    class Program
    {
        private static short mode = Constant.MODE_MENU;
        private static Input input;
        private static Game game;

        /// <summary>
        /// Main method.
        /// <param name="arguments">arguments passed to the program</param>
        /// </summary>
        static void Main(string[] arguments) 
        {
            ConsoleUtil.SetupConsole(Text.GetText("title"), Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT, Constant.SCREEN_X, Constant.SCREEN_Y);

            game = new Game(Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT);
            input = new Input();

            Task taskInput = new Task(() => {
                // The lambda passes the value mode holds when the lambda runs.
                input.Update(mode);
            });
            taskInput.Start();

            DrawApi.CreateScreen(Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT);

            while (mode != Constant.MODE_QUIT)
            {
                // State is updated before the screen is wiped and redrawn, so each frame shows the
                // result of that frame's input.
                mode = game.Process(mode, input);

                DrawApi.WipeScreen();

                game.Draw(mode);

                DrawApi.Render();
            }

            // Ends the process even though the input task may still be blocked waiting for a key.
            Environment.Exit(0);
        }
    }
}
