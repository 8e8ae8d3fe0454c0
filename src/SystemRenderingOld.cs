/*
 * Renders the inside of the system that GameState.inSystem indexes: a star background, a star
 * symbol at the system centre, each entity as a three-character badge, and a list of entities with
 * names along the right edge. Draw rebuilds the star field on every call before drawing it, sizing
 * it from how far the entities lie from the origin. All positions are shifted by systemPosX and
 * systemPosY, so panning moves stars, centre and entities together. The vessel whose index equals
 * GameState.inEntity gets colour value 12 in both the map and the list.
 */
using System;

namespace Startron
{
    /// <summary>
    /// SystemRendering class.
    /// </summary>
    class SystemRenderingOld
    {
        // Generated only when in system
        private static byte[,] stars;

        /// <summary>
        /// Draws all system information to the console.
        /// </summary>
        public static void Draw()
        {
            GenerateStars();
            DrawStars();
            DrawEntities();
            DrawUi();
        }

        /// <summary>
        /// Generates stars.
        /// </summary>
        private static void GenerateStars()
        {
            // A system with an empty entity array gets a screen-sized field.
            if (GameState.systems[GameState.inSystem].entities.Length != 0)
            {
                // The bounds start at 0, so the origin stays inside them even when every entity
                // lies on one side.
                int minX = 0;
                int maxX = 0;
                int minY = 0;
                int maxY = 0;

                foreach (Entity entity in GameState.systems[GameState.inSystem].entities)
                {
                    minX = Math.Min(minX, entity.x);
                    maxX = Math.Max(maxX, entity.x);

                    minY = Math.Min(minY, entity.y);
                    maxY = Math.Max(maxY, entity.y);
                }
                
                // Width is twice the largest distance from the origin plus two screen widths. For
                // example, x from -7 to 12 with screen width 120 gives 12*2+240 = 264 columns.
                // Height is found the same way.
                int width = Math.Max(Math.Abs(minX), Math.Abs(maxX));
                width *= 2;
                width += GameState.screenWidth * 2;

                int height = Math.Max(Math.Abs(minY), Math.Abs(maxY));
                height *= 2;
                height += GameState.screenHeight * 2;

                stars = GameUtil.GenerateStarField(width, height);
            }
            else
            {
                stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);
            }
        }

        /// <summary>
        /// Draws stars.
        /// </summary>
        private static void DrawStars()
        {
            // The whole field is scanned, even when it is larger than the screen. Wrapping folds
            // it onto the screen, so several stars can land on one cell and the last one drawn
            // wins.
            for (short x = 0; x < stars.GetLength(0); x++)
            {
                for (short y = 0; y < stars.GetLength(1); y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // Star positions are shifted only by the pan, then wrapped the same way as
                        // the cosmos path.
                        int finalX = x - GameState.systemPosX;
                        int finalY = y - GameState.systemPosY;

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

                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, Constant.STAR_CHAR, finalX, finalY);
                    }
                }
            }
        }

        /// <summary>
        /// Draws entities.
        /// </summary>
        private static void DrawEntities()
        {
            // The centre star is placed at the screen middle minus the pan, so it moves with the
            // view.
            DrawApi.DrawCharacter(Colour.DARK_GREY, Constant.SYMBOL_SYSTEM_STAR, GameState.midScreenX - GameState.systemPosX, GameState.midScreenY - GameState.systemPosY);

            foreach (Entity entity in GameState.systems[GameState.inSystem].entities)
            {
                int finalX = entity.x - GameState.systemPosX;
                int finalY = entity.y - GameState.systemPosY;

                // Colour 8 and a blank symbol stay for materials, moons, rocks and any unlisted
                // type. Only gas giants, planets, stations and vessels set colours.
                byte primColour = 8;
                byte secondColour = 8;
                char symbol = ' ';

                switch (entity.type)
                {
                    case Constant.ENTITY_TYPE_MATERIAL:
                        {
                            symbol = Constant.SYMBOL_ENTITY_MATERIAL;
                            break;
                        }
                    case Constant.ENTITY_TYPE_GAS_GIANT:
                        {
                            primColour = 3;
                            secondColour = 3;
                            symbol = Constant.SYMBOL_ENTITY_GAS_GIANT;
                            break;
                        }
                    case Constant.ENTITY_TYPE_MOON:
                        {
                            symbol = Constant.SYMBOL_ENTITY_MOON;
                            break;
                        }
                    case Constant.ENTITY_TYPE_PLANET:
                        {
                            primColour = 2;
                            secondColour = 2;
                            symbol = Constant.SYMBOL_ENTITY_PLANET;
                            break;
                        }
                    case Constant.ENTITY_TYPE_ROCK:
                        {
                            symbol = Constant.SYMBOL_ENTITY_ROCK;
                            break;
                        }
                    case Constant.ENTITY_TYPE_STATION:
                        {
                            primColour = 4;
                            secondColour = 4;
                            symbol = Constant.SYMBOL_ENTITY_STATION;
                            break;
                        }
                    case Constant.ENTITY_TYPE_VESSEL:
                        {
                            primColour = 6;
                            secondColour = 6;
                            symbol = Constant.SYMBOL_ENTITY_VESSEL;
                            break;
                        }
                }

                byte colour = primColour;

                // Array.IndexOf gives the entity's position in the current system's array, which
                // is compared with the selected index. Only vessels are highlighted this way.
                if (Constant.ENTITY_TYPE_VESSEL == entity.type && GameState.inEntity == Array.IndexOf(GameState.systems[GameState.inSystem].entities, entity))
                {
                    colour = 12;
                }
                
                // The symbol is padded with a space on each side into a three-character badge
                // starting at finalX.
                DrawApi.DrawTextAlt(" " + symbol + " ", secondColour, colour, finalX, finalY);
            }
        }

        /// <summary>
        /// Draws ui.
        /// </summary>
        private static void DrawUi()
        {
            // The title is the system name followed by the text for the "system" key, in the
            // top-left corner.
            DrawApi.DrawText(GameState.systems[GameState.inSystem].name + " " + Text.GetText("system"), 0, 0);

            // The box spans the last 14 columns and rows 0 to 16, with 35 passed in the colour
            // position.
            DrawApi.DrawBox(35, GameState.screenWidth - 14, 0, GameState.screenWidth, 16);

            foreach (Entity entity in GameState.systems[GameState.inSystem].entities)
            {
                // This repeats the type switch from DrawEntities, so a new entity type must be
                // added to both.
                byte primColour = 8;
                byte secondColour = 8;
                char symbol = ' ';

                switch (entity.type)
                {
                    case Constant.ENTITY_TYPE_MATERIAL:
                    {
                        symbol = Constant.SYMBOL_ENTITY_MATERIAL;
                            break;
                    }
                    case Constant.ENTITY_TYPE_GAS_GIANT:
                    {
                        primColour = 3;
                        secondColour = 3;
                        symbol = Constant.SYMBOL_ENTITY_GAS_GIANT;
                            break;
                    }
                    case Constant.ENTITY_TYPE_MOON:
                    {
                        symbol = Constant.SYMBOL_ENTITY_MOON;
                            break;
                    }
                    case Constant.ENTITY_TYPE_PLANET:
                    {
                        primColour = 2;
                        secondColour = 2;
                        symbol = Constant.SYMBOL_ENTITY_PLANET;
                            break;
                    }
                    case Constant.ENTITY_TYPE_ROCK:
                    {
                        symbol = Constant.SYMBOL_ENTITY_ROCK;
                            break;
                    }
                    case Constant.ENTITY_TYPE_STATION:
                    {
                        primColour = 4;
                        secondColour = 4;
                        symbol = Constant.SYMBOL_ENTITY_STATION;
                            break;
                    }
                    case Constant.ENTITY_TYPE_VESSEL:
                    {
                        primColour = 6;
                        secondColour = 6;
                    symbol = Constant.SYMBOL_ENTITY_VESSEL;
                            break;
                    }
                }

                byte padColour = primColour;
                byte symbolColour = primColour;

                // The selected vessel gets colour 12 for both the pad and the symbol.
                if (Constant.ENTITY_TYPE_VESSEL == entity.type && GameState.inEntity == Array.IndexOf(GameState.systems[GameState.inSystem].entities, entity))
                {
                    padColour = 12;
                    symbolColour = 12;
                }

                // The list grows upward from eight rows above the bottom, two rows per entity.
                // With height 60, index 0 is at row 52 with its name on 53, and index 3 is at row
                // 46.
                int row = GameState.screenHeight - 8 - Array.IndexOf(GameState.systems[GameState.inSystem].entities, entity) * 2;

                // The two-space pad starts at screenWidth-13. The next call, starting at
                // screenWidth-12, overwrites its second column.
                DrawApi.DrawTextAlt("  ", secondColour, padColour, GameState.screenWidth - 13, row);
                DrawApi.DrawTextAlt(" " + symbol, secondColour, symbolColour, GameState.screenWidth - 12, row);

                // The name goes on the row under the symbol, starting at the same column as the
                // symbol call.
                DrawApi.DrawText(entity.name, GameState.screenWidth - 12, row + 1);
            }

            // Only the zoom-out and music hints are shown here, on the bottom rows at the left.
            DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 3, 5);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 1, 7);
        }
    }
}
