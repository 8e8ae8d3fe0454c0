/*
 * Draws the title menu: a star field whose brighter stars scroll sideways at different speeds over
 * a fixed layer of dim stars, plus the title, the credits and the generate, play and quit buttons.
 */
using System;

namespace Startron {
	class MenuRendering {
		private static readonly int STAR_SURPRESSION = 200;
		/// <summary>
		/// Indexed [x, y]; 0 is empty, 1 and 2 are scrolling stars, and 3 and 4 stay put.
		/// </summary>
		private static readonly byte[,] stars = new byte[GameState.screenWidth, GameState.screenHeight];
		private static readonly Random random = new Random();
		
		static MenuRendering() {
			for (short i = 0; i < GameState.screenWidth; i++) {
				for (short j = 0; j < GameState.screenHeight; j++) {
					// Each cell has a 1 in 50 chance of each of the values 1, 2 and 3, and a 1 in
					// 2500 chance of value 4.
					switch (random.Next(50)) {
						case 0: {
							stars[i,j] = 1;
							break;
						}
						case 1: {
							stars[i,j] = 2;
							break;
						}
						case 2: {
							stars[i,j] = 3;
							break;
						}
						case 3: {
							if (random.Next(50) == 0) {
								stars[i,j] = 4;
							}
							break;
						}
					}
				}
			}
		}
		
    public static void Draw() {
      DrawStars();
      DrawMenu();
    }
    
    private static void DrawStars() {
    	// Counts stars in scan order starting from 101 and divides the scroll by that count, so
    	// each star gets its own speed and later columns scroll slower.
    	int starIndex = 100;
    	for (int i = 0; i < GameState.screenWidth; i++) {
    		for (int j = 0; j < GameState.screenHeight; j++) {
    			if (stars[i,j] > 0) {
    				starIndex++;
    				// The quotient is taken modulo the width before it is subtracted. E.g.
    				// menuStarsX 10 gives 2000 / 101 = 19 cells for the first star and 2000 / 400
    				// = 5 for the 300th. The integer division happens before the assignment to
    				// float.
    				float drawX = i - (STAR_SURPRESSION * GameState.menuStarsX / starIndex) % GameState.screenWidth;
    				float drawY = j;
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
    				switch (stars[i, j]) {
              			case 1: {
                			DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, '.', (int) drawX, (int) drawY);
                			break;
              			}
              			case 2: {
                			DrawApi.DrawCharacter(Colour.LIGHT_GREY, Colour.BLACK, '.', (int) drawX, (int) drawY);
                			break;
              			}	
              			case 3: {
                			// Values 3 and 4 ignore the scroll and stay at their own cell.
                			DrawApi.DrawCharacter(Colour.DARK_GREY, Colour.BLACK, '.', i, j);
                			break;
              			}
              			case 4: {
                			DrawApi.DrawCharacter(Colour.PURPLE, Colour.BLACK, '.', i, j);
                			break;
              			}
            		}
    			}
    		}
    	}
    }

    private static void DrawMenu() {
      DrawApi.DrawButton(Text.GetText("title"), Colour.CYAN, GameState.screenWidth - 17, 1, 3);
	  DrawApi.DrawText(Text.GetText("credits"), 0, GameState.screenHeight - 1);
      DrawApi.DrawButton(Text.GetText("generate"), Colour.GOLD, 1, GameState.screenHeight - 10, 4, 0);
      // Greyed out until a cosmos exists, matching MenuProcessing's check before entering play.
      DrawApi.DrawButton(Text.GetText("play"), GameState.systems == null ? Colour.DARK_GREY : Colour.GOLD, GameState.midScreenX - 5, GameState.screenHeight - 10, 4, 0);
      DrawApi.DrawButton(Text.GetText("quit"), Colour.PINK, GameState.screenWidth - 15, GameState.screenHeight - 10, 4, 0);
    }
  }
}
