/*
 * Sets up a Windows console window and writes whole frames of coloured characters to it in one
 * native call. SetupConsole must run first: it configures the console, opens the output buffer,
 * and sizes the static staging array and write rectangle that every RenderScreen call reuses.
 * RenderScreen copies a caller's [x,y] grid into that row-major array and packs the colours into
 * attribute bits. GetScreen returns a blank grid of the same size.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Startron {
	class ConsoleUtil {
		/// <summary>
		/// Command ids of the size and maximize system-menu entries; the zero flag makes DeleteMenu
		/// treat its position argument as a command id.
		/// </summary>
		const int FLAG_COMMAND = 0x0000;
		const int FLAG_MAXIMIZE = 0xf030;
		const int FLAG_SIZE = 0xf000;
		
		/// <summary>
		/// Quick edit is cleared from the input mode, and the extended-flags bit must be set
		/// alongside it for that change to take effect.
		/// </summary>
		const uint FLAG_EXTENDED = 0x0080;
		const uint FLAG_QUICK_EDIT = 0x0040;
		
		const uint FILE_ACCESS = 0x40000000;
		
		const int STD_INPUT_HANDLE = -10;
		
		const int SWP_NOZORDER = 4;
		const int SWP_NOACTIVATE = 16;
		
		private static short screenWidth;
    	private static short screenHeight;
    	private static BufferedChar[] bufferedChars;
    	private static WriteRegion writeRegion;
    	private static SafeFileHandle fileHandle;
    	private static Coord screenMax;
		private static Coord screenMin;
		
		/// <summary>
		/// Matches the native cell layout that WriteConsoleOutputW reads: a two-byte character at
		/// offset 0 and a two-byte attribute at offset 2.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
		public struct BufferedChar {
			[FieldOffset(0)]
			public UniversalChar Char;
			[FieldOffset(2)]
			public short Attributes;
		}
		
		public struct ColouredChar {
			public char Character;
    		public short FrontColour;
    		public short BackColour;
		}
		
		public struct Coord {
			public short X;
			public short Y;
			public Coord(short X, short Y) {
				this.X = X;
				this.Y = Y;
			}
		}
		
		[StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
		public struct UniversalChar {
        	[FieldOffset(0)]
        	public char UnicodeChar;
        	[FieldOffset(0)]
        	public byte AsciiChar;
    	}
    	
		public struct WriteRegion {
			public short Left;
			public short Top;
			public short Right;
			public short Bottom;
		}
		
        [DllImport("user32.dll")]
        static extern int DeleteMenu(IntPtr menuHandle, int position, int flags);
        
		[DllImport("user32.dll")]
		static extern IntPtr GetSystemMenu(IntPtr consoleHandle, bool revert);
		
		[DllImport("kernel32.dll", ExactSpelling=true)] 
		static extern IntPtr GetConsoleWindow();
		
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool SetConsoleMode(IntPtr consoleHandle, uint mode);
		
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool GetConsoleMode(IntPtr consoleHandle, out uint mode);
		
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern IntPtr GetStdHandle(int standardHandle);
		
		[DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		static extern SafeFileHandle CreateFile(
			string fileName,
			[MarshalAs(UnmanagedType.U4)] uint fileAccess,
			[MarshalAs(UnmanagedType.U4)] uint fileShare,
			IntPtr securityAttributes,
			[MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
			[MarshalAs(UnmanagedType.U4)] int flags,
			IntPtr template);
		
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool WriteConsoleOutputW(SafeFileHandle consoleBuffer, BufferedChar[] lpBuffer, Coord bufferSize, Coord bufferCoords, ref WriteRegion writeRegion);
		
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool SetConsoleOutputCP(uint wCodePageID);
		
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetConsoleCP(uint wCodePageID);
        
        [DllImport("user32")]
		static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
        
        /// <summary>
        /// Switches input and output to UTF-8 (code page 65001) and disables quick edit. It then
        /// removes the resize and maximize menu entries and moves the window to x,y without
        /// changing z-order or focus. Finally it opens CONOUT$ for writing and sizes the render
        /// state to width by height.
        /// </summary>
        public static void SetupConsole(string title, short width, short height, int x, int y) {
			Console.Title = title;
			SetConsoleOutputCP(65001);
			SetConsoleCP(65001);
			IntPtr inputHandle = GetStdHandle(STD_INPUT_HANDLE);
			uint mode;
			GetConsoleMode(inputHandle, out mode);
			SetConsoleMode(inputHandle, (mode & ~FLAG_QUICK_EDIT) | FLAG_EXTENDED);
			IntPtr consoleWindow = GetConsoleWindow();
			IntPtr systemMenu = GetSystemMenu(consoleWindow, false);
			DeleteMenu(systemMenu, FLAG_SIZE, FLAG_COMMAND);
			DeleteMenu(systemMenu, FLAG_MAXIMIZE, FLAG_COMMAND);
			SetWindowPos(consoleWindow, IntPtr.Zero, x, y, 0, 0, SWP_NOZORDER | SWP_NOACTIVATE);
			fileHandle = CreateFile("CONOUT$", FILE_ACCESS, 2, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
			screenWidth = width;
			screenHeight = height;
			bufferedChars = new BufferedChar[width * height];
			screenMax = new Coord(width, height);
			screenMin = new Coord(0, 0);
			writeRegion = new WriteRegion { Left = 0, Top = 0, Right = (short) (width - 1), Bottom = (short) (height - 1) };
		}
		
        /// <summary>
        /// Flattens the grid row by row: with width 80, index 165 is x 5, y 2. The background goes
        /// in the high four bits, so WHITE (15) on BLUE (1) gives 15 | 16 = 31. The screen argument
        /// must be at least the SetupConsole size.
        /// </summary>
        public static void RenderScreen(ColouredChar[,] screen) {
        	for (int i = 0; i < bufferedChars.Length; i++) {
        		short x = (short) (i % screenWidth);
			    short y = (short) (i / screenWidth);
			    short frontMask = screen[x,y].FrontColour;
			    short backMask = (short) (screen[x,y].BackColour << 4);
			    bufferedChars[i].Attributes = (short)(frontMask | backMask);
			    bufferedChars[i].Char.UnicodeChar = screen[x,y].Character;
		    }
			// One call writes the whole frame from source origin (0,0); writeRegion is passed by
			// ref because the API writes back the rectangle it actually filled.
			WriteConsoleOutputW(fileHandle, bufferedChars, screenMax, screenMin, ref writeRegion);
		}
		
		public static ColouredChar[,] GetScreen() {
			return new ColouredChar[screenWidth,screenHeight];
		}
	}
}
