/*
 * Renders the cosmos map to the console: a path joining linked systems, a symbol for each system,
 * the player marker at the screen middle, and a control panel in the lower left. The path grid is
 * built once, the first time the class is used, from GameState.systems and the screen size at that
 * moment, so both must be set before the first Draw. After that, Draw only reads GameState and
 * shifts everything by cosmosPosX and cosmosPosY. Each step overwrites what came before it:
 * systems cover the path, the player covers both, and the panel is drawn last.
 */
using System;

namespace Startron
{
    /// <summary>
    /// CosmosRendering class.
    /// </summary>
    class CosmosRenderingOld
    {
        // Generated once on load
        private static readonly byte[,] path = GeneratePath();

        /// <summary>
        /// Draws all cosmos information to the console.
        /// </summary>
        public static void Draw()
        {
            DrawPath();
            DrawSystems();
            DrawPlayer();
            DrawUi();
        }

        /// <summary>
        /// Draws the path.
        /// </summary>
        private static void DrawPath()
        {
            // Loop bounds come from the current screen size, which must still match the size the
            // grid was built with.
            for (short x = 0; x < GameState.screenWidth; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (path[x, y] == Constant.DRAW_TILE_VISIBLE)
                    {
                        int finalX = x - GameState.cosmosPosX;
                        int finalY = y - GameState.cosmosPosY;

                        // Repeated adding and subtracting keeps any offset, however large, inside
                        // the screen, so the path tiles around the edges as the view pans. For
                        // example, width 120, cosmosPosX 10 and x 5 give -5, which wraps to 115.
                        while (finalX < 0)
                        {
                            finalX += GameState.screenWidth;
                        }

                        while (finalX >= GameState.screenWidth)
                        {
                            finalX -= GameState.screenWidth;
                        }

                        while (finalY < 0)
                        {
                            finalY += GameState.screenHeight;
                        }

                        while (finalY >= GameState.screenHeight)
                        {
                            finalY -= GameState.screenHeight;
                        }

                        // Path cells are drawn dark grey on black. A system drawn next overwrites
                        // any path cell it shares.
                        DrawApi.DrawCharacter(Colour.DARK_GREY, Colour.BLACK, Constant.PATH_CHAR, finalX, finalY);
                    }
                }
            }
        }

        /// <summary>
        /// Draws systems.
        /// </summary>
        private static void DrawSystems()
        {
            foreach (System system in GameState.systems)
            {
                // System coordinates are centred on the origin. Subtracting the pan and adding
                // half the screen puts the system at cosmosPos in the middle of the screen.
                int finalX = system.x - GameState.cosmosPosX;
                int finalY = system.y - GameState.cosmosPosY;

                finalX += GameState.screenWidth / 2;
                finalY += GameState.screenHeight / 2;

                // These defaults are kept for empty systems, for outposts (which only change the
                // character) and for any type the switch does not list.
                byte color = 8;
                char character = Constant.SYMBOL_SYSTEM_EMPTY;

                switch (system.type)
                {
                    case Constant.SYSTEM_TYPE_EMPTY:
                        break;
                    case Constant.SYSTEM_TYPE_COLLAPSED_PSI:
                        color = 5;
                        character = Constant.SYMBOL_SYSTEM_COLLAPSED_PSI;
                        break;
                    case Constant.SYSTEM_TYPE_FIRE:
                        color = 4;
                        character = Constant.SYMBOL_SYSTEM_FIRE;
                        break;
                    case Constant.SYSTEM_TYPE_HOSTILE:
                        color = 1;
                        character = Constant.SYMBOL_SYSTEM_HOSTILE;
                        break;
                    case Constant.SYSTEM_TYPE_MACHINE:
                        color = 3;
                        character = Constant.SYMBOL_SYSTEM_MACHINE;
                        break;
                    case Constant.SYSTEM_TYPE_MARSHLAND:
                        color = 2;
                        character = Constant.SYMBOL_SYSTEM_MARSHLAND;
                        break;
                    case Constant.SYSTEM_TYPE_MISC:
                        color = 7;
                        character = Constant.SYMBOL_SYSTEM_MISC;
                        break;
                    case Constant.SYSTEM_TYPE_OCEAN:
                        color = 1;
                        character = Constant.SYMBOL_SYSTEM_OCEAN;
                        break;
                    case Constant.SYSTEM_TYPE_OUTPOST:
                        character = Constant.SYMBOL_SYSTEM_OUTPOST;
                        break;
                    case Constant.SYSTEM_TYPE_PSI:
                        color = 5;
                        character = Constant.SYMBOL_SYSTEM_PSI;
                        break;
                    case Constant.SYSTEM_TYPE_STAR:
                        color = 6;
                        character = Constant.SYMBOL_SYSTEM_STAR;
                        break;
                }

                DrawApi.DrawCharacter(color, Colour.BLACK, character, finalX, finalY);
            }
        }

        /// <summary>
        /// Draws player.
        /// </summary>
        private static void DrawPlayer()
        {
            // The player stays at the screen middle and panning moves the map under it. It is
            // drawn after the systems, so it covers any system in that cell.
            DrawApi.DrawCharacter(Colour.WHITE, Constant.PLAYER_CHAR, GameState.midScreenX, GameState.midScreenY);
        }

        /// <summary>
        /// Draws ui.
        /// </summary>
        private static void DrawUi()
        {
            DrawApi.DrawText(Text.GetText("title"), 0, 0);

            // The panel box spans columns 0 to 16 over the bottom ten rows. The four labels sit on
            // alternating rows inside it, ending on the last row.
            DrawApi.DrawBox(Colour.LIGHT_GREY, 0, GameState.screenHeight - 10, 16, GameState.screenHeight);

            DrawApi.DrawText(Text.GetText("pan"), 1, GameState.screenHeight - 7, 8);
            DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 5, 5);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 3, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 1, 0);
        }

        /// <summary>
        /// Generates a path.
        /// </summary>
        private static byte[,] GeneratePath()
        {
            // Indices are screen cells, not cosmos coordinates; GenerateSmoothLine adds the
            // half-screen shift before writing.
            byte[,] path = new byte[GameState.screenWidth, GameState.screenHeight];

            foreach (System system1 in GameState.systems)
            {
                int x1 = system1.x;
                int y1 = system1.y;

                // Only the link held in n is traced, and a negative n means there is no link.
                if (system1.n > -1)
                {
                    System system2 = GameState.systems[system1.n];

                    int x2 = system2.x;
                    int y2 = system2.y;

                    // The same array is filled in place and handed back, so one grid collects
                    // every line.
                    path = GenerateSmoothLine(path, x1, y1, x2, y2);
                }
            }

            return path;
        }

        /// <summary>
        /// Generates a smooth line.
        /// </summary>
        private static byte[,] GenerateSmoothLine(byte[,] path, int a, int b, int x, int y)
        {
            // Converts origin-centred coordinates to grid indices, matching the shift DrawSystems
            // applies to system positions.
            a += GameState.screenWidth / 2;
            b += GameState.screenHeight / 2;
            x += GameState.screenWidth / 2;
            y += GameState.screenHeight / 2;

            // The Euclidean length sets the number of points. The loop runs while i is below it,
            // giving ceil(distance) points.
            float distance = (float)Math.Sqrt(Math.Pow(a - x, 2) + Math.Pow(b - y, 2));
            
            for (int i = 0; i < distance; i++)
            {
                // Each point lies the fraction i/distance of the way to the end, truncated by the
                // int cast. From (0,0) to (3,4) the distance is 5 and the points are (0,0), (0,0),
                // (1,1), (1,2), (2,3), so the end cell itself is not set. Equal endpoints give
                // distance 0 and no points.
                path[a + (int)((x - a) * (i / distance)), b + (int)((y - b) * (i / distance))] = Constant.DRAW_TILE_VISIBLE;
            }

            return path;
        }
    }
}
