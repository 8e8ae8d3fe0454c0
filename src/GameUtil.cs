/*
 * Builds a random background star field as a width-by-height byte grid indexed [x, y]. Most cells
 * stay 0, and some become 1, 2 or 3, all drawn from one shared Random.
 */
using System;

namespace Startron
{
    class GameUtil
    {
        private static readonly Random random;

        static GameUtil()
        {
            GameUtil.random = new Random();
        }

        public static byte[,] GenerateStarField(int screenWidth, int screenHeight)
        {
            byte[,] starField = new byte[screenWidth, screenHeight];

            for (short screenX = 0; screenX < screenWidth; screenX++)
            {
                for (short screenY = 0; screenY < screenHeight; screenY++)
                {
                    // Next(50) yields 0 to 49, and only 0, 1 and 2 set a cell. Each cell therefore
                    // has a 3 in 50 (6%) chance of being non-zero.
                    switch (random.Next(50))
                    {
                        case 0:
                            starField[screenX, screenY] = 1;
                            break;
                        case 1:
                            starField[screenX, screenY] = 2;
                            break;
                        case 2:
                            starField[screenX, screenY] = 3;
                            break;
                    }
                }
            }
            return starField;
        }
    }
}
