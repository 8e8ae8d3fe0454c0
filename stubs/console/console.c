/* Stand-in for the Windows console that ConsoleUtil imports from kernel32.dll and user32.dll,
 * which Linux lacks: it draws the game's cell buffer on the terminal with ANSI sequences.
 * The build compiles it and puts it beside the program under each name .NET looks for. */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { short X, Y; } COORD;
typedef struct { short Left, Top, Right, Bottom; } SMALL_RECT;
typedef struct { uint16_t Char; uint16_t Attributes; } CHAR_INFO;

static uint32_t consoleMode;
static int terminal = -1;
static CHAR_INFO *shown;
static char *text;
static int shownWidth, shownHeight;

intptr_t GetConsoleWindow(void) { return 0; } /* a terminal has no window of its own */
intptr_t GetSystemMenu(intptr_t window, int revert) { return window; }
int DeleteMenu(intptr_t menu, int position, int flags) { return 1; }
int SetWindowPos(intptr_t window, intptr_t after, int x, int y, int cx, int cy, int flags) { return 1; }
int SetConsoleOutputCP(uint32_t codePage) { return 1; }
int SetConsoleCP(uint32_t codePage) { return 1; }
intptr_t GetStdHandle(int standardHandle) { return -10 - standardHandle; }
int GetConsoleMode(intptr_t handle, uint32_t *mode) { *mode = consoleMode; return 1; }
int SetConsoleMode(intptr_t handle, uint32_t mode) { consoleMode = mode; return 1; }

static void Restore(void) {
	if (terminal >= 0 && write(terminal, "\33[0m\33[?25h\33[?1049l", 18) < 0) {
		terminal = -1;
	}
}

intptr_t CreateFile(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, int flags, void *template) {
	char path[4096];
	int i = 0;
	for (; name[i] != 0 && i < (int) sizeof path - 1; i++) {
		path[i] = (char) name[i];
	}
	path[i] = 0;
	if (strcmp(path, "CONOUT$") != 0) {
		return open(path, O_WRONLY | O_CREAT, 0666);
	}
	terminal = open("/dev/tty", O_WRONLY);
	if (terminal < 0) {
		terminal = dup(STDOUT_FILENO);
	}
	if (terminal >= 0 && write(terminal, "\33[?1049h\33[?25l", 14) == 14) {
		atexit(Restore);
	}
	return terminal;
}

static char *Put(char *out, uint16_t c) {
	if (c < 0x80) {
		*out++ = (char) c;
	} else if (c < 0x800) {
		*out++ = (char) (0xC0 | c >> 6);
		*out++ = (char) (0x80 | (c & 0x3F));
	} else {
		*out++ = (char) (0xE0 | c >> 12);
		*out++ = (char) (0x80 | (c >> 6 & 0x3F));
		*out++ = (char) (0x80 | (c & 0x3F));
	}
	return out;
}

/* Windows' colour bits are 1 blue, 2 green, 4 red, 8 bright; ANSI's are 1 red, 2 green, 4 blue. */
static int Ansi(int colour) {
	return (colour & 1) << 2 | (colour & 2) | (colour & 4) >> 2;
}

int WriteConsoleOutputW(intptr_t handle, const CHAR_INFO *buffer, COORD size, COORD from, SMALL_RECT *region) {
	int width = region->Right + 1, height = region->Bottom + 1;
	if (width != shownWidth || height != shownHeight) {
		free(shown);
		free(text);
		shown = malloc(sizeof *shown * width * height);
		text = malloc((size_t) width * height * 32);
		if (shown == NULL || text == NULL) {
			shownWidth = 0;
			return 0;
		}
		memset(shown, 0xFF, sizeof *shown * width * height);
		shownWidth = width;
		shownHeight = height;
	}
	char *out = text;
	int cursorX = -1, cursorY = -1, attributes = -1;
	for (int y = region->Top; y <= region->Bottom; y++) {
		for (int x = region->Left; x <= region->Right; x++) {
			CHAR_INFO cell = buffer[(from.Y + y - region->Top) * size.X + from.X + x - region->Left];
			CHAR_INFO *last = &shown[y * width + x];
			if (cell.Char == last->Char && cell.Attributes == last->Attributes) {
				continue;
			}
			*last = cell;
			if (x != cursorX || y != cursorY) {
				out += sprintf(out, "\33[%d;%dH", y + 1, x + 1);
			}
			if (cell.Attributes != attributes) {
				int front = cell.Attributes & 15, back = cell.Attributes >> 4 & 15;
				out += sprintf(out, "\33[%d;%dm", (front & 8 ? 90 : 30) + Ansi(front), (back & 8 ? 100 : 40) + Ansi(back));
				attributes = cell.Attributes;
			}
			out = Put(out, cell.Char);
			cursorX = x + 1;
			cursorY = y;
		}
	}
	char *next = text;
	while (next < out) {
		ssize_t n = write((int) handle, next, out - next);
		if (n <= 0) {
			break;
		}
		next += n;
	}
	return next == out;
}
