/*
 * Keeps one static off-screen grid of coloured cells that every drawing call edits and that Render
 * hands to ConsoleUtil.RenderScreen as a frame. CreateScreen must run first, with a size matching
 * the one given to ConsoleUtil.SetupConsole. Every cell write is bounds-checked, so shapes that
 * cross an edge just lose their outside cells. Buttons, boxes, connector lines, ellipses and ring
 * patterns are built from the DrawCharacter overloads, which change only the colours passed to
 * them.
 */
using System;

namespace Startron {
  class DrawApi {
    private static short screenWidth;
    private static short screenHeight;
    private static ConsoleUtil.ColouredChar[,] screen;
    
    public static void CreateScreen(short newScreenWidth, short newScreenHeight) {
    	screen = new ConsoleUtil.ColouredChar[newScreenWidth,newScreenHeight];
      screenWidth = newScreenWidth;
      screenHeight = newScreenHeight;
    }
    
    /// <summary>
    /// Resets every cell to a white-on-black space; drawing calls only overwrite the cells they
    /// touch, so earlier content stays until this runs.
    /// </summary>
    public static void WipeScreen() {
      for (int x = 0; x < screenWidth; x++) {
        for (int y = 0; y < screenHeight; y++) {
          screen[x,y].Character = ' ';
          screen[x,y].FrontColour = Colour.WHITE;
          screen[x,y].BackColour = Colour.BLACK;
        }
      }
    }
    
    public static void Render() {
    	ConsoleUtil.RenderScreen(screen);
    }

    public static void DrawCharacter(char character, int x, int y) {
      if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight) {
        screen[x,y].Character = character;
      }
    }

    public static void DrawCharacter(short frontColour, char character, int x, int y) {
      if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight) {
        screen[x,y].Character = character;
        screen[x,y].FrontColour = frontColour;
      }
    }

    public static void DrawCharacter(short frontColour, short backColour, char character, int x, int y) {
      if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight) {
        screen[x,y].Character = character;
        screen[x,y].FrontColour = frontColour;
        screen[x,y].BackColour = backColour;
      }
    }

    public static void DrawButton(string text, short backColour, int xStart, int yStart) {
      DrawApi.DrawButton(text, backColour, xStart, yStart, 0);
    }

    /// <summary>
    /// The box spans text length + 2 + 2*padding columns and three rows, with the text on the
    /// middle row 1 + padding cells in: "OK" with padding 1 at x 10 fills x 10..15, with the text
    /// at 12..13.
    /// </summary>
    public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding) {
      DrawApi.DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
      DrawApi.DrawText(text, xStart + 1 + padding, yStart + 1);
    }

    public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding, int highlightIndex) {
      DrawApi.DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
      DrawApi.DrawText(text, xStart + 1 + padding, yStart + 1, highlightIndex);
    }

    /// <summary>
    /// Sets a white foreground but keeps each cell's background, so text drawn over a box takes the
    /// box colour.
    /// </summary>
    public static void DrawText(string text, int xStart, int yStart) {
      char[] chars = text.ToCharArray();
      for (int i = 0; i < chars.Length; i++) {
        if (xStart + i < screenWidth) {
          DrawApi.DrawCharacter(Colour.WHITE, chars[i], xStart + i, yStart);
        }
      }
    }

    /// <summary>
    /// Recolours the cell highlightIndex places after xStart to blue; index 0 marks the first
    /// letter.
    /// </summary>
    public static void DrawText(string text, int xStart, int yStart, int highlightIndex) {
      DrawText(text, xStart, yStart);
      if (xStart + highlightIndex >= 0 && xStart + highlightIndex < screenWidth && yStart >= 0 && yStart < screenHeight) {
        screen[xStart + highlightIndex, yStart].FrontColour = Colour.BLUE;
      }
    }

    public static void DrawTextAlt(string text, short frontColour, short backColour, int xStart, int yStart) {
      for (int i = 0; i < text.Length; i++) {
        DrawApi.DrawCharacter(frontColour, backColour, text[i], xStart + i, yStart);
      }
    }

    /// <summary>
    /// Shifts the button left by half the text length plus one to roughly centre it on x: "PLAY" at
    /// 40 puts the box over 37..42 and the text at 38..41.
    /// </summary>
    public static void DrawLifted(string text, short colour, int x, int y) {
      DrawApi.DrawButton(text, colour, x - text.Length / 2 - 1, y);
    }

    /// <summary>
    /// xEnd and yEnd are exclusive. Corner cells get half-block glyphs in the box colour as
    /// foreground: lower half on the top row, upper half on the bottom row. This trims the corners,
    /// and those cells keep their old background. Every other cell becomes a space on the box
    /// colour.
    /// </summary>
    public static void DrawBox(short colour, int xStart, int yStart, int xEnd, int yEnd) {
      for (int x = xStart; x < xEnd; x++) {
        for (int y = yStart ; y < yEnd; y ++) {
          if ((x == xStart && y == yStart) || (x == xEnd - 1 && y == yStart)) {
            DrawApi.DrawCharacter(colour, '▄', x, y);
          } else if ((x == xStart && y == yEnd - 1) || (x == xEnd - 1 && y == yEnd - 1)) {
            DrawApi.DrawCharacter(colour, '▀', x, y);
          } else if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight) {
            screen[x,y].Character = ' ';
            screen[x,y].BackColour = colour;
          }
        }
      }
    }

    /// <summary>
    /// Draws an L-shaped connector: a vertical run at the smaller x, a horizontal run, and a corner
    /// glyph drawn last over their junction. From (2,1) to (5,4): '║' at x 2 for y 1..4, '═' at y 4
    /// for x 2..5, and '╚' at (2,4).
    /// </summary>
    public static void DrawLine(short frontColour, int startX, int startY, int endX, int endY) {
      if (startX < endX) {
        if (startY < endY) {
          for (int x = startX; x <= endX; x++) {
            DrawApi.DrawCharacter(frontColour, '═', x, endY);
          }
          for (int y = startY; y <= endY; y++) {
            DrawApi.DrawCharacter(frontColour, '║', startX, y);
          }
          DrawApi.DrawCharacter(frontColour, '╚', startX, endY);
        } else {
          for (int x = startX; x <= endX; x++) {
            DrawApi.DrawCharacter(frontColour, '═', x, endY);
          }
          for (int y = endY; y <= startY; y++) {
            DrawApi.DrawCharacter(frontColour, '║', startX, y);
          }
          DrawApi.DrawCharacter(frontColour, '╔', startX, endY);
        }
      } else {
        if (startY < endY) {
          for (int x = endX; x <= startX; x++) {
            DrawApi.DrawCharacter(frontColour, '═', x, startY);
          }
          for (int y = startY; y <= endY; y++) {
            DrawApi.DrawCharacter(frontColour, '║', endX, y);
          }
          DrawApi.DrawCharacter(frontColour, '╔', endX, startY);
        } else {
          for (int x = endX; x <= startX; x++) {
            DrawApi.DrawCharacter(frontColour, '═', x, startY);
          }
          for (int y = endY; y <= startY; y++) {
            DrawApi.DrawCharacter(frontColour, '║', endX, y);
          }
          DrawApi.DrawCharacter(frontColour, '╚', endX, startY);
        }
      }
    }

    /// <summary>
    /// Fills an ellipse with spokes every 5 degrees at each distance 1..radius. Vertical offsets
    /// are halved and truncated, so radius 4 reaches 4 columns sideways but only 2 rows up or down.
    /// </summary>
    public static void DrawCircle(short frontColour, short backColour, int x, int y, int radius, char character) {
      for (double t = 0; t < 360; t += 5) {
        for (int i = 1; i <= radius; i++) {
          int dx = (int)(Math.Sin(t * Math.PI / 180) * i);
          int dy = (int)(-Math.Cos(t * Math.PI / 180) * i * 0.5);
          DrawApi.DrawCharacter(frontColour, backColour, character, x + dx, y + dy);
        }
      }
      // Covers the centre even when radius is 0 or less and the loops draw nothing.
      DrawApi.DrawCharacter(frontColour, backColour, character, x, y);
    }

    /// <summary>
    /// Rings sit at distances 1, 1+gapSize, and so on up to radius, so gapSize must be at least 1.
    /// Colour goes by thirds: radius 9 gives blue rings 1–2, red 3–5 and purple 6–9. Ring i steps
    /// by radius+1-i degrees, so outer rings are denser. Each ring starts at the angle accumulated
    /// from masterAngleOffset per point drawn: with radius 9 and offset 0.5, ring 1 draws 40
    /// points, so ring 2 starts at 20 degrees.
    /// </summary>
    public static void DrawNebula(int x, int y, int radius, int gapSize, float masterAngleOffset) {
      if (masterAngleOffset <= 0) {
        masterAngleOffset = 0.1f;
      }
      int p1 = radius / 3;
      int p2 = p1 * 2;
      float angleOffset = 0;
      for (int i = 1; i <= radius; i += gapSize) {
        int x1 = (int) angleOffset;
        short colour;
        if (i < p1) {
          colour = Colour.BLUE;
        } else if (i < p2) {
          colour = Colour.RED;
        } else {
          colour = Colour.PURPLE;
        }
        for (int t = x1; t < 360 + x1; t += radius + 1 - i) {
          int dx = (int)(Math.Sin(t * Math.PI / 180) * i);
          int dy = (int)(-Math.Cos(t * Math.PI / 180) * i * 0.5);
          DrawApi.DrawCharacter(colour, '≡', x + dx, y + dy);
          angleOffset += masterAngleOffset;
        }
      }
    }

    /// <summary>
    /// Uses the same rings, colours and rotation as DrawNebula, but with a heavier shade glyph for
    /// each third. Rings at radius-1 and beyond use '≡' and keep their colour.
    /// </summary>
    public static void DrawWormHole(int x, int y, int radius, int gapSize, float masterAngleOffset) {
      if (masterAngleOffset <= 0) {
        masterAngleOffset = 0.1f;
      }
      int p1 = radius / 3;
      int p2 = p1 * 2;
      float angleOffset = 0;
      for (int i = 1; i <= radius; i += gapSize) {
        int x1 = (int) angleOffset;
          char character;
          short colour;
          if (i < p1) {
            character = '░';
            colour = Colour.BLUE;
          } else if (i < p2) {
            character = '▒';
            colour = Colour.RED;
          } else {
            character = '▓';
            colour = Colour.PURPLE;
          }
          if (i >= radius - 1) {
            character = '≡';
          }
          for (int t = x1; t < 360 + x1; t += radius + 1 - i) {
            int dx = (int)(Math.Sin(t * Math.PI / 180) * i);
            int dy = (int)(-Math.Cos(t * Math.PI / 180) * i * 0.5);
            DrawApi.DrawCharacter(colour, character, x + dx, y + dy);
            angleOffset += masterAngleOffset;
          }
        }
    }

    /// <summary>
    /// Only TIL_ROCK draws anything, a full block in the cell's current colours; any other tile
    /// leaves the cell as it was.
    /// </summary>
    public static void DrawTile(byte tile, int x, int y) {
      if (tile == Constant.TIL_ROCK) {
        DrawApi.DrawCharacter('█', x, y);
      }
    }
  }
}
