/*
 * Sixteen colour codes, 0 to 15. DrawApi stores them per cell, and ConsoleUtil packs them into the
 * four-bit foreground and background halves of a console attribute.
 */
namespace Startron {
  class Colour {
	public const short BLACK = 0;
	public const short BLUE = 1;
	public const short GREEN = 2;
	public const short TURQUOISE = 3;
	public const short RED = 4;
	public const short PURPLE = 5;
	public const short GOLD = 6;
	public const short LIGHT_GREY = 7;
	public const short DARK_GREY = 8;
	public const short CYAN = 9;
	public const short MINT = 10;
	public const short TEAL = 11;
	public const short PINK = 12;
	public const short MAGENTA = 13;
	public const short BEIGE = 14;
	public const short WHITE = 15;
  }
}
