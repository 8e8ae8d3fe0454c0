/*
 * Collects key presses for the game loop as boolean flags. Update runs on a separate task,
 * blocking in Console.ReadKey and setting the flag for each key it recognises. Game.Process reads
 * the flags and calls Reset once per frame, so a press is held until the next frame handles it.
 */
using System;

namespace Startron
{
    /// <summary>
    /// Input class.
    /// </summary>
    class Input
    {
        public bool upKey;
        public bool downKey;
        public bool leftKey;
        public bool rightKey;
        public bool enterKey;
        public bool escapeKey;
        public bool gKey;
        public bool iKey;
        public bool mKey;
        public bool oKey;
        public bool pKey;
        public bool qKey;

        /// <summary>
        /// Update every frame.
        /// <param name="mode">game mode</param>
        /// </summary>
        public void Update(short mode)
        {
            // Blocks in ReadKey between presses; mode is the value passed in when the task started
            // and does not change here.
            while (!Console.KeyAvailable || mode != Constant.MODE_QUIT)
            {
                // Passing true keeps the pressed key from being echoed to the console.
                ConsoleKeyInfo info = Console.ReadKey(true);

                switch (info.Key)
                {
                    // Arrow keys and WASD set the same direction flags.
                    case ConsoleKey.UpArrow:
                    case ConsoleKey.W:
                        upKey = true;
                        break;
                    case ConsoleKey.DownArrow:
                    case ConsoleKey.S:
                        downKey = true;
                        break;
                    case ConsoleKey.LeftArrow:
                    case ConsoleKey.A:
                        leftKey = true;
                        break;
                    case ConsoleKey.RightArrow:
                    case ConsoleKey.D:
                        rightKey = true;
                        break;
                    case ConsoleKey.G:
                        gKey = true;
                        break;
                    case ConsoleKey.I:
                        iKey = true;
                        break;
                    case ConsoleKey.M:
                        mKey = true;
                        break;
                    case ConsoleKey.O:
                        oKey = true;
                        break;
                    case ConsoleKey.P:
                        pKey = true;
                        break;
                    case ConsoleKey.Q:
                        qKey = true;
                        break;
                    case ConsoleKey.Enter:
                        enterKey = true;
                        break;
                    case ConsoleKey.Escape:
                        escapeKey = true;
                        break;
                    default:
                        if (OperatingSystem.IsWindows() && Console.CapsLock && Console.NumberLock)
                        {
                            Console.WriteLine(info.KeyChar);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Resets all keys to unpressed.
        /// </summary>
        public void Reset()
        {
            // Game.Process calls this after all handlers have run, so keys set since the last
            // frame are cleared only after the handlers have seen them.
            upKey = downKey = leftKey = rightKey = enterKey = escapeKey = gKey = iKey = mKey = oKey = pKey = qKey = false;
        }
    }
}
