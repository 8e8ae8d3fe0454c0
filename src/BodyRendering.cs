/*
 * Draws the close-up view of the selected entity in the selected system: a wrapped star backdrop,
 * the entity's tile map centred on the screen, the player marker and a control panel. Draw paints
 * these layers in a fixed order so later layers cover earlier ones. Every step reads
 * GameState.inSystem and GameState.inEntity, and SystemProcessing only opens this view for entity
 * types that have a tile map.
 */
namespace Startron
{
    /// <summary>
    /// BodyRendering class.
    /// </summary>
    class BodyRendering
    {
        /// <summary>
        /// Built once when the class is first used, so the Game constructor must already have set
        /// GameState.screenWidth and screenHeight. The array is indexed [x, y] and a value of 0
        /// means no star.
        /// </summary>
        private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

        /// <summary>
        /// Draws all body information to the console.
        /// </summary>
        public static void Draw()
        {
            // Stars go first so the body map, marker and panel overwrite them.
            DrawStars();
            DrawBody();
            DrawEntities();
            DrawUi();
        }
        
        /// <summary>
        /// Draws stars.
        /// </summary>
        private static void DrawStars()
        {
            for (short x = 0; x < GameState.screenWidth; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // The star layer scrolls with the system-view camera, one cell per camera
                        // unit.
                        int finalX = x - GameState.systemPosX;
                        int finalY = y - GameState.systemPosY;

                        // The four loops wrap the shifted position back onto the screen; e.g. with
                        // width 80, x 5 and systemPosX 12 give -7, which becomes 73.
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

                        // Star value 1 is white, 2 is light grey and any other positive value is
                        // dark grey.
                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, '.', finalX, finalY);
                    }
                }
            }
        }

        /// <summary>
        /// Draws body.
        /// </summary>
        private static void DrawBody()
        {
            int mapSizeX = 0;
            int mapSizeY = 0;
            int mapSizeXDiv2 = 0;
            int mapSizeYDiv2 = 0;

            // Chooses the map dimensions for the entity's type. These must match the sizes Entity
            // allocates for the same type, or the tile loop below would index outside the map.
            switch (GameState.systems[GameState.inSystem].entities[GameState.inEntity].type)
            {
                case Constant.ENTITY_TYPE_ROCK:
                {
                    mapSizeX = Constant.MAP_ROCKS_WIDTH;
                    mapSizeY = Constant.MAP_ROCKS_HEIGHT;
                    mapSizeXDiv2 = mapSizeX / 2;
                    mapSizeYDiv2 = mapSizeY / 2;
                    break;
                }
                case Constant.ENTITY_TYPE_MOON:
                {
                    mapSizeX = Constant.MAP_MOON_WIDTH;
                    mapSizeY = Constant.MAP_MOON_HEIGHT;
                    mapSizeXDiv2 = mapSizeX / 2;
                    mapSizeYDiv2 = mapSizeY / 2;
                    break;
                }
                case Constant.ENTITY_TYPE_PLANET:
                {
                    mapSizeX = Constant.MAP_PLANET_WIDTH;
                    mapSizeY = Constant.MAP_PLANET_HEIGHT;
                    mapSizeXDiv2 = mapSizeX / 2;
                    mapSizeYDiv2 = mapSizeY / 2;
                    break;
                }
                case Constant.ENTITY_TYPE_STATION:
                {
                    mapSizeX = Constant.MAP_STATION_WIDTH;
                    mapSizeY = Constant.MAP_STATION_HEIGHT;
                    mapSizeXDiv2 = mapSizeX / 2;
                    mapSizeYDiv2 = mapSizeY / 2;
                    break;
                }
                // Types without a map only get a notice at screen centre and leave the sizes at 0.
                default:
                    {
                        DrawApi.DrawText(Text.GetText("invalid"), GameState.midScreenX, GameState.midScreenY);
                        break;
                    }
            }
            
            // Only the four types that Entity gives a map are drawn; any other type has a null
            // map.
            switch (GameState.systems[GameState.inSystem].entities[GameState.inEntity].type)
            {
                case Constant.ENTITY_TYPE_ROCK:
                case Constant.ENTITY_TYPE_STATION:
                case Constant.ENTITY_TYPE_MOON:
                case Constant.ENTITY_TYPE_PLANET:
                {
                    for (int mapX = 0; mapX < mapSizeX; mapX++)
                    {
                        for (int mapY = 0; mapY < mapSizeY; mapY++)
                        {
                            // Puts the map's centre at the screen centre, shifted by the body
                            // camera; e.g. with width 64, midScreenX 40 and bodyPosX 0 the left
                            // edge is 40 - 32 = 8 and columns run from 8 to 71. The value does not
                            // depend on the loop counters.
                            int finalX = 0 - GameState.bodyPosX + GameState.midScreenX - mapSizeXDiv2;
                            int finalY = 0 - GameState.bodyPosY + GameState.midScreenY - mapSizeYDiv2;

                            DrawApi.DrawTile(GameState.systems[GameState.inSystem].entities[GameState.inEntity].map[mapX, mapY], finalX + mapX, finalY + mapY);
                        }
                    }
                    break;
                }
                default:
                {
                    DrawApi.DrawText(Text.GetText("invalid"), GameState.midScreenX, GameState.midScreenY);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws entities.
        /// </summary>
        private static void DrawEntities()
        {
            // The player marker stays fixed at screen centre while the map moves under it.
            DrawApi.DrawCharacter(Colour.WHITE, '▲', GameState.midScreenX, GameState.midScreenY);
        }

        /// <summary>
        /// Draws ui.
        /// </summary>
        private static void DrawUi()
        {
            DrawApi.DrawText(GameState.systems[GameState.inSystem].entities[GameState.inEntity].name, 0, 0);

            // Panel in the lower-left corner, 9 rows tall, holding the key hints below.
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);

            DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 6, 5);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
        }
    }
}
