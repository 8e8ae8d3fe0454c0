/*
 * Draws the cosmos map: a star backdrop, the links between systems, a symbol for each system, the
 * player marker and a control panel. Systems are placed relative to GameState.cosmosPosX and
 * cosmosPosY, which CosmosProcessing moves towards the selected system, so the selection drifts to
 * the centre of the screen.
 */
namespace Startron {
	class CosmosRendering {
		/// <summary>
		/// Built on first use of the class, after Game has set the screen size.
		/// </summary>
		private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);
		
    public static void Draw() {
      DrawStars();
      DrawSystems();
      DrawEntities();
      DrawUi();
    }

    private static void DrawStars() {
    	for (short i = 0; i < GameState.screenWidth; i++) {
    		for (short j = 0; j < GameState.screenHeight; j++) {
    			if (stars[i,j] > 0) {
    				// Stars shift one cell per cosmos unit while systems shift four, so the
    				// backdrop moves slower than the map.
    				int drawX = i - GameState.cosmosPosX;
    				int drawY = j - GameState.cosmosPosY;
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

    private static void DrawSystems() {
    	// Links are drawn in a first pass so the system symbols drawn in the second pass cover the
    	// line ends. Each link is stored in both of its systems, so every line is drawn twice.
    	for (int a = 0; a < GameState.systemCount; a++) {
            System system = GameState.systems[a];
            // One cosmos unit spans 4 cells across and 2 down; e.g. a system at (3, -1), with the
            // camera at (1, 0) and the screen centre at (40, 12), lands at (48, 10).
            int systemX = (system.x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
            int systemY = (system.y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
            if (system.n > -1) {
                int otherX = (GameState.systems[system.n].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int otherY = (GameState.systems[system.n].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(Colour.DARK_GREY, systemX, systemY, otherX, otherY);
            }
            if (system.s > -1) {
                int otherX = (GameState.systems[system.s].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int otherY = (GameState.systems[system.s].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(Colour.DARK_GREY, systemX, systemY, otherX, otherY);
            }
            if (system.e > -1) {
                int otherX = (GameState.systems[system.e].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int otherY = (GameState.systems[system.e].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(Colour.DARK_GREY, systemX, systemY, otherX, otherY);
            }
            if (system.w > -1) {
                int otherX = (GameState.systems[system.w].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int otherY = (GameState.systems[system.w].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(Colour.DARK_GREY, systemX, systemY, otherX, otherY);
            }
        }
        for (int a = 0; a < GameState.systemCount; a++) {
            System system = GameState.systems[a];
            int systemX = (system.x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
            int systemY = (system.y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
            // While the camera is still travelling, a mint line joins the centre to the selected
            // system. Once the camera arrives the two points match and the line is skipped.
            if (a == GameState.inSystem) {
                if (systemX != GameState.midScreenX || systemY != GameState.midScreenY) {
                   DrawApi.DrawLine(Colour.MINT, GameState.midScreenX, GameState.midScreenY, systemX, systemY);
                }
            }
            char character;
            // A type missing from SYSTEM_CHARACTERS leaves character as '\0'.
            Constant.SYSTEM_CHARACTERS.TryGetValue(system.type, out character);
            DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, character, systemX, systemY);
            // Only the selected system is labelled, one cell below and to the right of its symbol.
            if (a == GameState.inSystem) {
                DrawApi.DrawText(system.name, systemX + 1, systemY + 1);
            }
        }
    }

    private static void DrawEntities() {
      DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, '▲', GameState.midScreenX, GameState.midScreenY);
    }

    private static void DrawUi() {
      // The panel hints share the layout of the other views; the blue box to the right holds the
      // panning hint.
      DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
      DrawApi.DrawText(Text.GetText("zoomIn"), 1, GameState.screenHeight - 8, 5);
      DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
      DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
      DrawApi.DrawBox(Colour.BLUE, 18, GameState.screenHeight - 3, 34, GameState.screenHeight);
      DrawApi.DrawText(Text.GetText("pan"), 19, GameState.screenHeight - 2);
    }
  }
}
