/*
 * Draws the main menu: a star field that scrolls sideways behind the title, the play and generate
 * labels, a credits line and two border rules. The star grid is created once, the first time the
 * class is used, from the screen size at that time. Only GameState.menuStarsX changes what the
 * background shows between frames.
 */
namespace Startron
{
    /// <summary>
    /// Menu Rendering class.
    /// </summary>
    class MenuRenderingOld
    {
        /// <summary>
        /// In DrawBackground, a star value of 1 is drawn white, 2 light grey and any other positive
        /// value dark grey. A value of 0 means no star.
        /// </summary>
        private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

        /// <summary>
        /// Draws all menu information to the console.
        /// </summary>
        public static void Draw() 
        {
            DrawBackground();
            DrawMenu();
        }

        /// <summary>
        /// Draws stars.
        /// </summary>
        private static void DrawBackground()
        {
            for (short x = 0; x < GameState.screenWidth; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // Columns are shifted by 50 plus the scroll offset and wrapped into the
                        // screen; rows are drawn unshifted. For example, width 120, x 100 and
                        // menuStarsX -10 give 140, which wraps to 20.
                        int finalX = 50 + x + GameState.menuStarsX;

                        while (finalX < 0)
                        {
                            finalX += GameState.screenWidth;
                        }

                        while (finalX >= GameState.screenWidth)
                        {
                            finalX -= GameState.screenWidth;
                        }

                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, Constant.STAR_CHAR, finalX, y);
                    }
                }
            }
        }

        /// <summary>
        /// Draws menu.
        /// </summary>
        private static void DrawMenu()
        {
            // Top border
            DrawApi.DrawBox(Colour.MINT, GameState.midScreenX - 20, 10, GameState.midScreenX + 20, 10);

            // Header
            DrawApi.DrawLifted(Text.GetText("title"), Colour.PURPLE, GameState.midScreenX, 13);

            // Menu
            DrawApi.DrawLifted(Text.GetText("play"), Colour.TURQUOISE, GameState.midScreenX, 19);
            // The title and menu labels sit at fixed rows from the top. The credits line and
            // bottom rule are placed from the bottom, so the gap between them grows with screen
            // height.
            DrawApi.DrawLifted(Text.GetText("generate"), Colour.TURQUOISE, GameState.midScreenX, 23);

            // Footer
            DrawApi.DrawLifted(Text.GetText("credits"), Colour.TURQUOISE, GameState.midScreenX, GameState.screenHeight - 13);

            // Bottom border
            DrawApi.DrawBox(Colour.MINT, GameState.midScreenX - 20, GameState.screenHeight - 10, GameState.midScreenX + 20, GameState.screenHeight - 10);
        }
    }
}
