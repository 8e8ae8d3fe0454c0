/*
 * Draws the view of one star system: a star backdrop, the central star or object for the system's
 * type, every entity with its name, the player marker, an entity list down the right edge and a
 * control panel. Each position is the entity's coordinates minus GameState.systemPosX and
 * systemPosY plus the screen centre. As SystemProcessing moves that camera, the selected entity is
 * kept near the middle.
 */
namespace Startron {
	class SystemRendering {
		/// <summary>
		/// Built on first use, after Game has set the screen size.
		/// </summary>
		private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);
		
    public static void Draw() {
      DrawStars();
      DrawCentre();
      DrawEntities();
      DrawUi();
    }

    private static void DrawStars() {
    	for (short i = 0; i < GameState.screenWidth; i++) {
    		for (short j = 0; j < GameState.screenHeight; j++) {
    			if (stars[i,j] > 0) {
    				// The backdrop shifts one cell per camera unit, the same scale as the
    				// entities, and wraps at the screen edges.
    				int drawX = i - GameState.systemPosX;
    				int drawY = j - GameState.systemPosY;
    				while (drawX < 0) {
    					drawX += GameState.screenWidth;
    				}
    				while (drawX >= GameState.screenWidth) {
    					drawX -= GameState.screenWidth;
    				}
    				while (drawY < 0) {
    					drawY += GameState.screenHeight;
    				}
    				while (drawY >= GameState.screenHeight) {
    					drawY -= GameState.screenHeight;
    				}
    				DrawApi.DrawCharacter(stars[i,j] == 1 ? Colour.WHITE : stars[i,j] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, '.', drawX, drawY); 
    			}
    		}
    	}
  	}

    private static void DrawCentre() {
      // The system's centre is at system coordinates (0, 0) and is placed on screen like any
      // entity.
      int x = 0 - GameState.systemPosX + GameState.midScreenX;
      int y = 0 - GameState.systemPosY + GameState.midScreenY;
      switch (GameState.systems[GameState.inSystem].type) {
        // The red sun shares its case with default, so an unrecognised type is drawn as a red sun.
        case Constant.SYS_RED_SUN:
        default: {
          DrawApi.DrawCircle(Colour.RED, Colour.RED, x, y, Constant.RED_SUN_RADIUS, '█');
          break;
        }
        case Constant.SYS_YELLOW_SUN: {
          DrawApi.DrawCircle(Colour.GOLD, Colour.GOLD, x, y, Constant.YELLOW_SUN_RADIUS, '█');
          break;
        }
        case Constant.SYS_BLUE_SUN: {
          DrawApi.DrawCircle(Colour.TEAL, Colour.TEAL, x, y, Constant.BLUE_SUN_RADIUS, '█');
          break;
        }
        case Constant.SYS_WHITE_SUN: {
          DrawApi.DrawCircle(Colour.WHITE, Colour.WHITE, x, y, Constant.WHITE_SUN_RADIUS, '█');
          break;
        }
        case Constant.SYS_BROWN_SUN: {
          DrawApi.DrawCircle(Colour.BEIGE, Colour.BEIGE, x, y, Constant.BROWN_SUN_RADIUS, '█');
          break;
        }
        case Constant.SYS_BINARY: {
          // Two discs, offset three cells diagonally in opposite directions.
          DrawApi.DrawCircle(Colour.GOLD, Colour.GOLD, x - 3, y - 3, Constant.BINARY_SUN_RADIUS, '█');
		  DrawApi.DrawCircle(Colour.GOLD, Colour.GOLD, x + 3, y + 3, Constant.BINARY_SUN_RADIUS, '█');
          break;
        }
		case Constant.SYS_NEUTRON: {
          DrawApi.DrawCircle(Colour.WHITE, Colour.WHITE, x, y, Constant.NEUTRON_STAR_RADIUS, '█');
		  break;
		}
		case Constant.SYS_NEBULA: {
		  // The last argument comes from the system index and runs from 0.0 to 0.9 in steps of
		  // 0.1. Different systems get different values, while the same system always gets the
		  // same one.
		  DrawApi.DrawNebula(x, y, Constant.NEBULA_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
		  break;
		}
		case Constant.SYS_BLACK_HOLE: {
		  // A ring of ≡ characters, then covered out to radius 9 by a black disc.
		  DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, x, y, Constant.BLACK_HOLE_RADIUS, '≡');
          DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, x, y, 9, '█');
          break;
        }
		case Constant.SYS_WORM_HOLE: {
		  DrawApi.DrawWormHole(x, y, Constant.WORM_HOLE_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
          break;
        }
      }
    }

    private static void DrawEntities() {
      if (GameState.systems[GameState.inSystem].entities.Length > 0) {
        for (int i = 0; i < GameState.systems[GameState.inSystem].entities.Length; i ++) {
          Entity entity = GameState.systems[GameState.inSystem].entities[i];
          int x = entity.x - GameState.systemPosX + GameState.midScreenX;
          int y = entity.y - GameState.systemPosY + GameState.midScreenY;
          // While the camera is travelling, a mint line joins the centre to the selected entity,
          // as in the cosmos view.
          if (i == GameState.inEntity) {
            if (x != GameState.midScreenX || y != GameState.midScreenY) {
			  DrawApi.DrawLine(Colour.MINT, GameState.midScreenX, GameState.midScreenY, x, y);
            }
          }
          switch (entity.type) {
            // Ring types are drawn as filled circles instead of a single character.
            case Constant.ENTITY_DUST_RING: {
              DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, x, y, 3, '█');
              break;
            }
            case Constant.ENTITY_DEBRIS_RING: {
              DrawApi.DrawCircle(Colour.RED, Colour.RED, x, y, 4, '█');
              break;
            }
            case Constant.ENTITY_GLOBULAR_RING: {
              DrawApi.DrawCircle(Colour.GREEN, Colour.BLACK, x, y, 5, '░');
              break;
            }
            default: {
              char character;
              // A type missing from ENTITY_CHARACTERS leaves character as '\0'.
              Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out character);
              DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, character, x, y);
              break;
            }
          }
          DrawApi.DrawText(entity.name, x + 1, y + 1);
        }
      }
      // Drawn after the entities so the marker stays visible over them.
      DrawApi.DrawCharacter(Colour.WHITE, '▲', GameState.midScreenX, GameState.midScreenY);
    }

    private static void DrawUi() {
      for (int i = 0; i < GameState.systems[GameState.inSystem].entities.Length; i ++) {
        // Each entry is a box 4 rows tall, ending at the right edge and wide enough for its name.
        // E.g. with width 80 and a 6-letter name the box spans x 71 to 80, and the name starts at
        // x 72 on row 1 + i * 4. The selected entry is blue.
        DrawApi.DrawBox(i == GameState.inEntity ? Colour.BLUE : Colour.GOLD, GameState.screenWidth - 3 - GameState.systems[GameState.inSystem].entities[i].name.Length, i * 4, GameState.screenWidth, i * 4 + 3);
        DrawApi.DrawText(GameState.systems[GameState.inSystem].entities[i].name, GameState.screenWidth - 2 - GameState.systems[GameState.inSystem].entities[i].name.Length, 1 + i * 4);
      }
      DrawApi.DrawText(GameState.systems[GameState.inSystem].name + " " + Text.GetText("system"), 0, 0);
	  DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
      // The zoom-in hint appears only when SystemProcessing has marked the selected entity as
      // reachable.
      if (GameState.bodyAvailable) {
        DrawApi.DrawText(Text.GetText("zoomIn"), 1, GameState.screenHeight - 8, 5);
      }
      DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 6, 5);
	  DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
      DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
      DrawApi.DrawBox(Colour.BLUE, 18, GameState.screenHeight - 3, 34, GameState.screenHeight);
      DrawApi.DrawText(Text.GetText("pan"), 19, GameState.screenHeight - 2);
    }
  }
}
